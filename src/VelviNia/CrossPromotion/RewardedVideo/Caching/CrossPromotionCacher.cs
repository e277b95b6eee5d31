/*
 * Keeps the local cache of cross-promotion videos and end-card images in step with a list of ads,
 * running on a single Fiber so only one caching run is active at a time. A run walks the list from
 * the next ad to be shown, wrapping around, and caches the assets for the current screen
 * orientation for up to NumberOfAdsToCache plus one ads that are not skipped as installed. It then
 * keeps the cached ads in that window plus other cached ads up to AdsCacheLimit, deletes the cache
 * of the rest, and removes any cache held by skipped games. File work goes through the two
 * IAssetCacher instances, and the public queries read file presence through them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using VelviNia.CrossPromotion.RewardedVideo.Interfaces;
using UnityEngine;
using VelviNia.CrossPromotion.RewardedVideo.Models;
using VelviNia.CrossPromotion.Utility;
using Fibers;

namespace VelviNia.CrossPromotion.RewardedVideo.Caching
{
    public class CrossPromotionCacher : ICrossPromotionCacher
    {
        /// <summary>
        /// Part of the folder name, so another value points the cache at a separate folder.
        /// </summary>
        private const int VERSION = 1;
        
        /// <summary>
        /// Resolves to persistentDataPath/CrossPromotionCache/V1 and is rebuilt on each read.
        /// </summary>
        public static string CachePath
        {
            get
            {
                string cacheRootPath = Path.Combine(Application.persistentDataPath, "CrossPromotionCache");
                return Path.Combine(cacheRootPath, "V" + VERSION);
            }
        }
        
        public bool IsCaching
        {
            get { return !cachingFiber.IsTerminated; }
        }

        private readonly Func<CrossPromotionAdsConfig> configRetriever;
        public readonly IAssetCacher videoCacher;
        public readonly IAssetCacher textureCacher;

        private readonly ICrossPromotionAnalytics analytics;
        /// <summary>
        /// The single fiber for caching runs; its terminated state gates new runs and drives
        /// IsCaching.
        /// </summary>
        private readonly Fiber cachingFiber = new Fiber();

        public CrossPromotionCacher(
            Func<CrossPromotionAdsConfig> configRetriever,
            IAssetCacher videoCacher,
            IAssetCacher textureCacher,
            ICrossPromotionAnalytics analytics)
        {
            this.configRetriever = configRetriever;
            this.videoCacher = videoCacher;
            this.textureCacher = textureCacher;
            this.analytics = analytics;
        }

        /// <summary>
        /// Calls made while a run is active are dropped together with their list and index; nothing
        /// queues them.
        /// </summary>
        public void CacheCrossPromotions(List<CrossPromotionAd> crossPromotions, int nextVideoIndex)
        {
            if (cachingFiber.IsTerminated)
            {
                cachingFiber.Start(CacheCrossPromotionsInternal(crossPromotions, nextVideoIndex));
            }
        }

        private IEnumerator CacheCrossPromotionsInternal(List<CrossPromotionAd> crossPromotions, int nextVideoIndex)
        {
            // Guards the modulo in GetLoopedIndexWithinRange, which would divide by zero on an
            // empty list.
            if (crossPromotions.Count < 1)
            {
                yield break;
            }
        
            // Config is read at the start of each run, so a change takes effect on the next run.
            int cacheAmount = configRetriever().NumberOfAdsToCache;

            yield return CacheUpcomingCrossPromotions(crossPromotions, cacheAmount, nextVideoIndex);
            EnsureSkippedGamesHaveNoCache(crossPromotions);
        }

        private IEnumerator CacheUpcomingCrossPromotions(List<CrossPromotionAd> crossPromotions, int cacheAmount, int nextVideoIndex)
        {
            // The next ad itself counts as one of the NumberOfAdsToCache plus one. Example:
            // NumberOfAdsToCache 2, five ads, nextVideoIndex 3: ad 3 is cached, ad 4 is skipped as
            // installed, then ads 0 and 1 are cached and the loop stops at three; it also stops
            // once all five ads have been visited.
            int totalAmountToCache = cacheAmount + 1;
            int adsVisited = 0;
            int adsCached = 0;
            while (adsVisited < crossPromotions.Count && adsCached < totalAmountToCache)
            {
                int nextIndexInRange = GetLoopedIndexWithinRange(crossPromotions, nextVideoIndex + adsVisited);
                var ad = crossPromotions[nextIndexInRange];
                adsVisited++;
                if (ShouldSkipAd(ad))
                {
                    continue;
                }
                yield return CacheAssetsForCrossPromotion(ad);
                // Counts the ad even when a download failed, since the result of
                // CacheAssetsForCrossPromotion is not checked here.
                adsCached++;
            }

            // delete the rest.
            DeleteOverflowCache(crossPromotions, nextVideoIndex, totalAmountToCache);
        }

        /// <summary>
        /// Builds a keep list in two passes, then deletes the cache of every fully cached ad left
        /// out of it.
        /// </summary>
        private void DeleteOverflowCache(List<CrossPromotionAd> crossPromotions, int nextVideoIndex,
            int totalAmountToCache)
        {
            // reassess assets to keep.
            var toKeep = new List<CrossPromotionAd>();
            KeepNewlyCachedAds(crossPromotions, nextVideoIndex, totalAmountToCache, toKeep);
            KeepHighestBidAds(crossPromotions, toKeep);
            DeleteCacheForAdsNotInKeepList(crossPromotions, toKeep);
        }
        /// <summary>
        /// Uses the same start and count as the caching loop but does not wrap: with five ads,
        /// nextVideoIndex 3 and a total of 3, only indices 3 and 4 are looked at. This pass does
        /// not check AdsCacheLimit, so it can keep more ads than that limit.
        /// </summary>
        private void KeepNewlyCachedAds(List<CrossPromotionAd> crossPromotions, int nextVideoIndex,
            int totalAmountToCache, List<CrossPromotionAd> toKeep)
        {
            for (int i = nextVideoIndex; i < nextVideoIndex + totalAmountToCache; i++)
            {
                if (i >= crossPromotions.Count)
                {
                    break;
                }
                var ad = crossPromotions[i];
                ScreenOrientation orientation = GetScreenOrientation();
                var adIsCached = IsCrossPromotionCached(ad, orientation);
                if (adIsCached)
                {
                    toKeep.Add(ad);
                }
            }
        }

        /// <summary>
        /// Adds other cached ads in list order until the keep list holds AdsCacheLimit entries; if
        /// the first pass already reached the limit, nothing is added.
        /// </summary>
        private void KeepHighestBidAds(List<CrossPromotionAd> crossPromotions, List<CrossPromotionAd> toKeep)
        {
            int adsCacheLimit = configRetriever().AdsCacheLimit;
            // Don't want to keep more than these
            foreach (var ad in crossPromotions)
            {
                if (toKeep.Count >= adsCacheLimit)
                {
                    break;
                }
                bool alreadyKeep = toKeep.Contains(ad);
                ScreenOrientation orientation = GetScreenOrientation();
                bool adIsCached = IsCrossPromotionCached(ad, orientation);
                if (!alreadyKeep && adIsCached)
                {
                    toKeep.Add(ad);
                }
            }
        }

        /// <summary>
        /// Only ads that count as cached for the current orientation are deleted; an ad with some
        /// assets missing is left as it is.
        /// </summary>
        private void DeleteCacheForAdsNotInKeepList(List<CrossPromotionAd> crossPromotions, List<CrossPromotionAd> toKeep)
        {
            foreach (var ad in crossPromotions)
            {
                bool alreadyKeep = toKeep.Contains(ad);
                ScreenOrientation orientation = GetScreenOrientation();
                var adIsCached = IsCrossPromotionCached(ad, orientation);
                if (!alreadyKeep && adIsCached)
                {
                    // Deletes every asset of the ad across both orientations, not only the current
                    // one.
                    DeleteCacheForCrossPromotion(ad);
                }
            }
        }

        /// <summary>
        /// An installed game is skipped only when its ad sets SkipIfInstalled.
        /// </summary>
        private bool ShouldSkipAd(CrossPromotionAd ad)
        {
            return PromotedGameUtility.IsGameInstalled(ad) && ad.SkipIfInstalled;
        }

        private void EnsureSkippedGamesHaveNoCache(List<CrossPromotionAd> ads)
        {
            foreach (var ad in ads)
            {
                if (ShouldSkipAd(ad))
                {
                    EnsureSkippedGameHasNoCache(ad);
                }
            }
        }

        private void EnsureSkippedGameHasNoCache(CrossPromotionAd ad)
        {
            // Skips the delete pass, and the logging of missing files inside it, when no asset of
            // the game is cached.
            if (!CrossPromotionHasAnyCache(ad))
            {
                return;
            }

            DeleteCacheForCrossPromotion(ad);
        }

        private void DeleteCacheForCrossPromotion(CrossPromotionAd ad)
        {
            var assetUrls = ad.GetAllAssetUrls();
            foreach (var url in assetUrls)
            {
                string filePath = GetCachedFilePathForUrl(url);
                DeleteCache(filePath);
            }
        }

        /// <summary>
        /// Looks only at the orientation's URLs that one of the cachers accepts; other URLs are
        /// ignored, so an ad with no such URLs counts as cached.
        /// </summary>
        private bool IsCrossPromotionCached(CrossPromotionAd ad, ScreenOrientation orientation)
        {
            var assetUrls = ad.GetAllAssetUrlsForOrientation(orientation);
            foreach (var url in assetUrls)
            {
                if (videoCacher.UrlContainsAssetType(url) && !videoCacher.IsAssetCached(url))
                {
                    return false;
                }
                if (textureCacher.UrlContainsAssetType(url) && !textureCacher.IsAssetCached(url))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when this game has at least one video/texture that is cached; otherwise false
        /// </summary>
        private bool CrossPromotionHasAnyCache(CrossPromotionAd ad)
        {
            var assetUrls = ad.GetAllAssetUrls();
            foreach (var url in assetUrls)
            {
                if (videoCacher.UrlContainsAssetType(url) && videoCacher.IsAssetCached(url))
                {
                    return true;
                }

                if (textureCacher.UrlContainsAssetType(url) && textureCacher.IsAssetCached(url))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fetches the video first, then the end card, each only when that creative exists; the
        /// startTime taken before each yield gives the time from start to that asset's callback.
        /// </summary>
        public IEnumerator CacheAssetsForCrossPromotion(CrossPromotionAd crossPromotionAd)
        {
            // LandscapeLeft and LandscapeRight fetch the landscape assets; any other orientation
            // fetches the portrait assets.
            bool isLandscape = IsLandscape();
            if (isLandscape)
            {
                if (crossPromotionAd.Video.Landscape != null)
                {
                    float startTime = Time.realtimeSinceStartup;
                    yield return videoCacher.EnsureAssetIsCached(crossPromotionAd.Video.Landscape.Url, didCache => EnsuredCached(crossPromotionAd, crossPromotionAd.Video.Landscape, didCache, GetCacheTime(startTime)));
                }

                if (crossPromotionAd.EndCardAsset.Landscape != null)
                {
                    float startTime = Time.realtimeSinceStartup;
                    yield return textureCacher.EnsureAssetIsCached(crossPromotionAd.EndCardAsset.Landscape.Url, didCache => EnsuredCached(crossPromotionAd, crossPromotionAd.EndCardAsset.Landscape, didCache, GetCacheTime(startTime)));
                }
            }
            else
            {
                if (crossPromotionAd.Video.Portrait != null)
                {
                    float startTime = Time.realtimeSinceStartup;
                    yield return videoCacher.EnsureAssetIsCached(crossPromotionAd.Video.Portrait.Url, didCache => EnsuredCached(crossPromotionAd, crossPromotionAd.Video.Portrait, didCache, GetCacheTime(startTime)));
                }

                if (crossPromotionAd.EndCardAsset.Portrait != null)
                {
                    float startTime = Time.realtimeSinceStartup;
                    yield return textureCacher.EnsureAssetIsCached(crossPromotionAd.EndCardAsset.Portrait.Url, didCache => EnsuredCached(crossPromotionAd, crossPromotionAd.EndCardAsset.Portrait, didCache, GetCacheTime(startTime)));
                }
            }
        }

        private float GetCacheTime(float startTime)
        {
            return Time.realtimeSinceStartup - startTime;
        }

        private static bool IsLandscape()
        {
            return Screen.orientation == ScreenOrientation.LandscapeLeft
                   || Screen.orientation == ScreenOrientation.LandscapeRight;
        }

        /// <summary>
        /// Collapses the screen to the two values passed to GetAllAssetUrlsForOrientation:
        /// LandscapeLeft for either landscape, Portrait for everything else.
        /// </summary>
        private ScreenOrientation GetScreenOrientation()
        {
            return IsLandscape()
                ? ScreenOrientation.LandscapeLeft
                : ScreenOrientation.Portrait;
        }

        /// <summary>
        /// Reports only when didCache is true; EnsureAssetIsCached leaves it false when the asset
        /// was already on disk, so only new downloads are reported.
        /// </summary>
        public void EnsuredCached(CrossPromotionAd crossPromotion, CrossPromotionAd.Creative creative, bool didCache, float cacheTime)
        {
            if (!didCache)
            {
                return;
            }

            analytics.ReportAssetCached(this, crossPromotion, creative, cacheTime);
        }

        /// <summary>
        /// This method ensures that the index returned does not run out of range and returns to 0.
        /// </summary>
        /// <param name="list">This could be any list.</param>
        /// <param name="index">The index that must be within range.</param>
        public static int GetLoopedIndexWithinRange(ICollection list, int index)
        {
            // Example: five ads and index 7 give 2. An empty list throws DivideByZeroException,
            // and a negative index gives a negative result.
            return index%list.Count;
        }

        string ICrossPromotionCacher.GetVideoLocalPath(string videoUrl)
        {
            // Null when the video is not cached.
            return videoCacher.GetAssetCachePath(videoUrl);
        }

        Texture2D ICrossPromotionCacher.GetEndCard(string endCardUrl)
        {
            // Casts to the concrete TextureCacher to reach GetCachedAsset, so any other
            // IAssetCacher here throws InvalidCastException; returns null when the image is not
            // cached.
            return ((TextureCacher)textureCacher).GetCachedAsset(endCardUrl);
        }

        bool ICrossPromotionCacher.IsCrossPromotionCached(CrossPromotionAd crossPromotion)
        {
            // Values other than the four orientations, such as auto-rotation, return false, though
            // the caching code fetches the portrait assets for them.
            return IsCrossPromotionCachedForOrientation(crossPromotion, Screen.orientation);
        }
        
        /// <summary>
        /// Returns if the cross promotion is cached for the given orientation
        /// </summary>
        /// <param name="crossPromotion"></param>
        /// <param name="orientation"></param>
        /// <returns>True, if the cross promotion is cached</returns>
        public bool IsCrossPromotionCachedForOrientation(CrossPromotionAd crossPromotion, 
            ScreenOrientation orientation)
        {
            // Both the video and the end card for the orientation must exist and be cached; a
            // missing creative counts as not cached, unlike the private check used by the caching
            // run.
            if (orientation == ScreenOrientation.LandscapeLeft || orientation == ScreenOrientation.LandscapeRight)
            {
                if (crossPromotion.Video.Landscape == null || !videoCacher.IsAssetCached(crossPromotion.Video.Landscape.Url))
                {
                    return false;
                }
                if (crossPromotion.EndCardAsset.Landscape == null || !textureCacher.IsAssetCached(crossPromotion.EndCardAsset.Landscape.Url))
                {
                    return false;
                }
            }
            else if (orientation == ScreenOrientation.Portrait || orientation == ScreenOrientation.PortraitUpsideDown)
            {
                if (crossPromotion.Video.Portrait == null || !videoCacher.IsAssetCached(crossPromotion.Video.Portrait.Url))
                {
                    return false;
                }
                if (crossPromotion.EndCardAsset.Portrait == null || !textureCacher.IsAssetCached(crossPromotion.EndCardAsset.Portrait.Url))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes every file under CachePath, subfolders included, that is not the cache file of
        /// an asset in the new list.
        /// </summary>
        void ICrossPromotionCacher.DeleteCacheForOldAssets(List<CrossPromotionAd> newUrlsList)
        {
            var filesToDelete = GetFilesToDeleteCacheFor(newUrlsList);
            foreach (var filePath in filesToDelete)
            {
                DeleteCache(filePath);
            }
        }

        public void DeleteCache(string path)
        {
            // Texture files are deleted through the video cacher too; DeleteCacheAtPath uses only
            // the path, and a missing file is logged through that cacher's analytics.
            videoCacher.DeleteCacheAtPath(path);
        }
        
        /// <summary>
        /// Returns a list of all files in the CachePath.
        /// This list is got by taking all the files in the current cache directory and 
        /// subtracting all the files from this new given list.
        /// </summary>
        /// <returns>A list of files to delete</returns>
        /// <param name="newUrlsList">A new urls list</param>
        public List<string> GetFilesToDeleteCacheFor(List<CrossPromotionAd> newUrlsList)
        {
            if (!Directory.Exists(CachePath))
            {
                return new List<string>();
            }

            // URLs of assets not yet cached map to null and match no file; each comparison is an
            // exact string match on full paths.
            var assetPaths = GetCachedFilePathForUrlForList(newUrlsList);
            var newPathsList = new List<string>(assetPaths.Values);
            var files = new List<string>(Directory.GetFiles(CachePath, "*", SearchOption.AllDirectories));

            // Iterate backwards in a given list to safely remove an item
            for (int i = files.Count - 1; i >= 0; i--)
            {
                var cachedFile = files[i];
                // remove the items that are in both list to get a list of files to delete.
                if (newPathsList.Contains(cachedFile))
                {
                    files.RemoveAt(i);
                }
            }
            return files;
        }

        private Dictionary<string, string> GetCachedFilePathForUrlForList(List<CrossPromotionAd> ads)
        {
            var urlForCachedFileLookup = new Dictionary<string, string>();

            foreach (var ad in ads)
            {
                var assets = ad.GetAllAssetUrls();
                foreach (var url in assets)
                {
                    // Ads may share a URL, which is resolved only once.
                    if (!urlForCachedFileLookup.ContainsKey(url))
                    {
                        string cachedFilePathForUrl = GetCachedFilePathForUrl(url);
                        urlForCachedFileLookup.Add(url, cachedFilePathForUrl);
                    }
                }
            }

            return urlForCachedFileLookup;
        }

        private string GetCachedFilePathForUrl(string assetUrl)
        {
            // Stays empty when neither cacher accepts the URL; an accepted but uncached URL gives
            // null from GetAssetCachePath.
            string cachedFilePathForUrl = string.Empty;
            if (videoCacher.UrlContainsAssetType(assetUrl))
            {
                cachedFilePathForUrl = videoCacher.GetAssetCachePath(assetUrl);
            }
            else if (textureCacher.UrlContainsAssetType(assetUrl))
            {
                cachedFilePathForUrl = textureCacher.GetAssetCachePath(assetUrl);
            }
            return cachedFilePathForUrl;
        }

        /// <summary>
        /// Returns the cache size for a single asset
        /// </summary>
        /// <returns>The cache size for asset.</returns>
        /// <param name="assetUrl"></param>
        int ICrossPromotionCacher.GetCacheSizeForAsset(string assetUrl)
        {
            string cachedFilePathForUrl = null;
            if (videoCacher.UrlContainsAssetType(assetUrl))
            {
                cachedFilePathForUrl = videoCacher.GetAssetCachePath(assetUrl);
            }
            else if (textureCacher.UrlContainsAssetType(assetUrl))
            {
                cachedFilePathForUrl = textureCacher.GetAssetCachePath(assetUrl);
            }
            // -1 covers both an unknown asset type and an asset that is not cached.
            if (string.IsNullOrEmpty(cachedFilePathForUrl))
            {
                return -1;
            }
            var info = new FileInfo(cachedFilePathForUrl);
            return (int) info.Length;
        }

        int ICrossPromotionCacher.GetTotalCacheSize()
        {
            int totalCacheSize = 0;
            // Counts the files in subfolders too, and nothing when the folder does not exist yet;
            // the int total can overflow with large caches.
            if (!Directory.Exists(CachePath))
            {
                return 0;
            }
            var files = Directory.GetFiles(CachePath, "*", SearchOption.AllDirectories);
            foreach (var file in files)
            {
                var info = new FileInfo(file);
                totalCacheSize += (int)info.Length;
            }
            return totalCacheSize;
        }
    }
}
