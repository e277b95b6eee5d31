/*
 * Declares the cross-promotion video source. It offers an availability check, the next ad to show
 * and list caching. It also looks up the creative, end card and local video path for the current
 * orientation, answers index queries, and takes hooks for a skipped or about-to-play video.
 */
using VelviNia.CrossPromotion.RewardedVideo.Models;
using UnityEngine;

namespace VelviNia.CrossPromotion.RewardedVideo.Interfaces {
	public interface ICrossPromotionRetriever {
		bool IsVideoAvailable();
		CrossPromotionAd GetNextCrossPromotion();
		void CacheCrossPromotions();
		CrossPromotionAd.Creative GetCreativeForCurrentOrientation(CrossPromotionAd crossPromotion);
		Texture2D GetEndCardForCurrentOrientation(CrossPromotionAd ad);
		string GetVideoLocalPath(CrossPromotionAd ad);
		int GetCrossPromotionIndex(CrossPromotionAd ad);
		int GetCrossPromotionViewableIndex(CrossPromotionAd crossPromotion);
		bool IsCachingCrossPromotions { get; }
		void VideoNotAvailableShowVideoSkipped();
		void VideoWillPlay(CrossPromotionAd crossPromotion);
	}
}
