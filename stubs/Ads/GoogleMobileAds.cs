// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): an ad is loaded only after LoadAd; showing logs it and uses it up.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    // What the interstitial and the rewarded ad share.
    public class FullScreenAd
    {
        readonly string kind;
        bool loaded;

        protected FullScreenAd(string kind)
        {
            this.kind = kind;
        }

        public void LoadAd(AdRequest request)
        {
            // Loaded at once, with the ad unit id and request ignored; the real SDK loads over the
            // network and reports later, so IsLoaded can stay false for a while.
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Debug.Log("AdMob: " + kind + " ad");
            }
        }
    }

    public class InterstitialAd : FullScreenAd
    {
        public InterstitialAd(string adUnitId) : base("interstitial")
        {
        }
    }

    public class RewardedAd : FullScreenAd
    {
        public RewardedAd(string adUnitId) : base("rewarded")
        {
        }
    }

    public class BannerView
    {
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("AdMob: banner ad at " + position);
        }
    }
}
