namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies the native ad type used for a native ad loader.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Native ad type with assets provided by the server. Plugin should provide native UI
        /// elements.
        /// </summary>
        CustomTemplate
    }
}
