/*
 * Tracks the per-session watched-video count, with increment and reset.
 */
namespace VelviNia.CrossPromotion.RewardedVideo.Interfaces {
	
	public interface ISessionStateHandler {
		int NumberOfVideosWatched { get; }
		void VideoWatched();
		void ResetSession();
	}
}
