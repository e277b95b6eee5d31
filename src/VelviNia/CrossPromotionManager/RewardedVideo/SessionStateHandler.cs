/*
 * Counts videos watched in the current session in memory only; ResetSession sets the count back to
 * 0, and unlike LocalPersistableState nothing is saved.
 */
using VelviNia.CrossPromotion.RewardedVideo.Interfaces;

namespace VelviNia.CrossPromotionManager.RewardedVideo
{
    public class SessionStateHandler : ISessionStateHandler
    {
        public int NumberOfVideosWatched { get; private set; }

        public void VideoWatched()
        {
            ++NumberOfVideosWatched;
        }

        public void ResetSession()
        {
            NumberOfVideosWatched = 0;
        }
    }
}
