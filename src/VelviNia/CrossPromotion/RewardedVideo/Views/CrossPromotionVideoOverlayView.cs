using System.Collections;
using Fibers;
using UnityEngine;

#if SYNETRO_MODULE_CROSS_PROMOTION
namespace VelviNia.CrossPromotion.RewardedVideo.Views
{
    public class CrossPromotionVideoOverlayView : UIView
    {
        [Header("Cross Promotion Video Overlay View")]
        [SerializeField] private UILabel countDownLabel;
        [SerializeField] private UISprite blackSprite;
        [SerializeField] private AnimationCurve fadeInCurve;
        [SerializeField] private UIElement frame;
        [SerializeField] private float fadeInTime = 0.5f;

        private VideoOverlayViewData videoOverlayViewData;
        
        private readonly Fiber fadeInFiber = new Fiber();

        public UIElement GetFrame()
        {
            return frame;
        }

        protected override void ViewLoad(object[] parameters)
        {
            videoOverlayViewData = parameters[0] as VideoOverlayViewData;

            countDownLabel.gameObject.SetActive(true);
        }

        protected override void ViewDidAppear()
        {
            fadeInFiber.Start(DoFadeIn());
        }

        private IEnumerator DoFadeIn()
        {
            float time = 0f;

            while (time < fadeInTime)
            {
                float value = fadeInCurve.Evaluate(time / fadeInTime);
                Color blackSpriteColor = blackSprite.Color;
                blackSpriteColor.a = value;
                blackSprite.Color = blackSpriteColor;

                yield return null;

                time += Time.deltaTime;
            }

            blackSprite.gameObject.SetActive(false);
        }

        private void Update()
        {
            if (!videoOverlayViewData.videoView.VideoPrepared)
            {
                countDownLabel.text = string.Empty;
                return;
            }

            float seconds = videoOverlayViewData.videoView.VideoTimeLeft;

            countDownLabel.text = Mathf.CeilToInt(seconds).ToString();

            countDownLabel.gameObject.SetActive(seconds > 0f);
        }

        public class VideoOverlayViewData
        {
            public readonly CrossPromotionVideoView videoView;

            public VideoOverlayViewData(CrossPromotionVideoView videoView)
            {
                this.videoView = videoView;
            }
        }
    }
}
#endif
