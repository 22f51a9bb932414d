using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This is the listener wrapper used to translate calls from the native code
    /// into the generic PlayInAppPurchaseListener interface
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Fires on in app purchase event that occurs on native client
        /// </summary>
        /// <param name="result">the IInAppPurchaseResult object that contains the necessary data</param>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Fires the is valid purchase event that occurs during onInAppPurchaseResult
        /// on the native client. The developer side is expected to return true or false depending
        /// on whether or not the sku is valid.
        /// </summary>
        /// <param name="sku">The sku of the product</param>
        bool FireIsValidPurchase(string sku);
    }
}
