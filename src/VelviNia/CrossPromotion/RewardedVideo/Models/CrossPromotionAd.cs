/*
 * Describes one promoted ad as it arrives in JSON. It holds ids and bid data, a video asset and an
 * end-card asset, and store identifiers for iOS and Android. Each asset may have a portrait and a
 * landscape creative, and each creative carries a URL, name, size and resolution. The URL helpers
 * walk the assets and collect the Url of every creative that is present, putting end-card entries
 * before video entries. The nested classes mirror the JSON nesting.
 */
using System.Collections.Generic;
using VelviNia.CrossPromotion.Utility;
using UnityEngine;

namespace VelviNia.CrossPromotion.RewardedVideo.Models
{
    public class CrossPromotionAd : IUrlSchemeProvider
    {
        //Construction
        public CrossPromotionAd()
        {
        }

        //Properties
        [JsonSerializable("id")]
        public string Id { get; set; }

        [JsonSerializable("bid")]
        public float Bid { get; set; }

        [JsonSerializable("skipIfInstalled")]
        public bool SkipIfInstalled { get; set; }

        [JsonSerializable("trackerToken")]
        public string TrackerToken { get; set; }

        [JsonSerializable("type")]
        public string Type { get; set; }

        [JsonSerializable("name")]
        public string Name { get; set; }

        [JsonSerializable("asset")]
        public VideoAssetData Video { get; set; }

        [JsonSerializable("endCardAsset")]
        public EndCardAssetData EndCardAsset { get; set; }

        /// <summary>
        /// The JSON "schemeUrl" field feeds the iOS scheme.
        /// </summary>
        [JsonSerializable("schemeUrl")]
        public string SchemeUrlIos { get; set; }

        /// <summary>
        /// The JSON "packageName" field feeds the Android scheme through IUrlSchemeProvider.
        /// </summary>
        [JsonSerializable("packageName")]
        public string SchemeUrlGoogle { get; set; }

        [JsonSerializable("trackerCreativeName")]
        public string TrackerCreativeName { get; set; }

        /// <summary>
        /// These are explicit interface members, reachable only through an IUrlSchemeProvider
        /// reference.
        /// </summary>
        string IUrlSchemeProvider.UrlSchemeAndroid
        {
            get { return SchemeUrlGoogle; }
        }

        string IUrlSchemeProvider.UrlSchemeIos
        {
            get { return SchemeUrlIos; }
        }

        string IUrlSchemeProvider.UrlSchemeWebGl
        {
            // WebGL has no scheme for these ads.
            get { return null; }
        }

        /// <summary>
        /// Expects EndCardAsset and Video to be set. A missing creative is simply left out. The
        /// order is end-card landscape, end-card portrait, video landscape, video portrait, giving
        /// 0 to 4 URLs.
        /// </summary>
        public List<string> GetAllAssetUrls()
        {
            List<string> assetUrls = new List<string>();
            if (EndCardAsset.Landscape != null)
                assetUrls.Add(EndCardAsset.Landscape.Url);
            if (EndCardAsset.Portrait != null)
                assetUrls.Add(EndCardAsset.Portrait.Url);
            if (Video.Landscape != null)
                assetUrls.Add(Video.Landscape.Url);
            if (Video.Portrait != null)
                assetUrls.Add(Video.Portrait.Url);

            return assetUrls;
        }

        public List<string> GetAllAssetUrlsForOrientation(ScreenOrientation orientation)
        {
            List<string> assetUrls = new List<string>();
            // Only LandscapeLeft and Portrait are matched. Any other orientation, such as
            // LandscapeRight or PortraitUpsideDown, falls through to the empty list.
            if (orientation == ScreenOrientation.LandscapeLeft)
                return GetAllLandScapeAssetUrls();
            if (orientation == ScreenOrientation.Portrait)
                return GetAllPortraitAssetUrls();
            return assetUrls;
        }

        /// <summary>
        /// Returns the end-card URL first, then the video URL, each only if that creative exists.
        /// </summary>
        public List<string> GetAllPortraitAssetUrls()
        {
            List<string> assetUrls = new List<string>();
            if (EndCardAsset.Portrait != null)
                assetUrls.Add(EndCardAsset.Portrait.Url);
            if (Video.Portrait != null)
                assetUrls.Add(Video.Portrait.Url);
            return assetUrls;
        }

        /// <summary>
        /// Same as the portrait variant but for landscape creatives.
        /// </summary>
        public List<string> GetAllLandScapeAssetUrls()
        {
            List<string> assetUrls = new List<string>();
            if (EndCardAsset.Landscape != null)
                assetUrls.Add(EndCardAsset.Landscape.Url);
            if (Video.Landscape != null)
                assetUrls.Add(Video.Landscape.Url);
            return assetUrls;
        }

        public class VideoAssetData : AssetData
        {
            public VideoAssetData()
            {
            }

            [JsonSerializable("portrait")]
            public VideoCreative Portrait { get; set; }

            [JsonSerializable("landscape")]
            public VideoCreative Landscape { get; set; }

            /// <summary>
            /// Adds a duration to the common creative fields.
            /// </summary>
            public class VideoCreative : Creative
            {
                public VideoCreative()
                {
                }

                [JsonSerializable("duration")]
                public int Duration { get; set; }
            }
        }

        public class EndCardAssetData : AssetData
        {
            public EndCardAssetData()
            {
            }

            [JsonSerializable("portrait")]
            public EndCardCreative Portrait { get; set; }

            [JsonSerializable("landscape")]
            public EndCardCreative Landscape { get; set; }

            public class EndCardCreative : Creative
            {
                public EndCardCreative()
                {
                }
            }
        }

        /// <summary>
        /// Empty base class that only groups the two asset kinds.
        /// </summary>
        public abstract class AssetData
        {
            protected AssetData()
            {
            }
        }

        public abstract class Creative
        {
            protected Creative()
            {
            }

            [JsonSerializable("url")]
            public string Url { get; set; }

            [JsonSerializable("name")]
            public string Name { get; set; }

            [JsonSerializable("size")]
            public int Size { get; set; }

            /// <summary>
            /// VideoEventBase formats this resolution as "WIDTHxHEIGHT".
            /// </summary>
            [JsonSerializable("resolution")]
            public Resolution AssetResolution { get; set; }

            public class Resolution
            {
                public Resolution(){}

                [JsonSerializable("width")]
                public int Width { get; set; }

                [JsonSerializable("height")]
                public int Height { get; set; }
            }
        }
    }
}
