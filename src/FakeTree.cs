using UnityEngine;

public class FakeTree : MonoBehaviour {
	public Camera cam;
    public GameObject car;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Turns each frame so the forward axis points at the car.
		gameObject.transform.LookAt (car.transform);
	}
	
	void FixedUpdate () {
		
	}
}
