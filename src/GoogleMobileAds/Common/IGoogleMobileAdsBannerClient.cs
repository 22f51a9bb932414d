using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface must be kept in sync with the following:
    // * Android: com.google.unity.ads.GoogleMobileAdsBannerClient.java
    // * iOS: UnityADBannerClient.m
    /// <summary>
    /// Internal interface for interacting with platform BannerView.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a platform BannerView.
        /// </summary>
        /// <param name="adUnitId">The configured ad unit id.</param>
        /// <param name="adSize">The ad size.</param>
        /// <param name="position">The ad position on the screen.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an ad to platform BannerView.
        /// </summary>
        /// <param name="request">The AdRequest information.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the platform BannerView on the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the platform BannerView from the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the platform BannerView and releases its resources.
        /// </summary>
        void DestroyBannerView();
    }
}
