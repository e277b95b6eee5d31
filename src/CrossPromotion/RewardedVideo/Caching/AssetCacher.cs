/*
 * Downloads assets from URLs into a local folder and answers whether and where they are cached.
 * Each URL maps to a file named by the MD5 of the whole URL plus a subclass extension, and the
 * presence of that file is the only test of being cached. EnsureAssetIsCached returns at once when
 * the file exists; otherwise it runs DownloadAndCacheAsset, which checks the URL, fetches it with
 * WWW and writes the bytes. Subclasses choose the extension and which URLs they accept, and both
 * coroutines report their result through a callback registered as an exit action.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using JetBrains.Annotations;
using VelviNia.Analytics.Interfaces;
using VelviNia.CrossPromotion.RewardedVideo.Caching;
using VelviNia.RuntimeTools;
using UnityEngine;

namespace CrossPromotion.RewardedVideo.Caching
{
    /// <summary>
    /// An abstract class which supplies helpers while caching a URL.
    /// </summary>
    public abstract class AssetCacher : IAssetCacher
    {
        /// <summary>
        /// Receives ClientErrorEvent reports for rejected URLs and for deletes of missing files.
        /// </summary>
        private readonly IAnalytics analytics;
        private readonly string cachePath;

        protected abstract string GetCacheFileExtension();
        public abstract bool UrlContainsAssetType(string url);

        protected AssetCacher(IAnalytics analytics, string cachePath)
        {
            this.analytics = analytics;
            this.cachePath = cachePath;
        }

        /// <summary>
        /// Returns null rather than a path when the file is missing, so callers can treat null as
        /// not cached.
        /// </summary>
        string IAssetCacher.GetAssetCachePath(string url)
        {
            return !IsAssetCached(url) ? null : GetCachePathForUrl(url);
        }

        IEnumerator IAssetCacher.EnsureAssetIsCached(string url, [NotNull] Action<bool> didCacheCallback)
        {
            bool didCache = false;
            // The lambda reads didCache by closure when it runs, so it reports the value set later
            // in the method; an asset that was already on disk leaves it false.
            yield return new Fibers.Fiber.OnExit(() => { didCacheCallback(didCache); });

            if (IsAssetCached(url))
            {
                yield break;
            }

            // Copies the inner coroutine's result into the local that the exit callback reads.
            yield return DownloadAndCacheAsset(url, cached => { didCache = cached; });
        }

        /// <summary>
        /// Checks the existence of the cached file for the url
        /// </summary>
        /// <param name="url">A url that was cached</param>
        public bool IsAssetCached(string url)
        {
            return File.Exists(GetCachePathForUrl(url));
        }

        /// <summary>
        /// Deletes cache
        /// </summary>
        /// <param name="path">The path to the file that should be deleted</param>
        public void DeleteCacheAtPath(string path)
        {
            // A missing file does not throw; it is only logged with the current stack trace and
            // the path.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            else
            {
                var stackTrace = new StackTrace();
                analytics.LogEvent(new ClientErrorEvent("CrossPromotionFailedToDeleteCache", stackTrace.ToString(),
                    null, path));
            }
        }

        /// <summary>
        /// URLs that differ only in query string hash to different files. The cache folder is also
        /// created here when missing, so even IsAssetCached and GetAssetCachePath can create it.
        /// </summary>
        public string GetCachePathForUrl(string url)
        {
            string fileName = Md5Utilities.CreateMd5(url);
            string finalPath = Path.Combine(cachePath, fileName + GetCacheFileExtension());
            if (!Directory.Exists(cachePath))
            {
                Directory.CreateDirectory(cachePath);
            }
            return finalPath;
        }
        
        private IEnumerator DownloadAndCacheAsset(string url, Action<bool> didCacheCallback)
        {
            bool didCache = false;
            yield return new Fibers.Fiber.OnExit(() => { didCacheCallback(didCache); });

            // Rejected URLs end the coroutine with didCache false before any download starts.
            if (!VerifyUrl(url))
            {
                yield break;
            }

            var www = new WWW(url);
            yield return www;
            if (www.error != null)
            {
                yield break;
            }

            try
            {
                // Writes the whole body in one call; a partial file left by a failure part way is
                // deleted below, so IsAssetCached does not count it as cached.
                File.WriteAllBytes(GetCachePathForUrl(url), www.bytes);
                didCache = true;
            }
            catch
            {
                // The cleanup delete has its own catch, so a second failure is swallowed and
                // didCache stays false.
                try
                {
                    File.Delete(GetCachePathForUrl(url));
                }
                catch
                {
                    // ignored
                }
            }
        }

        private bool VerifyUrl(string url)
        {
            // The type check runs first, so a URL failing both checks logs only the wrong-asset
            // event.
            if (!UrlContainsAssetType(url))
            {
                var stackTrace = new StackTrace();
                analytics.LogEvent(new ClientErrorEvent("InvalidCachingUrlWrongAsset", stackTrace.ToString(),
                    null, "url: " + url));
                return false;
            }
            if (!url.Contains("https"))
            {
                var stackTrace = new StackTrace();
                analytics.LogEvent(new ClientErrorEvent("InvalidCachingUrlNoHttps", stackTrace.ToString(),
                    null, "url: " + url));
                return false;
            }
            return true;
        }
    }
}
