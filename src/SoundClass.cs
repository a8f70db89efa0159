using UnityEngine;

/// <summary>
/// Sits on the core object with its AudioSource and plays the game's sounds for the static calls.
/// </summary>
public class SoundClass : MonoBehaviour {

	public AudioClip crashSound;
	public AudioClip clickSound;

	static SoundClass INSTANCE;

	void Awake () {
		INSTANCE = this;
	}

	public static void PlayCrash(){
		INSTANCE.GetComponent<AudioSource>().PlayOneShot(INSTANCE.crashSound);
	}

	public static void PlayClick(){
		INSTANCE.GetComponent<AudioSource>().PlayOneShot(INSTANCE.clickSound);
	}
}
