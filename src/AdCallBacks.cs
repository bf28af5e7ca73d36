/*
 * Gives UI and other scripts one place to show and hide ads. Each public method forwards to the
 * matching AdsController call through its Instance, then logs a coloured message when the Ad_Ids
 * debug flag is set. The class keeps no state of its own beyond the cached reference, and
 * ResetStatus wipes every saved PlayerPrefs key.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using Heyzap;

public class AdCallBacks : MonoBehaviour
{
    /// <summary>
    /// Public and static, so any script can overwrite it; Instance fills it only while it is null.
    /// </summary>
    public static AdCallBacks GlobalRefrence;

    /// <summary>
    /// Finds the first AdCallBacks in the loaded scenes on first use and caches it; it returns null
    /// if none exists, so callers such as LevelInter then throw.
    /// </summary>
    public static AdCallBacks Instance
    {
        get
        {
            if (GlobalRefrence == null)
            {
                GlobalRefrence = FindObjectOfType<AdCallBacks>();
            }
            return GlobalRefrence;
        }
    }

    public void ShowAdMobBanners()
    {
        // Forwarding comes before logging, so the message appears only if the AdsController call
        // did not throw.
        AdsController.Instance.ShowAdMobBanner();

        if (Ad_Ids.Instance.ShowDebugs == true)
        {
            Debug.Log("<color=green>Calling :- ShowAdMobBanners </color>");
        }

    }

    public void HideAdMobBanners()
    {
        AdsController.Instance.HideAdMobBanner();

        if (Ad_Ids.Instance.ShowDebugs == true)
        {
            Debug.Log("<color=green>Calling :- HideAdMobBanners </color>");
        }

    }

    public void ShowAdMobInterstial()
    {
        AdsController.Instance.ShowAdmobInterstitial();

        if (Ad_Ids.Instance.ShowDebugs == true)
        {
            Debug.Log("<color=green>Calling :- ShowAdMobInterstial </color>");
        }

    }

    public void ShowAdMobRewarded()
    {
        AdsController.Instance.ShowAdMobRewardedVideo();

        if (Ad_Ids.Instance.ShowDebugs == true)
        {
            Debug.Log("<color=green>Calling :- ShowAdMobRewarded </color>");
        }

    }

    public void UnityVideo()
    {
        AdsController.Instance.UnityVideo();

        if (Ad_Ids.Instance.ShowDebugs == true)
        {
            Debug.Log("<color=green>Calling :- UnityVideo </color>");
        }

    }
    public void UnityRewardedVideo()
    {
        AdsController.Instance.ShowUnityRewardedvideo();

        if (Ad_Ids.Instance.ShowDebugs == true)
        {
            Debug.Log("<color=green>Calling :- UnityRewardedVideo </color>");
        }

    }

    public void HeyZapInterstial()
    {
        AdsController.Instance.ShowHeyZapInterstial();

        if (Ad_Ids.Instance.ShowDebugs == true)
        {
            Debug.Log("<color=green>Calling :- HeyZapInterstial </color>");
        }

    }

    public void HeyZapVideo()
    {
        AdsController.Instance.ShowHeyZapVideo();

        if (Ad_Ids.Instance.ShowDebugs == true)
        {
            Debug.Log("<color=green>Calling :- HeyZapVideo </color>");
        }

    }

    public void HeyZapRewardedVideo()
    {
        AdsController.Instance.HeyZapRewardedVideo();

        if (Ad_Ids.Instance.ShowDebugs == true)
        {
            Debug.Log("<color=green>Calling :- HeyZapRewardedVideo </color>");
        }

    }

    public void ResetStatus()
    {
        // Deletes every PlayerPrefs key, not just ad state, including HighestInCareerBoard written
        // by PlayServicesManager's career score report.
        PlayerPrefs.DeleteAll();
    }

}
