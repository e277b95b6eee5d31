/*
 * Declares the rewarded video manager. It registers a provider, reports whether it can show, is
 * requesting or is playing, and requests a video. It shows one as a coroutine reporting completion
 * by bool, and a separate notifier handles skipped videos.
 */
using System;
using System.Collections;
using VelviNia.Fyber.Interfaces;

namespace VelviNia.Fyber.Interfaces
{
    public interface IRewardedVideoManager
    {
        void RegisterRewardedVideoProvider(IRewardedVideoProvider provider);

        bool CanShowRewardedVideo();
        bool IsRequestingVideo();
        bool IsPlayingVideo();

        void RequestVideo();
        IEnumerator ShowRewardedVideo(string placement, Action<bool> videoCompleted);
    }

    public interface IRewardedVideoProviderSkippedNotifier
    {
        void VideoNotAvailableShowVideoSkipped();
    }
}
