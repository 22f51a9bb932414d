using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface must be kept in sync with the following:
    // * Android: com.google.unity.ads.GoogleMobileAdsInterstitialClient.java
    // * iOS: UnityADInterstitialClient.m
    /// <summary>
    /// Interface for interacting with platform Interstitial ad.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates a platform Interstitial.
        /// </summary>
        /// <param name="adUnitId">The configured ad unit id.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads a platform Interstitial ad.
        /// </summary>
        /// <param name="request">The AdRequest information.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Checks if an ad is loaded.
        /// </summary>
        /// <returns><c>true</c>Returns <c>true</c> if an ad is loaded, <c>false</c> otherwise.</returns>
        bool IsLoaded();

        /// <summary>
        /// Shows the platform Interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the platform Interstitial and releases its resources.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Set Params for in App Purchase
        /// </summary>
        /// <param name="listener">The in app purchase listener</param>
        /// <param name="androidPublicKey">The android public key</param>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
