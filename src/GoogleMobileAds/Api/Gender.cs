/*
 * Constants used to specify the user gender.
 */

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Contant values that specify the user gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Used to specify that the user gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Used to specify that the user gender is male.
        /// </summary>
        Male,

        /// <summary>
        /// Used to specify that the user gender is female.
        /// </summary>
        Female,
    }
}
