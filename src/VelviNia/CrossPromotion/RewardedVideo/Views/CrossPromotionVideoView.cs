using System.IO;
using Instantiator;
using VelviNia.CrossPromotion.RewardedVideo.Interfaces;
using VelviNia.CrossPromotion.RewardedVideo.Models;
using UnityEngine;

#if SYNETRO_MODULE_CROSS_PROMOTION
namespace VelviNia.CrossPromotion.RewardedVideo.Views
{
    /// <summary>
    /// Plays an ad's cached video for its creative's duration, under the count-down overlay, then
    /// shows the end card. The end card's click closes it as clicked; the close button closes it
    /// as not. The engine's video player is not in this build: the video runs on engine time.
    /// </summary>
    public class CrossPromotionVideoView : UIView
    {
        [Header("Cross Promotion Video View")]
        [SerializeField] private UIButton endCardButton;
        [SerializeField] private UIButton closeButton;

        private VideoViewInitializationData data;
        private UIViewManager.ViewState<CrossPromotionVideoOverlayView> overlay;
        private float duration;
        private float playedTime;
        private int playedFrames;

        public bool VideoPrepared { get; private set; }

        public float VideoTimeLeft
        {
            get { return duration - playedTime; }
        }

        protected override void ViewLoad(object[] parameters)
        {
            data = (VideoViewInitializationData)parameters[0];
            bool landscape = data.orientation == ScreenOrientation.LandscapeLeft
                             || data.orientation == ScreenOrientation.LandscapeRight;
            var video = landscape ? data.crossPromotion.Video.Landscape : data.crossPromotion.Video.Portrait;
            duration = video.Duration;

            endCardButton.Receiver = new MethodReference { receiver = gameObject, message = "OnEndCardClicked" };
            closeButton.Receiver = new MethodReference { receiver = gameObject, message = "OnCloseClicked" };
            endCardButton.gameObject.SetActive(false);
        }

        protected override void ViewDidAppear()
        {
            overlay = UIViewManager.Instance.ShowView<CrossPromotionVideoOverlayView>(
                new CrossPromotionVideoOverlayView.VideoOverlayViewData(this));
            VideoPrepared = File.Exists(data.videoPath);
        }

        private void Update()
        {
            if (!VideoPrepared || endCardButton.gameObject.activeSelf)
            {
                return;
            }
            playedTime += Time.deltaTime;
            playedFrames++;
            if (VideoTimeLeft <= 0f)
            {
                endCardButton.gameObject.SetActive(true);
            }
        }

        private void OnEndCardClicked(UIEvent e)
        {
            CloseWithResult(true);
        }

        private void OnCloseClicked(UIEvent e)
        {
            CloseWithResult(false);
        }

        private void CloseWithResult(bool didClickEndCard)
        {
            overlay.View.Close(null);
            Close(new VideoVideoResultData
            {
                averageVideoFps = playedTime > 0f ? playedFrames / playedTime : 0f,
                didClickEndCard = didClickEndCard
            });
        }

        public class VideoViewInitializationData
        {
            public readonly ICrossPromotionAnalytics analytics;
            public readonly Texture2D endCard;
            public readonly string videoPath;
            public readonly CrossPromotionAd crossPromotion;
            public readonly ScreenOrientation orientation;

            public VideoViewInitializationData(ICrossPromotionAnalytics analytics, Texture2D endCard, string videoPath,
                CrossPromotionAd crossPromotion, ScreenOrientation orientation)
            {
                this.analytics = analytics;
                this.endCard = endCard;
                this.videoPath = videoPath;
                this.crossPromotion = crossPromotion;
                this.orientation = orientation;
            }
        }

        public class VideoVideoResultData
        {
            public float averageVideoFps;
            public bool didClickEndCard;
        }
    }
}
#endif
