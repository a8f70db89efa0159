/*
 * Shows the start screen. Start spawns the core prefab when GameCore.firstDisplay is set, sets the
 * active level, lays out the rects, initialises Settings and adds a Google Play component. OnGUI
 * then draws the background and the start button, and the button loads scene 1.
 */
using UnityEngine;

public class HUD_StartScreen : HUD_StartScreen_Settings {

	public GameObject	corePrefab;

	public int			depth=0;

	// Use this for initialization
	void Start () 
	{
		if(GameCore.firstDisplay){
			Instantiate(corePrefab);
		}
	
		// The active level is the loaded scene index minus 2, so loaded scene 3 gives level 1.
		Settings.SetActiveLevel(Application.loadedLevel - 2);

		CalculateRects();
		Settings.init();

		QualitySettings.vSyncCount = 0;

		HUD_GooglePlayGames gpg = gameObject.AddComponent("HUD_GooglePlayGames") as HUD_GooglePlayGames;
		gpg.SetType(true);
		
		UserSettings.LoadGOOGLE_PLAY();
		
		if(!UserSettings.GOOGLE_PLAY  && firstDisplay){
			//Google play games
			HUD_GooglePlayGames.alertVisible = true;
			firstDisplay = false;
		}
	}
	
	/// <summary>
	/// Because this is static, the Google Play alert is raised at most once per run, even if this
	/// screen loads again.
	/// </summary>
	static bool firstDisplay = true;

	// Update is called once per frame
	void Update () 
	{
	
	}


	void OnGUI(){

		if(!visible){
			return;
		}

		GUI.depth = depth;

		Settings.hideButtons();

		GUI.DrawTexture(backgroundTextureRect, backgroundTexture);
		GUI.DrawTexture(startRect, startTexture);

		// A button with an empty label, laid over the start texture, makes the drawn image
		// clickable.
		if(GUI.Button(startRect, string.Empty)){
			SoundClass.PlayClick();
	
			//start game
			Application.LoadLevel(1);
		}
	}
}
