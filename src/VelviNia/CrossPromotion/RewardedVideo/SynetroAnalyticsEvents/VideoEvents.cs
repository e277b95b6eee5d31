/*
 * Defines the analytics events for cross-promotion videos. The Event attribute binds each class to
 * an event name, and each payload is a set of private RequiredParam or OptionalParam properties
 * filled in by the constructor. Shown, clicked and completed videos share VideoEventBase, which
 * also records the screen orientation and device model at the moment the event is created.
 * Skipped-video events share VideoSkippedEvent, which reads the id and name from the ad. Other
 * events report list resets, server data changes and caching.
 */
using JetBrains.Annotations;
using SynetroAnalytics;
using VelviNia.CrossPromotion.RewardedVideo.Models;
using VelviNia.CrossPromotion.Utility;
using UnityEngine;

namespace VelviNia.CrossPromotion.RewardedVideo.SynetroAnalyticsEvents
{
    [Event("crossPromotionVideoCompleted", true)]
    public class VideoCompletedEvent : VideoEventBase
    {
        public VideoCompletedEvent(string adId, string adName, string creativeName,
                                   CrossPromotionAd.Creative.Resolution videoResolution, int adIndex,
                                   int viewableAdIndex, float bid, bool gameAlreadyInstalled, string placement,
                                   float averageVideoFps) :
                                           base(adId, adName, creativeName, videoResolution, adIndex, viewableAdIndex,
                                                bid, gameAlreadyInstalled, placement)
        {
            // The float argument is stored in a double-typed parameter.
            AverageVideoFps = averageVideoFps;
        }

        /// <summary>
        /// Nothing in these classes reads the parameter properties, so they are marked as used for
        /// JetBrains code analysis.
        /// </summary>
        [UsedImplicitly]
        private RequiredParam<double> AverageVideoFps { get; set; }
    }

    [Event("crossPromotionVideoIndexReset", true)]
    public class CrossPromotionVideoIndexResetEvent : BasicEvent
    {
        public CrossPromotionVideoIndexResetEvent(string listHash)
        {
            ListHash = listHash;
        }

        [UsedImplicitly]
        private OptionalParam<string> ListHash { get; set; }
    }

    [Event("crossPromotionResetTimerRestarted", true)]
    public class CrossPromotionResetTimerRestartedEvent : BasicEvent
    {
        public CrossPromotionResetTimerRestartedEvent(string listHash, bool listLooped)
        {
            ListHash = listHash;
            ListLooped = listLooped;
        }

        /// <summary>
        /// ListLooped is required while the hash stays optional.
        /// </summary>
        [UsedImplicitly]
        private RequiredParam<bool> ListLooped { get; set; }

        [UsedImplicitly]
        private OptionalParam<string> ListHash { get; set; }
    }

    [Event("crossPromotionServerDataUpdated", true)]
    public class CrossPromotionServerDataUpdatedEvent : BasicEvent
    {
        public CrossPromotionServerDataUpdatedEvent(string oldHash, string newHash)
        {
            OldHash = oldHash;
            NewHash = newHash;
        }

        /// <summary>
        /// Only the old hash is optional; the new hash is required.
        /// </summary>
        [UsedImplicitly]
        private OptionalParam<string> OldHash { get; set; }

        [UsedImplicitly]
        private RequiredParam<string> NewHash { get; set; }
    }

    [Event("crossPromotionVideoClicked", true)]
    public class VideoClickedEvent : VideoEventBase
    {
        public VideoClickedEvent(string adId, string adName, string creativeName,
                                 CrossPromotionAd.Creative.Resolution videoResolution, int adIndex, int viewableAdIndex,
                                 float bid, bool gameAlreadyInstalled, string placement) :
                                         base(adId, adName, creativeName, videoResolution, adIndex, viewableAdIndex,
                                              bid, gameAlreadyInstalled, placement)
        {
        }
    }

    [Event("crossPromotionVideoImpression", true)]
    public class VideoImpressionEvent : VideoEventBase
    {
        public VideoImpressionEvent(string adId, string adName, string creativeName,
                                    CrossPromotionAd.Creative.Resolution videoResolution, int adIndex,
                                    int viewableAdIndex, float bid, bool gameAlreadyInstalled, string placement) :
                                            base(adId, adName, creativeName, videoResolution, adIndex,
                                                 viewableAdIndex, bid, gameAlreadyInstalled, placement)
        {
        }
    }

