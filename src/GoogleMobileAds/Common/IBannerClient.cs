/*
 * Internal contract for a platform banner: create the view with unit ID, size and position, load a
 * request, show or hide the view, and destroy it. Load results and user interactions are reported
 * through the five events.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // This class represents a banner view and exposes an API to manage it.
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
