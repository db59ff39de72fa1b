#region

using System;
using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    // This interface provides a method for attempting to load an ad.
    public interface IAdLoaderClient
    {
        // Attempt to load an ad with the supplied ad request.
        void LoadAd(AdRequest request);

        /// <summary>
        /// Subscribe before calling LoadAd so a failure raised during the call is not missed.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;
    }
}
