namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the values for the gender targeting option in AdMob ad requests.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// User's gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// User is male.
        /// </summary>
        Male,

        /// <summary>
        /// User is female.
        /// </summary>
        Female
    }
}
