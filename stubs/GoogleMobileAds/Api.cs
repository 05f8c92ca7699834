// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), built with the game's own
// GoogleMobileAds files. No network: ads load at once, and an ad that is shown is only printed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("[ad] AdMob initialized for " + appId);
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("320x50"), MediumRectangle = new AdSize("300x250");

        readonly string size;

        AdSize(string size) => this.size = size;

        public override string ToString() => size;
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize adSize;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
            this.position = position;
        }

        /// <summary>
        /// Requests nothing in this stub, unlike the SDK, which fetches a banner over the network.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
        }

        public void Show() => Debug.Log("[ad] AdMob banner " + adUnitId + " " + adSize + " shown at " + position);

        public void Hide()
        {
        }

        public void Destroy()
        {
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        /// <summary>
        /// Marks the ad loaded at once; the SDK loads over the network, so IsLoaded turns true only
        /// later.
        /// </summary>
        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Debug.Log("[ad] AdMob interstitial " + adUnitId + " shown");
        }

        public void Destroy() => loaded = false;
    }

    public class AdLoader
    {
    }

    public class RewardBasedVideoAd
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
