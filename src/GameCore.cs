using UnityEngine;

/// <summary>
/// Sits on the core prefab. firstDisplay stays set until a core object wakes, so the start screen
/// creates the core object once a run.
/// </summary>
public class GameCore : MonoBehaviour {

	public static bool firstDisplay = true;

	void Awake () {
		firstDisplay = false;
	}
}
