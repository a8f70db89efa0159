/*
 * Shows a downloaded image at the right side of the screen and opens a market page when it is
 * tapped, paired with a bottom banner component. Start adds that bottom banner, builds the
 * settings URL and starts the inherited DownloadSettings coroutine, which later fills gameURL and
 * bannerTexture. OnGUI draws nothing until Show has been called and the texture has arrived.
 */
using UnityEngine;
using System.Collections;

public class AdvancedSelfBanner : AdvancedSelfBannerServer
{
    private int bannerId;

    private int WINTER = 1;
    private int TRACTOR = 2;
    private int FARM4x4 = 3;

    int REAL_BUS = 500;
    int REAL_TAXI = 501;

    int REAL_FIRE = 998;
    
    public int depth = 0;

    private bool visible = false;
    private float animationPercent = 0;

    private string screen = string.Empty;

    private AdvancedSelfBottomBanner bottomBanner;

    static int DOWNLOAD_COUNT = 0;
    // Use this for initialization
    void Start()
    {
        // bannerId is set to REAL_FIRE (998) here, so the idp sent is 998 whatever the field held
        // before.
        bannerId = REAL_FIRE;
        if (!bottomBanner)
        {
            bottomBanner = gameObject.AddComponent<AdvancedSelfBottomBanner>();
            bottomBanner.bannerId = bannerId;
        }

        // The counter is static, so each instance started in the session gets the next cid: first
        // 1, then 2.
        DOWNLOAD_COUNT++;
        // settingsUrl is extended in place, so this may run only once per component.
        settingsUrl = settingsUrl + ".php?idp=" + bannerId + "&cid=" + DOWNLOAD_COUNT;
        Debug.Log("AdvancedSelfBanner settingsUrl: " + settingsUrl);

        StartCoroutine("DownloadSettings");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void ShowBanner()
    {
        
    }

    void OnGUI()
    {
        if (!visible) return;

		GUI.depth = depth;
        if (bannerTexture)
        {
			// Width is half of what remains after Settings.scaleY(960) is taken from the screen
			// width, and height keeps the texture's aspect: a 320 width with a 200x400 texture
			// gives 640.
			float width = (Screen.width - Settings.scaleY(960)) / 2;
            float height = bannerTexture.height * width / bannerTexture.width;
            // At animationPercent 0 the left edge is Screen.width, fully off-screen; at 1 the
            // image is flush with the right edge. The button below always covers the resting spot.
            Rect pos = new Rect(Screen.width - width * animationPercent, (Screen.height - height) / 4 , width, height);
            GUI.DrawTexture(pos, bannerTexture);
            if (GUI.Button(new Rect(Screen.width - width, (Screen.height - height) / 4, width, height), string.Empty))
            {
                GoToMarket();
            }
        }

    }

    public void Show(bool animation = false, string screenName = "")
    {
        GA.API.Design.NewEvent("Advanced Show Banner: " + gameURL + " " + screenName);

        // With no texture loaded yet there is nothing to slide, so the banner goes straight to its
        // final position.
        if (animation && bannerTexture)
        {
            animationPercent = 0;
            // iTween calls updateNewValue and TweenMoveFinished by name, so renaming them stops
            // the slide.
            Hashtable ht = iTween.Hash("from", 0.0f, "to", 1.0f, "time", 0.5f, "delay",
                0.5f, "easeType", iTween.EaseType.spring, "onupdate", "updateNewValue", "oncomplete", "TweenMoveFinished");

            iTween.ValueTo(gameObject, ht);
        }
        else
        {
            animationPercent = 1;
        }

        this.screen = screenName;
        visible = true;
        // bottomBanner is only set in Start, so Show must not be called before Start has run.
        bottomBanner.Show(animation, screenName);
    }

    public void Hide()
    {
        visible = false;
        bottomBanner.Hide();
    }

    private void TweenMoveFinished()
    {
    }

    public void updateNewValue(float newValue)
    {
        animationPercent = newValue;
    }

    void GoToMarket()
    {
        GA.API.Design.NewEvent("Advanced Go To Market: " + gameURL + " " + screen);
        Application.OpenURL("market://details?id=" + gameURL);
    }
}
