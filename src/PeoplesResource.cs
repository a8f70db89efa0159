using UnityEngine;

/// <summary>
/// Holds the people prefabs that pedestrians and passengers are made from.
/// </summary>
public class PeoplesResource : MonoBehaviour {

	public GameObject[] peoples;

	static PeoplesResource INSTANCE;

	void Start () {
		INSTANCE = this;
	}

	/// <summary>
	/// One of the prefabs at random, or null before Start or when there are none.
	/// </summary>
	public static GameObject getRandomPrefab(){
		if(!INSTANCE || INSTANCE.peoples == null || INSTANCE.peoples.Length == 0){
			return null;
		}
		return INSTANCE.peoples[Random.Range(0, INSTANCE.peoples.Length)];
	}
}
