/*
 * Internal access to a loaded custom native template ad: assets are read by key as text or image
 * bytes, and clicks and impressions are reported back.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // CustomNativeTemplateClient expose methods that allow access to the native ad assets.
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte [] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
