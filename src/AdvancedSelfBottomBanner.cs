/*
 * Draws a downloaded banner across the full screen width at the bottom and opens a market page for
 * gameURL when tapped. Start builds its own settings URL and starts the inherited download. Show
 * and Hide change only this banner's visibility, and the tween slides it up from below the screen.
 */
using UnityEngine;
using System.Collections;

public class AdvancedSelfBottomBanner : AdvancedSelfBottomBannerServer
{
    public int bannerId;

    private int WINTER = 1;
    private int TRACTOR = 2;
    private int FARM4x4 = 3;

    int REAL_BUS = 500;
    int REAL_TAXI = 501;

    int REAL_FIRE = 998;

    int TEST = 100;

    private bool visible = false;
    /// <summary>
    /// GUI.depth draws lower values on top, so at -10 this banner covers one at depth 0 where they
    /// overlap.
    /// </summary>
    public int depth = -10;
    float animationPercent = 0;

    private string screen = string.Empty;

    /// <summary>
    /// This counter is separate from the top banner's, so each class numbers its own requests from
    /// 1.
    /// </summary>
    static int DOWNLOAD_COUNT = 0;

    // Use this for initialization
    void Start()
    {
        bannerId = REAL_FIRE;
        DOWNLOAD_COUNT++;
        settingsUrl = settingsUrl + ".php?idp=" + bannerId + "&cid=" + DOWNLOAD_COUNT;
        Debug.Log("AdvancedSelfBottomBanner settingsUrl: " + settingsUrl);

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
            float width = Screen.width;
            // Height keeps the texture's aspect at full width: on a 1080-wide screen a 640x100
            // texture becomes 168.75 tall.
            float height = bannerTexture.height * width / bannerTexture.width;
            // The top edge is Screen.height at animationPercent 0, hidden below the screen, and
            // Screen.height - height at 1. The button always covers the resting spot.
            Rect pos = new Rect(Screen.width - width, Screen.height - height * animationPercent, width, height);
            GUI.DrawTexture(pos, bannerTexture);
            if (GUI.Button(new Rect(Screen.width - width, Screen.height - height, width, height), string.Empty))
            {
                GoToMarket();
            }
        }

    }

    public void Show(bool animation = false, string screenName = "")
    {
        GA.API.Design.NewEvent("Advanced Bottom Show Banner: " + gameURL + " " + screenName);

        // Without a loaded texture there is nothing to tween, so the banner is placed at its full
        // position at once.
        if (animation && bannerTexture)
        {
            animationPercent = 0;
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
    }

    public void Hide()
    {
        visible = false;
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
        GA.API.Design.NewEvent("Advanced Bottom Go To Market: " + gameURL + " " + screen);
        Application.OpenURL("market://details?id=" + gameURL);
    }
}
