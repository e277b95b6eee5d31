/*
 * Declares a coroutine fetch of cross-promotions by config hash, answered through a delegate
 * carrying an error object and AdRequestData, plus tracking calls tagged with a VideoAdState.
 */
using System.Collections;
using VelviNia.CrossPromotion.RewardedVideo.Models;

namespace VelviNia.CrossPromotion.Cloud {

	public delegate void CrossPromotionDelegate(object error, AdRequestData adRequestData);
	
	public enum VideoAdState {
		Impression,
		Completed,
		Clicked
	}

	public interface ICrossPromotionCloud {
		IEnumerator GetCrossPromotions(string configHash, CrossPromotionDelegate callback);
		void ReportTracking(string adId, CrossPromotionAd.Creative.Resolution videoResolution, VideoAdState adState, int adIndex);
	}
}
