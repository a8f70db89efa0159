using UnityEngine;

public class CarSteeringWheel : MonoBehaviour {

	public float extraAngle = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate(){
		// Only the local Y angle follows the steering input. For example, a value of 0.5 gives 90
		// degrees plus extraAngle, while X and Z are kept.
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, HUD_SteerWheel.GetAngle() * 180f + extraAngle, transform.localEulerAngles.z);
	}
}
