/*
 * Central ad service that the other scripts reach through Instance: AdCallBacks forwards show and
 * hide requests here, and InitializeAds calls the AdMob and Unity Ads setup at scene start. One
 * instance survives scene loads and later copies destroy themselves, so the banner, interstitial
 * and rewarded-video fields are shared by every scene. The readiness checks all return false, so a
 * caller that gates a rewarded ad on them never shows it.
 */
using GoogleMobileAds.Api;
using Heyzap;
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsController : MonoBehaviour
{

    /// <summary>
    /// Set either by Awake on the first instance or by the Instance getter, whichever runs first.
    /// </summary>
    private static AdsController _instance;

    private BannerView bannerView;
    private BannerView bannerViewLeft;

    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;

    static HZIncentivizedAd.AdDisplayListener incentivizedDisplayListener;


    public static AdsController Instance
    {
        get
        {

            // Requires an AdsController in a loaded scene: if FindObjectOfType returns null,
            // reading _instance.gameObject throws a NullReferenceException.
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsController>();


                // Marks the found object persistent, as Awake does, so a lookup that runs before
                // Awake still keeps it across scene loads.
                DontDestroyOnLoad(_instance.gameObject);
            }


            return _instance;
        }
    }

    void Awake()
    {

        if (_instance == null)
        {
            _instance = this;

            // Passing the component still keeps its whole GameObject across scene loads.
            DontDestroyOnLoad(this);
        }
        else
        {
            // A second copy, for example from reloading the scene that holds this object, destroys
            // its entire GameObject, so any other components on that object go with it.
            if (this != _instance)
                Destroy(this.gameObject);
        }

    }

    #region////////// ADMOB Initilization

    public void InitializeAdMob()
    {

    }

    public void RequestBanner()
    {
    }

    public void RequestBannerLeft()
    {



    }

    #endregion

    #region////////// UNITY ADS Initilization

    public void showUnityAds()
    {

    }

    #endregion

    #region///////// ADMOB BANNER FUNCTIONS

    public void HideAdMobBanner()
    {


    }

    public void ShowAdMobBanner()
    {

    }

    #endregion

    #region/// ADMOB INTERSTITIAL
    public void RequestInterstitial()
    {

    }

    public void ShowAdmobInterstitial()
    {

    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {

    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

	}

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {

    }

    #endregion

    #region//////// ADMOB REWARDED VIDEO ADS

    public void InitializeAdMobRewardedVideo()
    {

    }

    public void RequestRewardBasedVideo()
    {

    }

    public bool IsAdmobRewardedVideoReady()
    {

        // Always false, so every check for a ready AdMob rewarded video fails.
        return false;
    }

    public void ShowAdMobRewardedVideo()
    {

    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {

    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

	}
    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {

    }
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }

    #endregion

    #region////////// UNITY ADS
    public void InitializeUnityAds()
    {




    }

    public bool IsUnityRewardedVideoReady()
    {

        return false;

    }

    public void UnityVideo()
    {

    }

    public void ShowUnityRewardedvideo()
    {
    }

    private void HandleShowResult(ShowResult result)
    {
    }

    #endregion

    #region ////////////// HEYZAP
    public void InitializeHeyZap()
    {
    }

    public void HeyZapBanner()
    {

    }

    #endregion

    public void ShowHeyZapInterstial()
    {
    }

    public void ShowHeyZapVideo()
    {
    }

    public bool IsHeyZapRewardedAvailable()
    {

        return false;
    }
    public void HeyZapRewardedVideo()
    {
    }

    public void Rewarded_Video()
    {
    }

    public void HeyZap_Unity_Interstitial()
    {

    }

    public void Unity_HeyZap_Interstitial()
    {

    }

    /// <summary>
    /// Compares the state string by exact, case-sensitive match; a state equal to neither literal
    /// falls through with no effect.
    /// </summary>
    private static void HandleIncentivizedAdState(string adState, string adTag)
    {
        if (adState.Equals("incentivized_result_complete"))
        {
        }
        if (adState.Equals("incentivized_result_incomplete"))
        {
        }
    }
}
