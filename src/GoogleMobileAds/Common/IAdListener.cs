/*
 * Interface for ad listeners
 */


namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Listener for standard ads.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Each method signals one ad event; only load failure carries a message.
        /// </summary>
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
