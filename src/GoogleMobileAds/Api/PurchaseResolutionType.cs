namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The purchase resolution type.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure. Purchase would not process.
        /// </summary>
        Failure,

        /// <summary>
        /// Success. Purchase processed successfully.
        /// </summary>
        Success,

        /// <summary>
        /// Cancelled. Purchase prompt was cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// Invalid product.
        /// </summary>
        InvalidProduct,
    }
}
