/*
 * Fetches banner settings and then the banner image with WWW coroutines, filling gameURL and
 * bannerTexture for the derived banner. DownloadSettings starts DownloadTexture only after a parse
 * that succeeds; any failure leaves the fields as they were, and errors are logged only when debug
 * is set.
 */
using UnityEngine;
using System.Collections;

public class AdvancedSelfBannerServer : AdvancedSelfBannerServerSettings
{
    protected Texture bannerTexture;   

    public string gameURL = string.Empty;

    IEnumerator DownloadSettings()
    {
        if (debug)
        {
            Debug.Log("DownloadSettings " + settingsUrl);
        }

        WWW www = new WWW(settingsUrl);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            if (debug)
            {
                Debug.Log("DownloadSettings error " + www.error);
            }
        }
        else
        {
            // The response is split on '*': "abc*xyz" gives gameURL "abc" and appends "xyz.png" to
            // imageUrl; any further pieces are ignored.
            string[] param = www.text.Split('*');
            if (param.Length < 2)
            {
                yield break;
            }
            gameURL = param[0];
            imageUrl = imageUrl + param[1] + ".png";

            if (debug)
            {
                Debug.Log("DownloadSettings gameURL: " + gameURL);
                Debug.Log("DownloadSettings imageUrl: " + imageUrl);
            }

            StartCoroutine("DownloadTexture");
        }
    }

    IEnumerator DownloadTexture()
    {
        if (debug)
        {
            Debug.Log("DownloadTexture " + imageUrl);
        }

        WWW www = new WWW(imageUrl);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            if (debug)
            {
                Debug.Log("DownloadSettings error " + www.error);
            }
        }
        else
        {
            bannerTexture = www.texture;
        }
    }
}
