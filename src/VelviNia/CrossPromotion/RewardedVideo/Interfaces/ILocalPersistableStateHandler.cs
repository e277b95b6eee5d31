/*
 * Declares persisted state handling: mark a video watched, reset the index, and read or refresh
 * the state.
 */
using VelviNia.CrossPromotion.RewardedVideo.Models;

namespace VelviNia.CrossPromotion.RewardedVideo.Interfaces {
	
	public interface ILocalPersistableStateHandler {
		void VideoWatched(CrossPromotionAd crossPromotion);
		void ResetVideoIndex();
		LocalPersistableState GetState();
		void UpdateState();
	}
	
		
}
