using UnityEngine;

public class HUD_SteerWheel : MonoBehaviour {

	/// <summary>
	/// The steering input, from -1 (full left) to 1 (full right).
	/// </summary>
	public static float GetAngle(){
		return Input.GetAxis("Horizontal");
	}
}
