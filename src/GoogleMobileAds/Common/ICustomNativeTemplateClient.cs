#region

using System.Collections.Generic;

#endregion

namespace GoogleMobileAds.Common
{
    // A ICustomNativeTemplateClient provides access to the the assets avaiable
    // in a custom native template ad, and the ability to record impressions and
    // handle clicks.
    public interface ICustomNativeTemplateClient
    {
        // Returns the ID of the custom native template for this CustomNativeTemplateAd.
        string GetTemplateId();

        // Returns the ByteArray for the given image asset name.
        byte[] GetImageByteArray(string key);

        // Returns the list containing all available asset names.
        List<string> GetAvailableAssetNames();

        // Returns the string value for the given text asset.
        string GetText(string key);

        // Performs a click on the given asset.
        void PerformClick(string assetName);

        // Records an impression to this CustomNativeTemplateClient.
        void RecordImpression();
    }
}
