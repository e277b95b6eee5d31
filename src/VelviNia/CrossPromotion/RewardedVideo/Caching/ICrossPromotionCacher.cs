/*
 * Holds two caching contracts at different levels. ICrossPromotionCacher works on whole
 * cross-promotion ads: their local video paths, end-card textures, whether an ad is cached in
 * general or for one screen orientation, removal of assets absent from a new list, and cache
 * sizes. IAssetCacher works on single URLs, with a coroutine that makes sure an asset is stored
 * and reports success through a bool callback.
 */
using System.Collections;
using System.Collections.Generic;
using VelviNia.CrossPromotion.RewardedVideo.Models;
using UnityEngine;

namespace VelviNia.CrossPromotion.RewardedVideo.Caching {

	public interface ICrossPromotionCacher {
		bool IsCaching { get; }
		void CacheCrossPromotions(List<CrossPromotionAd> crossPromotions, int nextVideoIndex);
		string GetVideoLocalPath(string videoUrl);
		Texture2D GetEndCard(string endCardUrl);
		bool IsCrossPromotionCached(CrossPromotionAd crossPromotion);
		bool IsCrossPromotionCachedForOrientation(CrossPromotionAd crossPromotion, ScreenOrientation orientation);
		void DeleteCacheForOldAssets(List<CrossPromotionAd> newUrlsList);
		int GetCacheSizeForAsset(string assetUrl);
		int GetTotalCacheSize();
	}

	public interface IAssetCacher {
		IEnumerator EnsureAssetIsCached(string url, System.Action<bool> didCacheCallback);
		string GetAssetCachePath(string url);
		bool IsAssetCached(string url);
		bool UrlContainsAssetType(string url);
		void DeleteCacheAtPath(string path);
	}
}
