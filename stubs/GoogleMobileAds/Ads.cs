// Stands in for the AdMob plug-in types the scripts name (GoogleMobileAds.Api). No ad is ever
// loaded here. The project's own GoogleMobileAds/Api/Enums.cs keeps Gender, NativeAdType and
// AdPosition.
using System;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
    }

    public class InterstitialAd
    {
    }

    public class RewardBasedVideoAd
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
    }
}
