// Stand-ins for the ad network's Android implementations: each prints the ad it would show.
using System;
using App2;

namespace FormsHost
{
    class InterstitialAd : IAdInterstitial
    {
        public void ShowAd() => Console.WriteLine("[interstitial ad]");
    }

    class VideoAd : IAdInterstitialVideo
    {
        public void ShowAdVideo() => Console.WriteLine("[video ad]");
    }

    class NativeAd : INativeAd
    {
        public void ShowAd() => Console.WriteLine("[native ad]");
    }
}
