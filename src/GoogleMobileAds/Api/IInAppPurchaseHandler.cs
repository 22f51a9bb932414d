using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for InAppPurchaseHandler. This is the class that will be called internally by
    /// the Google Mobile Ads Unity Plugin.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Called when the InAppPurchaseHandler has finished processing an inapp purchase.
        /// </summary>
        /// <param name="result">Returns the result of the inapp purchase processing.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Called by the InAppPurchaseHandler to determine if the sku is considered valid by the client.
        /// This should be called before any network calls are made.
        /// </summary>
        /// <returns><c>true</c>if the developer client determines the sku to be valid, <c>false</c>otherwise.</returns>
        /// <param name="sku">The sku of the product</param>
        bool IsValidPurchase (string sku);

        /// <summary>
        /// Property to access the android public key which is used to validate the receipt signature. Only used in Android.
        /// </summary>
        /// <value>A <c>string</c> representing the android public key for the purchase.</value>
		string AndroidPublicKey { get; }
    }
}
