namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies a screen position when creating a <see cref="GoogleMobileAds.Api.BannerView"/>.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Centers the ad horizontally along the top screen edge.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Centers the ad horizontally along the bottom screen edge.
        /// </summary>
        Bottom = 1,    
    };
}
