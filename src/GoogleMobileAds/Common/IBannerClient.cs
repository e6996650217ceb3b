/*
 * Internal contract for a platform banner: the view is created with a unit id, size and position,
 * then loaded with a request, shown, hidden and destroyed, while lifecycle changes are reported
 * through the five events.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
