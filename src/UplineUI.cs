using UnityEngine;

/// <summary>
/// Makes a hidden ads button, shown only once Platform reports Unity Ads ready.
/// </summary>
public class UplineUI : MonoBehaviour
{
    public GameObject adsbtn;

    void Awake()
    {
        adsbtn = new GameObject("adsbtn");
        adsbtn.SetActive(false);
    }

    public void ShowAdsBtn()
    {
        if (Platform.IsUnityAdsReady())
        {
            adsbtn.SetActive(true);
        }
    }
}
