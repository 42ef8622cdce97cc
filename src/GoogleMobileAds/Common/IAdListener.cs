namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Defines ad events which are passed into various delegates in the Mobile Ads Unity plugin.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad request has successfully loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed to load.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when the user is about to return to the app after tapping on an ad.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when the app removing the ad from the screen.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when the user returned from the app after an ad has been clicked.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when the ad click caused the user to leave the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
