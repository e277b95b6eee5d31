/*
 * Drives the cross-promotion cacher through the fixture helpers and checks the outcome both
 * through the cacher's query methods and directly on the cache directory. Each test caches a small
 * ad list, runs frames until the background downloads finish, then asserts which ads, orientations
 * and files are present. The cases cover the caching window, the cache limit, installed-game
 * removal, rejected URLs and deletion. The last test checks the promoted-game helper against the
 * fake platform. Screen orientation, config limits and the recorded analytics persist between
 * steps of a test, so the order of assignments and calls matters.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fibers;
using UnityEngine;
using VelviNia.CrossPromotion.Configuration;
using VelviNia.CrossPromotion.RewardedVideo.Caching;
using VelviNia.CrossPromotion.RewardedVideo.Models;
using VelviNia.CrossPromotion.Utility;
using Xunit;

namespace Game.Tests
{
    public class CachingTests : AdFixtures
    {
        [Fact]
        public void CachesNextAdsForTheOrientationWrappingAndKeepsWithinTheLimit()
        {
            var ads = new List<CrossPromotionAd> { Ad("a"), Ad("b"), Ad("c") };
            config.NumberOfAdsToCache = 1;
            config.AdsCacheLimit = 1;
            // With NumberOfAdsToCache and AdsCacheLimit both at 1, passing 2 raises cache events
            // for c and then a. That shows the window starts at c and wraps past the end of the
            // list back to the first ad.
            CacheAndWait(ads, 2);

            Assert.Equal(new[] { "c", "c", "a", "a" }, CachedEventAdIds());
            Assert.True(Cacher.IsCrossPromotionCachedForOrientation(ads[2], ScreenOrientation.Portrait));
            Assert.False(Cacher.IsCrossPromotionCachedForOrientation(ads[2], ScreenOrientation.LandscapeLeft));
            // Although a was fetched, the limit of one ad leaves only c's portrait assets in the
            // cache.
            Assert.False(Cacher.IsCrossPromotionCachedForOrientation(ads[0], ScreenOrientation.Portrait));
            Assert.False(videoCacher.IsAssetCached(ads[1].Video.Portrait.Url));
            // Two files means one ad's video and end card. Nothing of a or b remains on disk.
            Assert.Equal(2, Directory.GetFiles(CrossPromotionCacher.CachePath).Length);

            Screen.orientation = ScreenOrientation.LandscapeLeft;
            config.AdsCacheLimit = 3;
            CacheAndWait(ads, 2);
            // The pass ran in LandscapeLeft, yet c counts as cached for LandscapeRight. Both
            // landscape orientations are served by the same landscape assets.
            Assert.True(Cacher.IsCrossPromotionCachedForOrientation(ads[2], ScreenOrientation.LandscapeRight));
            Assert.True(Cacher.IsCrossPromotionCachedForOrientation(ads[0], ScreenOrientation.LandscapeLeft));
            // The raised limit keeps a as well as c, but b still lies outside the window that
            // starts at index 2.
            Assert.False(Cacher.IsCrossPromotionCachedForOrientation(ads[1], ScreenOrientation.LandscapeLeft));

            Screen.orientation = ScreenOrientation.LandscapeRight;
            // Starting from 1 brings b into the window for the first time.
            CacheAndWait(ads, 1);
            Assert.True(Cacher.IsCrossPromotionCached(ads[1]));
        }

        [Fact]
        public void InstalledGameThatAsksToBeSkippedLosesItsCache()
        {
            var ads = new List<CrossPromotionAd> { Ad("a", skipIfInstalled: true), Ad("b") };
            SetInstalledGames();
            CacheAndWait(ads, 0);
            // With no games installed, the skip flag has no effect and a caches normally.
            Assert.True(Cacher.IsCrossPromotionCached(ads[0]));

            SetInstalledGames("com.example.a");
            analytics.Events.Clear();
            // Once a's package is reported installed, the next pass removes a's existing cache,
            // including its video file, while b is kept.
            CacheAndWait(ads, 0);
            Assert.False(Cacher.IsCrossPromotionCached(ads[0]));
            Assert.False(videoCacher.IsAssetCached(ads[0].Video.Portrait.Url));
            Assert.True(Cacher.IsCrossPromotionCached(ads[1]));
        }

        [Fact]
        public void RejectedOrFailedDownloadsWriteNothing()
        {
            var results = new List<bool>();
            // The three URLs are an image passed to the video cacher, a non-https URL, and a
            // well-formed URL whose source file does not exist.
            var urls = new[] { SourceUrl("a.png"), SourceUrl("a.mp4", "plain"), SourceUrl("gone.mp4").Replace("gone", "missing") };
            new Fiber().Start(EnsureAll(urls, results));
            RunFramesUntil(() => results.Count == 3);

            Assert.Equal(new[] { false, false, false }, results);
            // Only the two rejected URLs raise error events. The missing file still reports false
            // but raises neither event.
            Assert.Equal(new[] { "InvalidCachingUrlWrongAsset", "InvalidCachingUrlNoHttps" },
                analytics.Events.Select(e => (string)e.Value["ErrorName"]));
            // A failed download leaves no partial file in the cache directory.
            Assert.Empty(Directory.GetFiles(CrossPromotionCacher.CachePath));
        }

        /// <summary>
        /// Each EnsureAssetIsCached enumerator is yielded in turn, so the downloads run one after
        /// another and results gets one entry per URL in the same order.
        /// </summary>
        private IEnumerator EnsureAll(string[] urls, List<bool> results)
        {
            foreach (var url in urls)
                yield return ((IAssetCacher)videoCacher).EnsureAssetIsCached(url, results.Add);
        }

        [Fact]
        public void CacheQueriesAnswerFromTheFilesOnDisk()
        {
            Assert.Equal(0, Cacher.GetTotalCacheSize());
            var ads = new List<CrossPromotionAd> { Ad("a"), Ad("b") };
            CacheAndWait(ads, 0);
            var video = ads[0].Video.Portrait.Url;
            var endCard = ads[0].EndCardAsset.Portrait.Url;

            // Each fixture asset file is 4 bytes. Two ads with a portrait video and end card each
            // give the 16 bytes checked below.
            Assert.Equal(4, Cacher.GetCacheSizeForAsset(video));
            // Only portrait assets were cached, so the landscape query returns -1 and the
            // landscape end card below returns null.
            Assert.Equal(-1, Cacher.GetCacheSizeForAsset(ads[0].Video.Landscape.Url));
            Assert.Equal(16, Cacher.GetTotalCacheSize());
            // The cached video is a byte-for-byte copy of the source file.
            Assert.Equal(File.ReadAllBytes(new System.Uri(video).LocalPath), File.ReadAllBytes(Cacher.GetVideoLocalPath(video)));
            Assert.Equal(new byte[] { 1, 2, 3, 8 }, Cacher.GetEndCard(endCard).bytes);
            Assert.Null(Cacher.GetEndCard(ads[0].EndCardAsset.Landscape.Url));
            Assert.True(Cacher.IsCrossPromotionCachedForOrientation(ads[1], ScreenOrientation.PortraitUpsideDown));
            // PortraitUpsideDown is treated as portrait, while AutoRotation matches no cached
            // orientation.
            Assert.False(Cacher.IsCrossPromotionCachedForOrientation(ads[1], ScreenOrientation.AutoRotation));

            // Only assets belonging to the listed ads survive, so a's two files go and the total
            // drops from 16 to 8.
            Cacher.DeleteCacheForOldAssets(new List<CrossPromotionAd> { ads[1] });
            Assert.Null(Cacher.GetVideoLocalPath(video));
            Assert.True(Cacher.IsCrossPromotionCached(ads[1]));
            Assert.Equal(8, Cacher.GetTotalCacheSize());
            Directory.CreateDirectory(Path.Combine(CrossPromotionCacher.CachePath, "sub"));
            File.WriteAllBytes(Path.Combine(CrossPromotionCacher.CachePath, "sub", "a.mp4"), new byte[3]);
            // The total counts files in subdirectories too: 8 plus the 3-byte file gives 11.
            Assert.Equal(11, Cacher.GetTotalCacheSize());
        }

        [Fact]
        public void PromotedGameUtilityReachesTheDeviceAndTheStore()
        {
            var ad = Ad("a");
            SetInstalledGames("com.example.a");
            Assert.True(PromotedGameUtility.IsGameInstalled(ad));
            PromotedGameUtility.LaunchGame(ad);
            // The fake Java object records its calls by method name. launchOtherApp must have
            // received the promoted package name.
            var plugin = AndroidJavaObject.Find("dk.synetro.activity.ActivityPlugin");
            Assert.Equal(new[] { "com.example.a" }, plugin.Calls.Last(c => c.Key == "launchOtherApp").Value);

            Application.identifier = "com.example.puzzle.game";
            // The context is the identifier after its first two dot-separated segments.
            Assert.Equal("puzzle.game", PromotedGameUtility.GetCampaignContext());
            // A value with no dots is returned as it is.
            Assert.Equal("mygame", PromotedGameUtility.FormatCampaignContext("mygame"));
            PromotedGameUtility.SendToStore(new CrossPromotionEntryConfig { Tracker = "abc12", TrackerCreativeName = "hub icon" },
                AdGroupContext.SynetroHub, "puzzle.game");
            // The tracker becomes the path. Campaign context, ad group name and creative name
            // become query parameters, with the space encoded as %20.
            Assert.Equal("https://app.adjust.com/abc12?campaign=puzzle.game&adgroup=SynetroHub&creative=hub%20icon",
                Application.OpenedUrls.Last());

            Application.platform = RuntimePlatform.LinuxPlayer;
            // On a Linux player the game reports as not installed even though its package is in
            // the installed list.
            Assert.False(PromotedGameUtility.IsGameInstalled(ad));
        }
    }
}
