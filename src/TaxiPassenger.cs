/*
 * After a 0.2 second delay, spawns one random person as a child of this object, turned sideways,
 * and starts its idle animation.
 */
using UnityEngine;
using System.Collections;

public class TaxiPassenger : MonoBehaviour {

	GameObject people;

	// Use this for initialization
	void Start () {
		StartCoroutine(Init());
	}

	IEnumerator Init(){
		yield return new WaitForSeconds(0.2f);

		CreatePassenger(1);
	}

	void CreatePassenger(int id){
		GameObject prefab = PeoplesResource.getRandomPrefab();
		if(prefab){
			people = Instantiate(prefab) as GameObject;
			people.transform.parent = transform;

			// id moves the seat along z, so id 1 gives z 0 and id 2 gives z -2.
			people.transform.localPosition = new Vector3(4.5f,0f,2f - 2f * id);
			people.transform.localEulerAngles = new Vector3(0f,270f,0f);

			people.SetActive(true);
			people.GetComponent<Animator>().Play("idle");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
