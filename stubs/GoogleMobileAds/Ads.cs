// Stand-in for the Google Mobile Ads SDK: the request, size and event types that src/GoogleMobileAds
// names, and a banner and an interstitial that show nothing. LoadAd marks an ad loaded; Show logs it,
// and an interstitial is used up by its Show.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public readonly int Width, Height;
        public AdSize(int width, int height) { Width = width; Height = height; }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        readonly string adUnitId;
        bool loaded;
        public bool visible { get; private set; }

        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; }

        public void Show()
        {
            visible = loaded;
            Debug.Log("banner " + adUnitId + (visible ? " shown" : " not loaded"));
        }

        public void Hide() { visible = false; }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            Debug.Log("interstitial " + adUnitId + (loaded ? " shown" : " not loaded"));
            loaded = false;
        }
    }
}
