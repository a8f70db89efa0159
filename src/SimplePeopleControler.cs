/*
 * After a short delay, replaces a placeholder person with a random prefab and hides it. The person
 * is shown and animated only while an object named "Cube" is inside this object's trigger. Init
 * copies the placeholder's pose onto the new person, hands it to SimplePeopleAnimator and adds a
 * hidden trigger cube through CreateDetector.
 */
using UnityEngine;
using System.Collections;

public class SimplePeopleControler : MonoBehaviour {

	public GameObject people1;

	// Use this for initialization
	void Start () {
		StartCoroutine(Init());
	}
	
	IEnumerator Init(){
		yield return new WaitForSeconds(0.2f);
		// The transform is read before Destroy, and Unity defers Destroy to the end of the frame,
		// so pT can still be read for the copy below.
		Transform pT = people1.transform;

		Destroy(people1);

		GameObject prefab = PeoplesResource.getRandomPrefab();
		// If no prefab comes back, the placeholder is still destroyed and no detector is created.
		if(prefab){
			people1 = Instantiate(prefab) as GameObject;
			people1.transform.position = pT.position;
			people1.transform.rotation = pT.rotation;
			people1.transform.parent = transform;
			
			GetComponent<SimplePeopleAnimator>().people = people1;
			GetComponent<SimplePeopleAnimator>().Init();
			GetComponent<SimplePeopleAnimator>().enabled = false;
			people1.SetActive(false);

			CreateDetector(); 
		}
	}

	void CreateDetector(){
		GameObject trigger_stop = GameObject.CreatePrimitive(PrimitiveType.Cube);
		PlayerCarDetector script = trigger_stop.AddComponent<PlayerCarDetector>();
		script.people = true;
		trigger_stop.transform.parent = transform;
		trigger_stop.transform.localPosition = new Vector3(0,0.5f,1);
		trigger_stop.GetComponent<BoxCollider>().isTrigger = true;
		Destroy(trigger_stop.GetComponent<Renderer>());
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "Cube"){

			if(people1){
				people1.SetActive(true);
			}

			GetComponent<SimplePeopleAnimator>().enabled = true;
		}
	}
	
	void OnTriggerExit(Collider other){
		if(other.gameObject.name == "Cube"){
			
			GetComponent<SimplePeopleAnimator>().enabled = false;

			if(people1){
				people1.SetActive(false);
			}
		}
	}
}
