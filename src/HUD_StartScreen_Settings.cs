using UnityEngine;

public class HUD_StartScreen_Settings : MonoBehaviour {

	public		Texture2D backgroundTexture;
	protected	Rect	backgroundTextureRect;

	public		Texture2D captionTexture;
	protected	Rect	captionRect;

	public		Texture2D startTexture;
	protected	Rect	startRect;

	public bool visible = true;
	
	float bannerSize = 50;

	//Calculate the rects needed so the controls are fit to the screen
	protected void CalculateRects()
	{
		backgroundTextureRect.width = Screen.width;
		backgroundTextureRect.height = Screen.height;
		
		captionRect = new Rect(0, 0, Settings.scaleY(1218.6f), Settings.scaleY(419.4f));
		startRect = new Rect(0, 0, Settings.scaleY(510f), Settings.scaleY(154f));
		
		//The height of the caption and the menu excluding the banner
		float height = Screen.height - bannerSize;
		
		
		//Height of the caption and one button
		float captionButton = captionRect.height * 0.7f + startRect.height;
		
		float centerWidth = Screen.width / 2f;
		
		//Y offset: Half the screen minus half the height of the caption+one button
		float heightOffset = height / 2 - captionButton / 2;
		
		captionRect.x = centerWidth - captionRect.width / 2;
		startRect.x = centerWidth - startRect.width / 2;
		
		captionRect.y = heightOffset;
		// Raised by twice its own height, so the button overlaps the lower part of the caption.
		startRect.y = heightOffset + captionButton - startRect.height*2;
	}
}