    /// <summary>
    /// Collects the fields shared by the impression, click and completion events.
    /// </summary>
    public abstract class VideoEventBase : BasicEvent
    {
        protected VideoEventBase(string adId, string adName, string creativeName,
                                 CrossPromotionAd.Creative.Resolution videoResolution, int adIndex, int viewableAdIndex,
                                 float bid, bool gameAlreadyInstalled, string placement)
        {
            AdId = adId;
            AdName = adName;
            CreativeName = creativeName;
            // videoResolution must be non-null. A width of 1280 and a height of 720 give
            // "1280x720".
            VideoResolution = string.Format("{0}x{1}", videoResolution.Width, videoResolution.Height);
            // Screen.orientation is read at construction time, so the value reflects the screen
            // when the event is built, for example "Portrait".
            VideoOrientation = Screen.orientation.ToString();
            // Device model comes from Unity's SystemInfo, not from the caller.
            DeviceModel = SystemInfo.deviceModel;
            AdIndex = adIndex;
            ViewableAdIndex = viewableAdIndex;
            Bid = bid;
            GameAlreadyInstalled = gameAlreadyInstalled;
            Placement = placement;
        }

        [UsedImplicitly]
        private RequiredParam<string> AdId { get; set; }

        [UsedImplicitly]
        private RequiredParam<string> AdName { get; set; }

        [UsedImplicitly]
        private RequiredParam<string> CreativeName { get; set; }

        [UsedImplicitly]
        private RequiredParam<string> VideoResolution { get; set; }

        [UsedImplicitly]
        private RequiredParam<string> VideoOrientation { get; set; }

        [UsedImplicitly]
        private RequiredParam<string> DeviceModel { get; set; }

        [UsedImplicitly]
        private RequiredParam<int> AdIndex { get; set; }

        [UsedImplicitly]
        private RequiredParam<int> ViewableAdIndex { get; set; }

        [UsedImplicitly]
        private RequiredParam<double> Bid { get; set; }

        [UsedImplicitly]
        private RequiredParam<bool> GameAlreadyInstalled { get; set; }

        [UsedImplicitly]
        private RequiredParam<string> Placement { get; set; }
    }

    /// <summary>
    /// This class and the next two add nothing beyond their own event name.
    /// </summary>
    [Event("crossPromotionVideoNotCached", true)]
    public class CrossPromotionVideoNotCachedEvent : VideoSkippedEvent
    {
        public CrossPromotionVideoNotCachedEvent(CrossPromotionAd crossPromotionAd, int adIndex) :
                base(crossPromotionAd, adIndex)
        {
        }
    }

    [Event("crossPromotionVideoNotCachedForCurrentOrientation", true)]
    public class CrossPromotionVideoNotCachedForCurrentOrientationEvent : VideoSkippedEvent
    {
        public CrossPromotionVideoNotCachedForCurrentOrientationEvent(CrossPromotionAd crossPromotionAd, int adIndex) :
                base(crossPromotionAd, adIndex)
        {
        }
    }

    [Event("crossPromotionNextVideoNotCached", true)]
    public class CrossPromotionNextVideoNotCachedEvent : VideoSkippedEvent
    {
        public CrossPromotionNextVideoNotCachedEvent(CrossPromotionAd crossPromotionAd, int adIndex) :
                base(crossPromotionAd, adIndex)
        {
        }
    }

    [Event("crossPromotionAssetCached", true)]
    public class AssetCachedEvent : BasicEvent
    {
        /// <summary>
        /// Takes the sizes of this asset and of the whole cache, plus the time spent caching it.
        /// </summary>
        public AssetCachedEvent(string creativeName, string adId, string adName, int assetCacheSize, int totalCacheSize,
                                float cachingTime)
        {
            CreativeName = creativeName;
            AdId = adId;
            AdName = adName;
            AssetCacheSize = assetCacheSize;
            TotalCacheSize = totalCacheSize;
            CachingTime = cachingTime;
        }

        private RequiredParam<string> CreativeName { get; set; }
        private RequiredParam<string> AdId { get; set; }
        private RequiredParam<string> AdName { get; set; }
        private RequiredParam<int> AssetCacheSize { get; set; }
        private RequiredParam<int> TotalCacheSize { get; set; }
        private RequiredParam<double> CachingTime { get; set; }
    }

    public abstract class VideoSkippedEvent : BasicEvent
    {
        /// <summary>
        /// crossPromotionAd must be non-null, because its Id and Name are read here.
        /// </summary>
        protected VideoSkippedEvent(CrossPromotionAd crossPromotionAd, int adIndex)
        {
            AdIndex = adIndex;
            AdId = crossPromotionAd.Id;
            AdName = crossPromotionAd.Name;
        }

        private RequiredParam<string> AdId { get; set; }
        private RequiredParam<string> AdName { get; set; }
        private RequiredParam<int> AdIndex { get; set; }
    }
}
