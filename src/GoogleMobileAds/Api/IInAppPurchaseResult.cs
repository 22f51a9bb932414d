namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This clas encapsulates the result of the GoogleMobileAds in app purchase flow. 
    /// The developer is expected to call FinishPurchase to let the flow complete 
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Finishs the purchase. This should be called by the developer client once they've consumed/saved this
		/// purchase. If they fail to do so, the user may not be able to continue with this purchase.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// The product Id that was purchased.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }
    }
}
