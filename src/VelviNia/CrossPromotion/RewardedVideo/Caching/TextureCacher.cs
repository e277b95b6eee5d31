/*
 * Caches end-card images whose URLs end in .jpeg, .jpg or .png, stores them with a .cache
 * extension, and loads a cached file into a new Texture2D.
 */
using System.IO;
using VelviNia.Analytics.Interfaces;
using UnityEngine;

namespace VelviNia.CrossPromotion.RewardedVideo.Caching
{
    public class TextureCacher : global::CrossPromotion.RewardedVideo.Caching.AssetCacher
    {
        public TextureCacher(IAnalytics analytics, string cachePath) : base(analytics, cachePath)
        {
        }

        protected override string GetCacheFileExtension()
        {
            return ".cache";
        }

        public override bool UrlContainsAssetType(string url)
        {
            // EndsWith is case-sensitive, so a URL ending in .PNG is not accepted.
            return url.EndsWith(".jpeg")
                   || url.EndsWith(".jpg")
                   || url.EndsWith(".png")
                ;
        }

        public Texture2D GetCachedAsset(string url)
        {
            if (!IsAssetCached(url))
            {
                return null;
            }

            byte[] bytes = File.ReadAllBytes(GetCachePathForUrl(url));
            // LoadImage resizes the 1x1 texture to the image's size; every call creates a separate
            // texture.
            var texture = new Texture2D(1, 1);
            texture.LoadImage(bytes);
            return texture;
        }

    }
}
