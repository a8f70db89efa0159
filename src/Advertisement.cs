/*
 * Starts Heyzap ads, offers static calls for showing interstitial and incentivized ads, and
 * handles the back key. Start must run before the static calls are used: it starts the SDK,
 * registers a display listener that only logs each ad state, fetches an incentivized ad and
 * derives the ad heights from the screen width.
 */
using System;
using UnityEngine;
using Heyzap;

public class Advertisement : MonoBehaviour
{
    public static float AD_WIDTH;
    public static float AD_HEIGHT;

    /// <summary>
    /// showAdAfterClick shows an interstitial only when its counter equals this value.
    /// </summary>
    private const int adTargetCount = 3;

    public static Advertisement INSTANCE;

    private static int adCount = 0;
    public static float banner1Height = 120;
    public static float banner2Height = 120;

	public static int addType = 2;

    void Start()
    {
        INSTANCE = this;

        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", 0);

        HZInterstitialAd.AdDisplayListener listener = (string adState, string adTag) =>
        {
            if (adState.Equals("show"))
            {
                Debug.Log("Do something when the ad shows, like pause your game");
            }
            if (adState.Equals("hide"))
            {
                Debug.Log("Do something after the ad hides itself");
            }
            if (adState.Equals("click"))
            {
                Debug.Log("Do something when an ad is clicked on");
            }
            if (adState.Equals("failed"))
            {
                Debug.Log("Do something when an ad fails to show");
            }
            if (adState.Equals("available"))
            {
                Debug.Log("Do something when an ad has successfully been fetched");
            }
            if (adState.Equals("fetch_failed"))
            {
                Debug.Log("Do something when an ad did not fetch");
            }
            if (adState.Equals("audio_starting"))
            {
                Debug.Log("The ad being shown will use audio. Mute any background music");
            }
            if (adState.Equals("audio_finished"))
            {
                Debug.Log("The ad being shown has finished using audio.");
            }
        };
        Heyzap.HZInterstitialAd.setDisplayListener(listener);
        HZIncentivizedAd.fetch();

		// Height scales with screen width at a 240:1456 ratio: a 728-wide screen gives 120, the
		// same as the banner heights' initial values.
		AD_HEIGHT = 240f * Screen.width / 1456f;
		banner1Height = AD_HEIGHT;
		banner2Height = AD_HEIGHT;

		if (Application.isEditor)
		{
			return;
		}        
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // When Heyzap's back handler returns true, the press is left to it and the app keeps
            // running; otherwise Escape quits.
            if (HeyzapAds.onBackPressed())
            {
                return;
            }
            Application.Quit();
        }

    }   	

    public static void showAd()
    {
		Debug.LogWarning ("HZInterstitialAd.show");
		HZInterstitialAd.show();	
    }

    public static void ShowNoSkipAd()
    {
        // Shows the incentivized ad only when one has been fetched and is ready.
        if(HZIncentivizedAd.isAvailable())
            HZIncentivizedAd.show();
    }

    public static void showAdAfterClick()
    {
		Debug.LogWarning ("showAdAfterClick");
		if (Application.isEditor)
			return;
        adCount++;
        // adCount is never reset and the check is equality, so an ad shows on the third counted
        // call only and later calls never reach it. Calls in the editor are not counted.
        if (adCount == adTargetCount)
        {
			Debug.LogWarning ("HZInterstitialAd.show");
            HZInterstitialAd.show();           
        }
    }

    public static void ShowBanner1()
    {
    }

    public static void ShowBanner2()
    {
    }

    public static void HideBanner1()
    {

    }

    public static void HideBanner2()
    {
    }
}
