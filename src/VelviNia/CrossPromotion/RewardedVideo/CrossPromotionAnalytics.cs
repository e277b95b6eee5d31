/*
 * Turns cross-promotion reports into analytics events. Each Report method builds one event from
 * its arguments and passes it to the IAnalytics given at construction, and no state is kept
 * besides that reference. The impression, completion and click events also carry whether the
 * promoted game is installed, asked of PromotedGameUtility at report time. The asset-cached event
 * asks the cacher for the size of the asset and of the whole cache.
 */
using System.Diagnostics;
using VelviNia.Analytics.Interfaces;
using VelviNia.CrossPromotion.RewardedVideo.Caching;
using VelviNia.CrossPromotion.RewardedVideo.Interfaces;
using VelviNia.CrossPromotion.RewardedVideo.Models;
using VelviNia.CrossPromotion.RewardedVideo.SynetroAnalyticsEvents;
using VelviNia.CrossPromotion.Utility;

namespace VelviNia.CrossPromotion.RewardedVideo
{
    /// <summary>
    /// Logs each cross-promotion report as its event of VideoEvents through the analytics.
    /// </summary>
    public class CrossPromotionAnalytics : ICrossPromotionAnalytics
    {
        private readonly IAnalytics analytics;

        public CrossPromotionAnalytics(IAnalytics analytics)
        {
            this.analytics = analytics;
        }

        public void ReportAssetCached(ICrossPromotionCacher cacher, CrossPromotionAd crossPromotion, CrossPromotionAd.Creative creative, float cacheTime)
        {
            // Both sizes are read from the cacher when the report is made; the asset's size is
            // looked up by the creative's URL.
            analytics.LogEvent(new AssetCachedEvent(creative.Name, crossPromotion.Id, crossPromotion.Name,
                cacher.GetCacheSizeForAsset(creative.Url), cacher.GetTotalCacheSize(), cacheTime));
        }

        public void ReportVideoImpression(string placement, CrossPromotionAd crossPromotion, CrossPromotionAd.Creative videoData, int adIndex, int viewableAdIndex)
        {
            // The install state is looked up on every report, so the same ad can be logged as not
            // installed in one event and installed in a later one if the game is installed in
            // between.
            analytics.LogEvent(new VideoImpressionEvent(crossPromotion.Id, crossPromotion.Name, videoData.Name,
                videoData.AssetResolution, adIndex, viewableAdIndex, crossPromotion.Bid,
                PromotedGameUtility.IsGameInstalled(crossPromotion), placement));
        }

        public void ReportVideoCompleted(string placement, CrossPromotionAd crossPromotion, CrossPromotionAd.Creative videoData, int adIndex, int viewableAdIndex, float averageVideoFps)
        {
            analytics.LogEvent(new VideoCompletedEvent(crossPromotion.Id, crossPromotion.Name, videoData.Name,
                videoData.AssetResolution, adIndex, viewableAdIndex, crossPromotion.Bid,
                PromotedGameUtility.IsGameInstalled(crossPromotion), placement, averageVideoFps));
        }

        public void ReportVideoClicked(string placement, CrossPromotionAd crossPromotion, CrossPromotionAd.Creative videoData, int adIndex, int viewableAdIndex)
        {
            analytics.LogEvent(new VideoClickedEvent(crossPromotion.Id, crossPromotion.Name, videoData.Name,
                videoData.AssetResolution, adIndex, viewableAdIndex, crossPromotion.Bid,
                PromotedGameUtility.IsGameInstalled(crossPromotion), placement));
        }

        /// <summary>
        /// VideoEvents has no freeze event, so a freeze is a client error.
        /// </summary>
        public void ReportVideoFroze(CrossPromotionAd crossPromotionAd, CrossPromotionAd.Creative creative, int frame)
        {
            // The stack trace is taken inside this method, so its top frame is ReportVideoFroze
            // and the code that noticed the freeze appears below it. The message is left null, and
            // the details read, for example, "ad: 7, creative: intro, frame: 120".
            analytics.LogEvent(new ClientErrorEvent("CrossPromotionVideoFroze", new StackTrace().ToString(), null,
                "ad: " + crossPromotionAd.Id + ", creative: " + creative.Name + ", frame: " + frame));
        }

        /// <summary>
        /// The three not-cached reports pass the ad object itself and its index, unlike the video
        /// reports above, which pass single fields.
        /// </summary>
        public void ReportNextVideoNotCached(CrossPromotionAd ad, int adIndex)
        {
            analytics.LogEvent(new CrossPromotionNextVideoNotCachedEvent(ad, adIndex));
        }

        public void ReportVideoNotCached(CrossPromotionAd ad, int adIndex)
        {
            analytics.LogEvent(new CrossPromotionVideoNotCachedEvent(ad, adIndex));
        }

        public void ReportVideoNotCachedForCurrentOrientation(CrossPromotionAd ad, int adIndex)
        {
            analytics.LogEvent(new CrossPromotionVideoNotCachedForCurrentOrientationEvent(ad, adIndex));
        }

        public void ReportServerDataUpdated(string oldHash, string newHash)
        {
            // Both hashes go to the event unchanged; nothing here compares them, so the caller
            // decides when the data counts as updated.
            analytics.LogEvent(new CrossPromotionServerDataUpdatedEvent(oldHash, newHash));
        }

        public void ReportVideoIndexReset(string listHash)
        {
            analytics.LogEvent(new CrossPromotionVideoIndexResetEvent(listHash));
        }

        public void ReportResetTimerReset(string listHash, bool listLooped)
        {
            // listLooped is passed through as is, and this reset report is logged as the restarted
            // event.
            analytics.LogEvent(new CrossPromotionResetTimerRestartedEvent(listHash, listLooped));
        }
    }
}
