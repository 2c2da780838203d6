namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Banner client for the native side. CreateBannerView already starts a load, so LoadAd serves
    /// only later requests on the same view.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner view and calls its loadAd method.
        void CreateBannerView(
            string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);

        // Loads an ad on the banner view.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        // Shows the banner view on the Unity iPhone app.
        void ShowBannerView();

        // Hides the banner view from the Unity iPhone app.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }

    /// <summary>
    /// Interstitial client. IsLoaded reports whether an ad is ready before ShowInterstitial is
    /// called.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads an interstitial ad.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        
        // Checks if the interstitial ad has loaded.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();

        // Sets in app purchase options.
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }

    /// <summary>
    /// One method per ad lifecycle event. FireAdFailedToLoad passes the failure text as its
    /// message.
    /// </summary>
    internal interface IAdListener
    {
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }

    /// <summary>
    /// In-app purchase callbacks. FireIsValidPurchase answers by product SKU.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        void FireOnInAppPurchaseFinished(GoogleMobileAds.Api.IInAppPurchaseResult result);

        bool FireIsValidPurchase(string sku);
    }
}
