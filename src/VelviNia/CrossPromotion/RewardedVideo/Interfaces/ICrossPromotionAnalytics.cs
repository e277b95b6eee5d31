/*
 * Declares the analytics sink for cross-promotion rewarded video. It covers caching time per
 * creative, impressions, completions with an average frame rate, clicks, a freeze at a given
 * frame, three not-cached cases, a server list hash change, and resets of the video index and
 * reset timer.
 */
using VelviNia.CrossPromotion.RewardedVideo.Caching;
using VelviNia.CrossPromotion.RewardedVideo.Models;

namespace VelviNia.CrossPromotion.RewardedVideo.Interfaces {
	public interface ICrossPromotionAnalytics {
		void ReportAssetCached(ICrossPromotionCacher cacher, CrossPromotionAd crossPromotion, CrossPromotionAd.Creative creative, float cacheTime);
		/// <summary>
		/// Both indices are passed because the retriever exposes GetCrossPromotionIndex and
		/// GetCrossPromotionViewableIndex as separate values.
		/// </summary>
		void ReportVideoImpression(string placement, CrossPromotionAd crossPromotion, CrossPromotionAd.Creative videoData, int adIndex, int viewableAdIndex);
		void ReportVideoCompleted(string placement, CrossPromotionAd crossPromotion, CrossPromotionAd.Creative videoData, int adIndex, int viewableAdIndex, float averageVideoFps);
		void ReportVideoClicked(string placement, CrossPromotionAd crossPromotion, CrossPromotionAd.Creative videoData, int adIndex, int viewableAdIndex);
		void ReportVideoFroze(CrossPromotionAd crossPromotionAd, CrossPromotionAd.Creative creative, int frame);
		void ReportNextVideoNotCached(CrossPromotionAd ad, int adIndex);
		void ReportVideoNotCached(CrossPromotionAd ad, int adIndex);
		void ReportVideoNotCachedForCurrentOrientation(CrossPromotionAd ad, int adIndex);
		void ReportServerDataUpdated(string oldHash, string newHash);
		void ReportVideoIndexReset(string listHash);
		void ReportResetTimerReset(string listHash, bool listLooped);
	}
}
