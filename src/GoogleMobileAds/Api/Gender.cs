/*
 * Defines three gender options in the ads plugin's public API, with Unknown first as the default
 * value zero.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        /// <summary>
        /// Corresponds to GADGender.Unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// Corresponds to GADGender.Male
        /// </summary>
        Male,

        /// <summary>
        /// Corresponds to GADGender.Female
        /// </summary>
        Female
    }
}
