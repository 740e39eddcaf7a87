namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum to represent the gender of a user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Indicates an unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Indicates a male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Indicates a female gender.
        /// </summary>
        Female
    }
}
