using System;
using System.IO;
using System.Linq;
using UnityEngine;
using VelviNia.Analytics;
using VelviNia.CrossPromotion.RewardedVideo;
using VelviNia.CrossPromotion.RewardedVideo.Caching;
using VelviNia.CrossPromotion.RewardedVideo.Models;
using VelviNia.CrossPromotion.Utility;
using VelviNia.Timing;

namespace Game.Tests
{
    /// <summary>
    /// Ads whose creatives are files on this machine, under a folder named "https" since the cacher
    /// takes only URLs that contain it, and the cacher made as the boot makes it.
    /// </summary>
    public abstract class AdFixtures : EngineTest
    {
        protected readonly AnalyticsService analytics = new AnalyticsService();
        protected readonly CrossPromotionAdsConfig config = new CrossPromotionAdsConfig { NumberOfAdsToCache = 5, AdsCacheLimit = 10, NumberOfAdsPerSession = 5, AdsListProgressResetInterval = 3600 };
        protected readonly CrossPromotionCacher cacher;
        protected readonly VideoCacher videoCacher;
        protected readonly TimingManager timing = new TimingManager();
        protected readonly TextureCacher textureCacher;

        protected AdFixtures()
        {
            videoCacher = new VideoCacher(analytics, CrossPromotionCacher.CachePath);
            textureCacher = new TextureCacher(analytics, CrossPromotionCacher.CachePath);
            cacher = new CrossPromotionCacher(() => config, videoCacher, textureCacher, new CrossPromotionAnalytics(analytics));
        }

        /// <summary>
        /// Saves the ad list in the player prefs, as the download would.
        /// </summary>
        protected void SaveAdList(int previousVideoIndex, params CrossPromotionAd[] ads)
        {
            var data = new AdRequestData { Hash = "list1", Config = config };
            data.CrossPromotions.AddRange(ads);
            new LocalPersistableState { PreviousVideoIndex = previousVideoIndex, AdRequestData = data }.Save();
        }

        protected LocalPersistableStateHandler NewHandler()
        {
            return new LocalPersistableStateHandler(timing, new CrossPromotionAnalytics(analytics));
        }

        protected ICrossPromotionCacher Cacher
        {
            get { return cacher; }
        }

        protected string SourceUrl(string fileName, string folder = "https")
        {
            string path = Path.Combine(dataPath, "source", folder, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[] { 1, 2, 3, (byte)fileName.Length });
            return new Uri(path).AbsoluteUri;
        }

        protected CrossPromotionAd Ad(string id, bool skipIfInstalled = false)
        {
            return new CrossPromotionAd
            {
                Id = id, Name = "Ad " + id, SchemeUrlGoogle = "com.example." + id, SkipIfInstalled = skipIfInstalled,
                Video = new CrossPromotionAd.VideoAssetData
                {
                    Portrait = new CrossPromotionAd.VideoAssetData.VideoCreative { Url = SourceUrl(id + "-vp.mp4"), Name = id + "-vp", Duration = 2 },
                    Landscape = new CrossPromotionAd.VideoAssetData.VideoCreative { Url = SourceUrl(id + "-vl.mp4"), Name = id + "-vl", Duration = 3 }
                },
                EndCardAsset = new CrossPromotionAd.EndCardAssetData
                {
                    Portrait = new CrossPromotionAd.EndCardAssetData.EndCardCreative { Url = SourceUrl(id + "-ep.png"), Name = id + "-ep" },
                    Landscape = new CrossPromotionAd.EndCardAssetData.EndCardCreative { Url = SourceUrl(id + "-el.png"), Name = id + "-el" }
                }
            };
        }

        /// <summary>
        /// Sets which promoted games the device answers as installed.
        /// </summary>
        protected static void SetInstalledGames(params string[] packageNames)
        {
            Application.platform = RuntimePlatform.Android;
            PromotedGameUtility.IsGameInstalled(new CrossPromotionAd());
            AndroidJavaObject.Find("dk.synetro.activity.ActivityPlugin").Answers["isPackageInstalled"] =
                args => packageNames.Contains((string)args[0]);
        }

        protected void CacheAndWait(System.Collections.Generic.List<CrossPromotionAd> ads, int nextVideoIndex)
        {
            cacher.CacheCrossPromotions(ads, nextVideoIndex);
            RunFramesUntil(() => !cacher.IsCaching);
        }

        protected string[] CachedEventAdIds()
        {
            return analytics.Events.Where(e => e.Key == "crossPromotionAssetCached").Select(e => (string)e.Value["AdId"]).ToArray();
        }
    }
}
