using UnityEngine;

/// <summary>
/// Walks the pedestrian forward while enabled. The person and its detector are children, so they
/// move with it.
/// </summary>
public class SimplePeopleAnimator : MonoBehaviour {

	public GameObject people;

	public float speed = 1;

	public void Init(){
		people.GetComponent<Animator>().Play("walk");
	}

	void Update () {
		transform.position += transform.forward * speed * Time.deltaTime;
	}
}
