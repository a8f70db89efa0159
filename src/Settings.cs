using UnityEngine;

public class Settings {

	public static int activeLevel;

	// Whether the game's HUD buttons show.
	public static bool buttonsVisible = false;

	/// <summary>
	/// The sizes in the scripts are for a screen 1080 high. For example, 540 gives 360 on a screen
	/// 720 high.
	/// </summary>
	public static float scaleY(float value){
		return value * Screen.height / 1080f;
	}

	public static void SetActiveLevel(int level){
		activeLevel = level;
	}

	public static void init(){
		buttonsVisible = true;
	}

	public static void hideButtons(){
		buttonsVisible = false;
	}
}
