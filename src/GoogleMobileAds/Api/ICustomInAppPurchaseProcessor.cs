namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Custom in-app purchase processor interface. Implement your own in-app purchase processor by
    /// implementing this interface.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the in app purchase for the custom in app purchase event.
        /// Implementations should call the RecordResolution method of the
        /// ICustomInAppPurchase instance to record the resolution of the purchase event.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
