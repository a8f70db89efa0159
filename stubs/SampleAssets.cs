// Stand-ins for Unity's sample assets, which no package registry serves: CrossPlatformInput reads
// Input's axes and buttons, and Ball pushes its Rigidbody.
using UnityEngine;

public static class CrossPlatformInput
{
	public static float GetAxis(string name) => Input.GetAxis(name);

	public static bool GetButton(string name) => Input.GetButton(name);
}

public class Ball : MonoBehaviour
{
	public float movePower = 5;
	public float jumpPower = 2;

	public void Move(Vector3 moveDirection, bool jump)
	{
		Rigidbody body = GetComponent<Rigidbody>();
		body.AddForce(moveDirection * movePower);
		if (jump)
			body.AddForce(Vector3.up * jumpPower, ForceMode.Impulse);
	}
}
