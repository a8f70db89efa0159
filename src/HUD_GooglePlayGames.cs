using UnityEngine;

/// <summary>
/// The menu's one draws the Google Play alert while alertVisible, and a tap on it closes it.
/// </summary>
public class HUD_GooglePlayGames : MonoBehaviour {

	public static bool alertVisible = false;

	public Texture2D alertTexture;

	bool menu = false;

	public void SetType(bool menu){
		this.menu = menu;
	}

	void OnGUI(){
		if(!menu || !alertVisible){
			return;
		}

		// Centred at the top, above the start button.
		Rect alertRect = new Rect((Screen.width - Settings.scaleY(800f)) / 2, 0, Settings.scaleY(800f), Settings.scaleY(200f));
		GUI.DrawTexture(alertRect, alertTexture);

		if(GUI.Button(alertRect, string.Empty)){
			alertVisible = false;
		}
	}
}
