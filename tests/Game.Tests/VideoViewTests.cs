/*
 * Runs the rewarded-video flow over a saved ad list and the fixture's cacher. A retriever picks
 * and caches ads, and the shower presents the video view, counts down, then ends through the end
 * card or close button. The tests also check how the retriever steps through the list, skipping
 * installed and uncached ads and stopping at the per-session limit. Progress is written to the
 * saved local state, so later Load calls see it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fibers;
using UnityEngine;
using VelviNia.CrossPromotion.Module.RewardedVideo;
using VelviNia.CrossPromotion.RewardedVideo;
using VelviNia.CrossPromotion.RewardedVideo.Caching;
using VelviNia.CrossPromotion.RewardedVideo.Views;
using VelviNia.CrossPromotionManager.RewardedVideo;
using Xunit;

namespace Game.Tests
{
    public class VideoViewTests : AdFixtures
    {
        private CrossPromotionRetriever NewRetriever(SessionStateHandler session)
        {
            // Every retriever gets a new handler but shares the fixture's cacher, so the ads
            // cached in a test are what it can pick.
            return new CrossPromotionRetriever(NewHandler(), session, cacher, new CrossPromotionAnalytics(analytics));
        }

        [Fact]
        public void ShownVideoCountsDownThenEndCardOrCloseButtonEndsIt()
        {
            SaveAdList(-1, Ad("a"));
            var retriever = NewRetriever(new SessionStateHandler());
            retriever.CacheCrossPromotions();
            RunFramesUntil(() => !cacher.IsCaching);
            var ad = retriever.GetNextCrossPromotion();
            var shower = new VideoViewShower(retriever, UIViewManager.Instance, new CrossPromotionAnalytics(analytics));
            var log = new List<string>();

            var fiber = new Fiber();
            fiber.Start(shower.ShowVideoView(ad, fps => log.Add("completed " + fps), () => log.Add("clicked")));
            // The video is prepared during Start, before any frame runs.
            Assert.True(Object.FindObjectsOfType<CrossPromotionVideoView>().Single().VideoPrepared);
            var countDown = GameObject.Find("countDownLabel").GetComponent<UILabel>();
            Engine.RunFrame(0.5f);
            Assert.Equal("2", countDown.text);
            // The view holds portrait while playing, and orientation goes back to AutoRotation
            // once it closes.
            Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
            // The end card button does not exist until the countdown has finished.
            Assert.Null(GameObject.Find("endCardButton"));
            Engine.RunFrame(0.5f);
            Engine.RunFrame(0.5f);
            // After 1.5 seconds in total the countdown reads 1. At 2 seconds the label is hidden.
            Assert.Equal("1", countDown.text);
            Engine.RunFrame(0.5f);
            Assert.False(countDown.gameObject.activeSelf);
            Click("endCardButton");
            RunFramesUntil(() => fiber.IsTerminated);
            // The completion callback runs before the click callback.
            Assert.Equal(new[] { "completed 2", "clicked" }, log);
            Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
            Assert.Empty(Object.FindObjectsOfType<UIView>());

            log.Clear();
            // The terminated fiber is started again to run a second show of the same ad.
            fiber.Start(shower.ShowVideoView(ad, fps => log.Add("completed"), () => log.Add("clicked")));
            Click("closeButton");
            RunFramesUntil(() => fiber.IsTerminated);
            // The close button reports completion but not a click.
            Assert.Equal(new[] { "completed" }, log);
        }

        [Fact]
        public void HostRunCachesTheSavedAdList()
        {
            SaveAdList(-1, Ad("a"), Ad("b"));
            StartTests.RunHost();
            // The downloads run in the background: on a busy machine they may outlast the host's frames.
            RunFramesUntil(() => Directory.Exists(CrossPromotionCacher.CachePath) && Directory.GetFiles(CrossPromotionCacher.CachePath).Length == 4);
            var cached = Directory.GetFiles(CrossPromotionCacher.CachePath).Select(File.ReadAllBytes).ToList();
            // Two ads with a video and end card each give four files, one of them holding the
            // fixture end card bytes.
            Assert.Equal(4, cached.Count);
            Assert.Contains(cached, bytes => bytes.SequenceEqual(new byte[] { 1, 2, 3, 8 }));
        }

        [Fact]
        public void RetrieverSkipsInstalledAndUncachedAdsWithinTheSessionLimit()
        {
            config.NumberOfAdsPerSession = 2;
            SaveAdList(-1, Ad("a", skipIfInstalled: true), Ad("b"), Ad("c"), Ad("d"));
            SetInstalledGames("com.example.a");
            var session = new SessionStateHandler();
            var retriever = NewRetriever(session);
            var ads = LocalPersistableState.Load().AdRequestData.CrossPromotions;
            // Only c and d are cached. a is skipped because its package is installed, and b stays
            // uncached.
            CacheAndWait(ads.Skip(2).ToList(), 0);

            var next = retriever.GetNextCrossPromotion();
            Assert.Equal("c", next.Id);
            // c is at index 2 of the full list. Its viewable index is 1 because only the installed
            // ad a is left out, giving b, c, d.
            Assert.Equal(2, retriever.GetCrossPromotionIndex(next));
            Assert.Equal(1, retriever.GetCrossPromotionViewableIndex(next));
            Assert.Equal(Cacher.GetVideoLocalPath(next.Video.Portrait.Url), retriever.GetVideoLocalPath(next));
            Assert.Equal(new byte[] { 1, 2, 3, 8 }, retriever.GetEndCardForCurrentOrientation(next).bytes);
            Assert.True(retriever.IsVideoAvailable());

            retriever.VideoWillPlay(next);
            retriever.VideoWillPlay(retriever.GetNextCrossPromotion());
            Assert.Equal(2, session.NumberOfVideosWatched);
            // The two plays were c and d, so the saved index is 3 and the session limit of 2 is
            // reached.
            Assert.Equal(3, LocalPersistableState.Load().PreviousVideoIndex);
            Assert.False(retriever.IsVideoAvailable());
            // With the limit reached, no video is available, but the next pick still wraps from d
            // past a and the uncached b back to c.
            Assert.Equal("c", retriever.GetNextCrossPromotion().Id);

            analytics.Events.Clear();
            retriever.VideoNotAvailableShowVideoSkipped();
            var skipped = Assert.Single(analytics.Events);
            Assert.Equal("crossPromotionVideoNotCached", skipped.Key);
            // The first uncached candidate after wrapping is b, so the skip event names b.
            Assert.Equal("b", skipped.Value["AdId"]);

            retriever.CacheCrossPromotions();
            RunFramesUntil(() => !retriever.IsCachingCrossPromotions);
            Assert.True(Cacher.IsCrossPromotionCached(ads[1]));
            // A new caching pass fetches b but still leaves the installed ad a uncached.
            Assert.False(Cacher.IsCrossPromotionCached(ads[0]));
        }
    }
}
