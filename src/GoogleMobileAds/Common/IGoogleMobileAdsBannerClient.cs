/*
 * Interface for controling the Banner ads.
 */


namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for the GoogleMobileAds client.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates the banner view.
        /// </summary>
        /// <param name='adUnitId'>
        /// Ad unit ID.
        /// </param>
        /// <param name='adSize'>
        /// Ad size.
        /// </param>
        /// <param name='position'>
        /// Position.
        /// </param>
        void CreateBannerView(string adUnitId, Api.AdSize adSize, Api.AdPosition position);

        /// <summary>
        /// Loads the ad.
        /// </summary>
        /// <param name='request'>
        /// Request.
        /// </param>
        void LoadAd(Api.AdRequest request);

        /// <summary>
        /// Shows the banner view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroies the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
