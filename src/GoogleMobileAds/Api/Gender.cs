namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This enum ddenotes the user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender is not specified.
        /// </summary>
        Unknown,
        /// <summary>
        /// The user's gender is male.
        /// </summary>
        Male,
        /// <summary>
        /// The user's gender is female.
        /// </summary>
        Female,
    }
}
