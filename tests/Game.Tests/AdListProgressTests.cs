using System.Linq;
using System.Threading;
using VelviNia.CrossPromotion.RewardedVideo;
using VelviNia.CrossPromotionManager.RewardedVideo;
using VelviNia.Timing;
using Xunit;

namespace Game.Tests
{
    public class AdListProgressTests : AdFixtures
    {
        private const string RESET_KEY = "crossPromotionRewardedVideoManagerResetIntervalKey";

        private string[] EventNames()
        {
            return analytics.Events.Select(e => e.Key + (e.Value.ContainsKey("ListLooped") ? " " + e.Value["ListLooped"] : "")).ToArray();
        }

        [Fact]
        public void ResetTimerKeepsTheIndexUntilItRunsOut()
        {
            config.AdsListProgressResetInterval = 1;
            SaveAdList(1, Ad("a"), Ad("b"), Ad("c"));
            var handler = NewHandler();
            Assert.True(timing.TimeStampExist(RESET_KEY));
            Assert.Equal(1, timing.GetTimeLeftInSeconds(RESET_KEY));
            handler.UpdateState();
            Assert.Equal(1, handler.GetState().PreviousVideoIndex);
            Assert.Equal(new[] { "crossPromotionResetTimerRestarted False" }, EventNames());

            Thread.Sleep(1100);
            analytics.Events.Clear();
            handler.UpdateState();
            Assert.Equal(-1, handler.GetState().PreviousVideoIndex);
            Assert.Equal(-1, LocalPersistableState.Load().PreviousVideoIndex);
            Assert.Equal(new[] { "crossPromotionVideoIndexReset", "crossPromotionResetTimerRestarted False" }, EventNames());
            Assert.Equal("list1", analytics.Events[0].Value["ListHash"]);
            Assert.True(timing.GetTimeLeftInSeconds(RESET_KEY) > 0);
        }

        [Fact]
        public void WatchedAdIsSavedAndWatchingTheFirstAfterALaterOneRestartsTheTimer()
        {
            SaveAdList(-1, Ad("a"), Ad("b"), Ad("c"));
            var handler = NewHandler();
            var ads = handler.GetState().AdRequestData.CrossPromotions;
            analytics.Events.Clear();

            handler.VideoWatched(ads[0]);
            handler.VideoWatched(ads[0]);
            Assert.Empty(analytics.Events);
            handler.VideoWatched(ads[2]);
            Assert.Equal(2, NewHandler().GetState().PreviousVideoIndex);
            analytics.Events.Clear();
            handler.VideoWatched(ads[0]);
            Assert.Equal(new[] { "crossPromotionResetTimerRestarted True" }, EventNames());
            Assert.Equal(0, NewHandler().GetState().PreviousVideoIndex);
        }

        [Fact]
        public void SessionCountsWatchedVideosUntilReset()
        {
            var session = new SessionStateHandler();
            session.VideoWatched();
            session.VideoWatched();
            Assert.Equal(2, session.NumberOfVideosWatched);
            session.ResetSession();
            Assert.Equal(0, session.NumberOfVideosWatched);
        }
    }
}
