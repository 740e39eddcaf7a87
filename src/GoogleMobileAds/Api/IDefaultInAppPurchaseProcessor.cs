namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The public interface for the default in-app purchase processor.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the in app purchase for the event. Implement this method in order to verify
        /// purchases for the store.
        /// </summary>
        /// <param name="result">Result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether this instance is valid purchase the specified sku.
        /// Implement this method in order to purchase only valid purchases for the store.
        /// </summary>
        /// <returns><c>true</c> if this instance is valid purchase the specified sku; otherwise,
        /// <c>false</c>.</returns>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the android public key. This only needs to be implemented on Android as it is used
        /// to refresh inventory for the determining valid purchases.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }
    }
}
