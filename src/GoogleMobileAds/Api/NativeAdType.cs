namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The possible types of native ads that can be requested.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Corresponds to the CUSTOM enumeration.
        /// </summary>
        CustomTemplate
    }
}
