/*
 * Declares two coroutine server calls, one fetching cross-promotion ads by config hash and one
 * sending per-ad tracking events, each answering through a Response.
 */
using Cloud;
using System.Collections;
using VelviNia.CrossPromotion.RewardedVideo.Models;

namespace VelviNia.CrossPromotion.Cloud {
	public interface IAdServerCloudInterface {
		IEnumerator CrossPromotionAds(string configHash, Response result);
		IEnumerator CrossPromotionTracking(string adId, string adEvent, CrossPromotionAd.Creative.Resolution videoResolution, int adIndex, Response result);
	}
}
