/*
 * Ad positions used when creating a banner.
 */


namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An ad position constant that defines the position of an ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Represents the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Represents the bottom of the screen.
        /// </summary>
        Bottom,
    }
}
