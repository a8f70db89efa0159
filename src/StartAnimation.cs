using UnityEngine;

public class StartAnimation : MonoBehaviour {

	public string animationName;

	// Use this for initialization
	void Start () {
		GetComponent<Animator>().Play(animationName);
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Plays the state at once, with no blending.
	/// </summary>
	public void	PlayAnimation(string animation){
		Debug.Log("PlayAnimation: " + animation);
		GetComponent<Animator>().Play(animation);
	}

	public void	CrossFadeAnimation(string animation){
		Debug.Log("CrossFadeAnimation: " + animation);
		// Blends into the state over 0.3 of the current state's length.
		GetComponent<Animator>().CrossFade(animation,0.3f);
	}
}
