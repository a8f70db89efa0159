using UnityEngine;

/// <summary>
/// Base fields for both downloads. debug only gates the conditional log lines.
/// </summary>
public class AdvancedSelfBannerServerSettings : MonoBehaviour
{
    public bool debug = false;
    public string settingsUrl = "http://banners.example/_selfb/smart/banner";
    public string imageUrl = "http://banners.example/_selfb/smart/images/";

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
