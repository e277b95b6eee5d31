/*
 * Reads the saved ad list and the index of the ad watched last from the persisted state on every
 * call, and asks the cacher what is on disk. It then answers whether a video may play, which ad
 * comes next, its creative, end card and local path, and reports why the next ad can't show. Call
 * VideoWillPlay once an ad is chosen: both state handlers are told of it, and the session
 * handler's NumberOfVideosWatched is what IsVideoAvailable checks against the allowance.
 */
using System.Collections.Generic;
using VelviNia.CrossPromotion.RewardedVideo.Caching;
using VelviNia.CrossPromotion.RewardedVideo.Interfaces;
using VelviNia.CrossPromotion.RewardedVideo.Models;
using VelviNia.CrossPromotion.Utility;
using UnityEngine;

namespace VelviNia.CrossPromotion.RewardedVideo
{
    /// <summary>
    /// Picks the ad to show from the saved ad list: the first after the one watched last, wrapping
    /// past the end, whose game is not skipped as installed and that is cached for the current
    /// orientation.
    /// </summary>
    public class CrossPromotionRetriever : ICrossPromotionRetriever
    {
        private readonly ILocalPersistableStateHandler stateHandler;
        private readonly ISessionStateHandler sessionStateHandler;
        private readonly ICrossPromotionCacher cacher;
        private readonly ICrossPromotionAnalytics analytics;

        public CrossPromotionRetriever(
            ILocalPersistableStateHandler stateHandler,
            ISessionStateHandler sessionStateHandler,
            ICrossPromotionCacher cacher,
            ICrossPromotionAnalytics analytics)
        {
            this.stateHandler = stateHandler;
            this.sessionStateHandler = sessionStateHandler;
            this.cacher = cacher;
            this.analytics = analytics;
        }

        private List<CrossPromotionAd> Ads
        {
            // Read anew on each access, so a list replaced in the state is seen on the next call.
            get { return stateHandler.GetState().AdRequestData.CrossPromotions; }
        }

        public bool IsCachingCrossPromotions
        {
            get { return cacher.IsCaching; }
        }

        /// <summary>
        /// A video is available while one is cached and fewer than the session's allowance were
        /// watched.
        /// </summary>
        public bool IsVideoAvailable()
        {
            int adsPerSession = stateHandler.GetState().GetServerConfig().NumberOfAdsPerSession;
            // The count check comes first and short-circuits. With NumberOfAdsPerSession 3 and 3
            // watched, this returns false without scanning the ads.
            return sessionStateHandler.NumberOfVideosWatched < adsPerSession && GetNextCrossPromotion() != null;
        }

        public CrossPromotionAd GetNextCrossPromotion()
        {
            return GetNextNotSkippedAd(true);
        }

        /// <summary>
        /// Caches the upcoming ads, from the one after the ad watched last.
        /// </summary>
        public void CacheCrossPromotions()
        {
            int nextVideoIndex = stateHandler.GetState().PreviousVideoIndex + 1;
            // Wraps to the start. With 5 ads and PreviousVideoIndex 4, the next index 5 is not
            // below 5, so caching starts at 0.
            cacher.CacheCrossPromotions(Ads, nextVideoIndex < Ads.Count ? nextVideoIndex : 0);
        }

        public CrossPromotionAd.Creative GetCreativeForCurrentOrientation(CrossPromotionAd crossPromotion)
        {
            return IsLandscape() ? crossPromotion.Video.Landscape : crossPromotion.Video.Portrait;
        }

        public Texture2D GetEndCardForCurrentOrientation(CrossPromotionAd ad)
        {
            var endCard = IsLandscape() ? ad.EndCardAsset.Landscape : ad.EndCardAsset.Portrait;
            return cacher.GetEndCard(endCard.Url);
        }

        public string GetVideoLocalPath(CrossPromotionAd ad)
        {
            return cacher.GetVideoLocalPath(GetCreativeForCurrentOrientation(ad).Url);
        }

        public int GetCrossPromotionIndex(CrossPromotionAd ad)
        {
            // Gives -1 when the ad is not in the saved list.
            return Ads.IndexOf(ad);
        }

        /// <summary>
        /// The ad's place among the ads that are not skipped as installed.
        /// </summary>
        public int GetCrossPromotionViewableIndex(CrossPromotionAd crossPromotion)
        {
            int viewableIndex = 0;
            // The target's own place is counted whether or not it is skipped. With A skipped, then
            // B, then C, asking for C gives 1. An ad that is not in the list gives -1.
            foreach (var ad in Ads)
            {
                if (ad == crossPromotion)
                {
                    return viewableIndex;
                }
                if (!IsSkipped(ad))
                {
                    viewableIndex++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Reports why the upcoming ad could not be shown: cached only for the other orientation,
        /// still being cached, or not cached.
        /// </summary>
        public void VideoNotAvailableShowVideoSkipped()
        {
            // Passing false finds the ad that would come next if caching were ignored. If that ad
            // is cached, the video is unavailable for another reason, such as the session
            // allowance, and nothing is reported.
            var ad = GetNextNotSkippedAd(false);
            if (ad == null || cacher.IsCrossPromotionCached(ad))
            {
                return;
            }
            int adIndex = GetCrossPromotionIndex(ad);
            // Either landscape side counts as landscape, so its opposite is portrait. Any other
            // orientation is treated as portrait, and its opposite is LandscapeLeft.
            var otherOrientation = IsLandscape() ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft;
            if (cacher.IsCrossPromotionCachedForOrientation(ad, otherOrientation))
            {
                analytics.ReportVideoNotCachedForCurrentOrientation(ad, adIndex);
            }
            else if (cacher.IsCaching)
            {
                analytics.ReportNextVideoNotCached(ad, adIndex);
            }
            else
            {
                analytics.ReportVideoNotCached(ad, adIndex);
            }
        }

        public void VideoWillPlay(CrossPromotionAd crossPromotion)
        {
            stateHandler.VideoWatched(crossPromotion);
            sessionStateHandler.VideoWatched();
        }

        private CrossPromotionAd GetNextNotSkippedAd(bool cachedOnly)
        {
            var ads = Ads;
            int previousVideoIndex = stateHandler.GetState().PreviousVideoIndex;
            // Each ad is tried once, starting after the one watched last and ending with that ad
            // itself. With 4 ads and previous index 2, it tries 3, 4, 5 and 6, which the looped
            // index maps back into the list. An empty list gives null.
            for (int i = 1; i <= ads.Count; i++)
            {
                var ad = ads[CrossPromotionCacher.GetLoopedIndexWithinRange(ads, previousVideoIndex + i)];
                if (!IsSkipped(ad) && (!cachedOnly || cacher.IsCrossPromotionCached(ad)))
                {
                    return ad;
                }
            }
            return null;
        }

        private static bool IsSkipped(CrossPromotionAd ad)
        {
            // Installation is looked up only for ads that ask to be skipped when installed.
            return ad.SkipIfInstalled && PromotedGameUtility.IsGameInstalled(ad);
        }

        private static bool IsLandscape()
        {
            // Portrait, upside-down, unknown and auto-rotation all count as not landscape.
            return Screen.orientation == ScreenOrientation.LandscapeLeft
                   || Screen.orientation == ScreenOrientation.LandscapeRight;
        }
    }
}
