/*
 * Class for controling the Interstitial ads.
 */


namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interstitial client for Google Mobile Ads.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates the interstitial ad.
        /// </summary>
        /// <param name='adUnitId'>
        /// Ad unit ID.
        /// </param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads the interstitial ad.
        /// </summary>
        /// <param name='request'>
        /// Request.
        /// </param>
        void LoadAd(Api.AdRequest request);

        /// <summary>
        /// Determines if the interstitial was loaded.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the interstital was loaded; otherwise, <c>false</c>.
        /// </returns>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroies the interstitial.
        /// </summary>
        void DestroyInterstitial();
    }
}
