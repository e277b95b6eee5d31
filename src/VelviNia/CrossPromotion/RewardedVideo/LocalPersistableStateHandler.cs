/*
 * Tracks how far the player has got through the ad list and restarts that progress on a timer. The
 * constructor loads the persisted state and runs UpdateState right away. UpdateState makes sure a
 * timestamp exists and, once it has run out, sets the index back to -1 and starts a new interval.
 * VideoWatched stores the watched ad's position and saves it. If the list has wrapped around to
 * its first ad, it restarts the timer early. All of this works on one shared LocalPersistableState
 * and one timestamp key.
 */
using VelviNia.CrossPromotion.RewardedVideo.Interfaces;
using VelviNia.CrossPromotion.RewardedVideo.Models;
using VelviNia.Timing.Interfaces;

namespace VelviNia.CrossPromotion.RewardedVideo
{
    public class LocalPersistableStateHandler : ILocalPersistableStateHandler
    {
        //Members
        private const string TIME_STAMP_KEY = "crossPromotionRewardedVideoManagerResetIntervalKey";
        private readonly ITimingManager timingManager;
        private readonly ICrossPromotionAnalytics analytics;

        private readonly LocalPersistableState persistableState;

        //Methods
        public LocalPersistableStateHandler(ITimingManager timingManager, ICrossPromotionAnalytics analytics)
        {
            this.timingManager = timingManager;
            this.analytics = analytics;
            // Load must come before UpdateState, because the reset steps read the loaded hash and
            // config.
            persistableState = LocalPersistableState.Load();
            UpdateState();
        }

        public void VideoWatched(CrossPromotionAd crossPromotion)
        {
            // List.IndexOf matches by Equals, which CrossPromotionAd does not override. The caller
            // must pass an instance taken from this list, or the result is -1, the same value as
            // "no video watched".
            int adIndex = persistableState.AdRequestData.CrossPromotions.IndexOf(crossPromotion);
            ResetTimerIfListLooped(adIndex);
            persistableState.PreviousVideoIndex = adIndex;
            persistableState.Save();
        }

        private void ResetTimerIfListLooped(int adIndex)
        {
            // Counts as a loop only when moving from a later ad back to index 0. With previous 3
            // and current 0, the timer restarts with listLooped true. A previous value of 0 or -1
            // never triggers it.
            if (IsPreviousVideoFirstVideo() || !IsAdIndexFirstVideo(adIndex))
                return;
            ResetTimeStamp(true);
        }

        private static bool IsAdIndexFirstVideo(int adIndex)
        {
            const int FIRST_VIDEO = 0;
            return adIndex == FIRST_VIDEO;
        }


        private bool IsPreviousVideoFirstVideo()
        {
            // `<= 0` covers both the unset value -1 and the first ad 0.
            return persistableState.PreviousVideoIndex <= 0;
        }

        public LocalPersistableState GetState()
        {
            return persistableState;
        }

        public void UpdateState()
        {
            EnsureTimestampExists();
            // The interval is still running while seconds are left; at zero or below, progress is
            // reset.
            if (GetTimeLeftInTimeStamp() > 0)
                return;
            ResetVideoIndex();
            // The timer restarts with listLooped false, which separates an expiry from a
            // wrap-around.
            ResetTimeStamp(false);
        }

        private void EnsureTimestampExists()
        {
            if (timingManager.TimeStampExist(TIME_STAMP_KEY))
                return;
            ResetTimeStamp(false);
        }

        private int GetTimeLeftInTimeStamp()
        {
            return timingManager.GetTimeLeftInSeconds(TIME_STAMP_KEY);
        }

        public void ResetVideoIndex()
        {
            // Skips the analytics report and the save when there is nothing to reset.
            if (IsPreviousVideoIndexDefault())
                return;

            analytics.ReportVideoIndexReset(persistableState.AdRequestData.Hash);
            persistableState.PreviousVideoIndex = -1;
            persistableState.Save();
        }

        private bool IsPreviousVideoIndexDefault()
        {
            return persistableState.PreviousVideoIndex == -1;
        }

        private void ResetTimeStamp(bool listLooped)
        {
            analytics.ReportResetTimerReset(persistableState.AdRequestData.Hash, listLooped);
            // The interval length comes from the server config, or from the DEFAULT config when
            // none has been received.
            int resetTimerSeconds = persistableState.GetServerConfig().AdsListProgressResetInterval;
            timingManager.CreateTimeStamp(TIME_STAMP_KEY, resetTimerSeconds);
        }
    }
}
