using UnityEngine;

/// <summary>
/// The trigger in front of a pedestrian: the pedestrian stands while the player's car is inside it.
/// </summary>
public class PlayerCarDetector : MonoBehaviour {

	public bool people = false;

	void OnTriggerEnter(Collider other){
		if(people && other.GetComponent<CarColider>()){
			transform.parent.GetComponent<SimplePeopleAnimator>().enabled = false;
		}
	}

	void OnTriggerExit(Collider other){
		if(people && other.GetComponent<CarColider>()){
			transform.parent.GetComponent<SimplePeopleAnimator>().enabled = true;
		}
	}
}
