using UnityEngine;

public class AdvancedSelfBottomBannerServerSettings : MonoBehaviour
{
    /// <summary>
    /// On by default here but off for the side banner, so bottom banner download logs appear unless
    /// changed in the inspector.
    /// </summary>
    public bool debug = true;
    public string settingsUrl = "http://banners.example/_selfb/smart/bottom_banner";
    public string imageUrl = "http://banners.example/_selfb/smart/images/banner/";

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
