namespace GoogleMobileAds.Common
{
    // This interface must be kept in sync with the following:
    // * Android: com.google.unity.ads.IAdListener.java
    // * iOS: UnityAdsListener.h
    /// <summary>
    /// Internal interface for interacting with platform ad listener.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Invoked when an app receives an ad.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Invoked when an ad request cannot be fulfilled.
        /// </summary>
        /// <param name="message">The error message.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Invoked when an Activity has opened the user's default web browser due to an user
        /// interaction with the ad.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Invoked when return from a user's default browser.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Invoked when an ad is closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Invoked when an ad causes the user to exit the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
