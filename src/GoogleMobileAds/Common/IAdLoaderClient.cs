using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // A client for making asynchronous ad requests.
    public interface IAdLoaderClient
    {
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Returns nothing. Success or failure arrives later through the two events.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
