/*
 * Caches promotional videos: only URLs ending in .mp4 are accepted, and each is stored under the
 * MD5 of its URL with an .mp4 extension.
 */
using VelviNia.Analytics.Interfaces;

namespace VelviNia.CrossPromotion.RewardedVideo.Caching
{
    public class VideoCacher : global::CrossPromotion.RewardedVideo.Caching.AssetCacher
    {
        public VideoCacher(IAnalytics analytics, string cachePath) : base(analytics, cachePath)
        {
        }

        protected override string GetCacheFileExtension()
        {
            return ".mp4";
        }

        public override bool UrlContainsAssetType(string url)
        {
            return url.EndsWith(".mp4");
        }
    }
}
