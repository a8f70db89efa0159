using UnityEngine;

public class UserSettings {

	public static bool GOOGLE_PLAY = false;

	// 1 in PlayerPrefs turns Google Play Games on.
	public static void LoadGOOGLE_PLAY(){
		GOOGLE_PLAY = PlayerPrefs.GetInt("GOOGLE_PLAY") == 1;
	}
}
