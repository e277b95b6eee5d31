/*
 * Declares a coroutine that shows an ad's video, reporting completion with a float and reporting
 * clicks.
 */
using System;
using System.Collections;
using VelviNia.CrossPromotion.RewardedVideo.Models;

namespace VelviNia.CrossPromotion.RewardedVideo.Interfaces {
	public interface IVideoViewShower {
		IEnumerator ShowVideoView(CrossPromotionAd crossPromotion, Action<float> onCompleted, Action didClick);
	}
}
