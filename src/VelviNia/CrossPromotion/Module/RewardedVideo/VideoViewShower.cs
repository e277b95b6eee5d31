using System;
using System.Collections;
using Fibers;
using VelviNia.CrossPromotion.RewardedVideo.Interfaces;
using VelviNia.CrossPromotion.RewardedVideo.Models;
using VelviNia.CrossPromotion.RewardedVideo.Views;
using UnityEngine;

#if SYNETRO_MODULE_CROSS_PROMOTION

namespace VelviNia.CrossPromotion.Module.RewardedVideo
{
    public class VideoViewShower : IVideoViewShower
    {
        private readonly ICrossPromotionRetriever crossPromotionRetriever;
        private readonly UIViewManager uiViewManager;
        private readonly ICrossPromotionAnalytics analytics;

        public VideoViewShower(
            ICrossPromotionRetriever crossPromotionRetriever,
            UIViewManager uiViewManager,
            ICrossPromotionAnalytics analytics)
        {
            this.crossPromotionRetriever = crossPromotionRetriever;
            this.uiViewManager = uiViewManager;
            this.analytics = analytics;
        }

        public IEnumerator ShowVideoView(CrossPromotionAd crossPromotion, Action<float> onCompleted, Action didClick)
        {
            string videoCachePath = crossPromotionRetriever.GetVideoLocalPath(crossPromotion);
            Texture2D cachedEndCard = crossPromotionRetriever.GetEndCardForCurrentOrientation(crossPromotion);
            
            var videoView = uiViewManager.ShowView<CrossPromotionVideoView>(new object[] { new CrossPromotionVideoView.VideoViewInitializationData(
                analytics,
                cachedEndCard,
                videoCachePath,
                crossPromotion,
                Screen.orientation) });

            yield return new Fiber.OnExit(RestoreRotation);

            LockRotation();

            yield return videoView.WaitForClose();

            var result = (CrossPromotionVideoView.VideoVideoResultData) videoView.ClosingResult;

            onCompleted(result.averageVideoFps);

            if (result.didClickEndCard)
                didClick();
        }

        private static void LockRotation()
        {
            Screen.orientation = Screen.orientation;
        }

        private static void RestoreRotation()
        {
            Screen.orientation = ScreenOrientation.AutoRotation;
        }
    }
}

#endif
