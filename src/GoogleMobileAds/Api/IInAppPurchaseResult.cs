namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The result of a completed in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product ID for this purchase.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Finishes the purchase. Called after all checks are complete.
        /// </summary>
        void FinishPurchase();
    }
}
