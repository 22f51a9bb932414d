namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position on the screen where a banner ad is displayed.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Specifies that the ad will be displayed at the top of the screen.
        /// </summary>
        Top,
        /// <summary>
        /// Specifies that the ad will be displayed at the bottom of the screen.
        /// </summary>
        Bottom,
        /// <summary>
        /// Specifies that the ad will be displayed at the top-left of the screen.
        /// </summary>
        TopLeft,
        /// <summary>
        /// Specifies that the ad will be displayed at the top-right of the screen.
        /// </summary>
        TopRight,
        /// <summary>
        /// Specifies that the ad will be displayed at the bottom-left of the screen.
        /// </summary>
        BottomLeft,
        /// <summary>
        /// Specifies that the ad will be displayed at the bottom-right of the screen.
        /// </summary>
        BottomRight,
    }
}
