/*
 * Runs the same download sequence as the top banner's server, against the bottom banner URLs.
 * DownloadSettings parses the settings response, sets gameURL and the image URL, and then starts
 * DownloadTexture, which stores bannerTexture when the download succeeds.
 */
using UnityEngine;
using System.Collections;

public class AdvancedSelfBottomBannerServer : AdvancedSelfBottomBannerServerSettings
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
            // The raw response is logged whatever the debug flag is.
            Debug.Log("DownloadSettings: " + www.text);
            string[] param = www.text.Split('*');
            // With no '*' in the response the coroutine stops and gameURL stays empty, so no image
            // is requested and nothing is drawn.
            if (param.Length < 2)
            {
                yield break;
            }
            gameURL = param[0];
            // imageUrl is appended to, so a second run that succeeds would stack two names onto
            // it.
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
