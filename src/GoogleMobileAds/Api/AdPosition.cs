namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum used for selecting the ad position to be used by the SmartBanner instance.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Constant used to position an ad atop the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Constant used to position an ad at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Constant used to position an ad in the top left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Constant used to position an ad in the top right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Constant used to position an ad in the bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Constant used to position an ad in the bottom right of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Constant used to position an ad in the center of the screen.
        /// </summary>
        Center
    };
}
