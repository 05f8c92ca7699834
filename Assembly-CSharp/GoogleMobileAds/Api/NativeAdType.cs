namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies the type of NativeAd.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Describes the native ad type defined by Google, with a publisher defined
        /// template.
        /// </summary>
        CustomTemplate,
    }
}
