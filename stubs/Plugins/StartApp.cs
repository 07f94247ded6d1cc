// Stands in for the StartApp SDK: a load makes a rewarded video ready on a later frame, and a show
// of a ready video completes it and uses it up.
using System;

namespace StartApp
{
    public static class StartAppAd
    {
        private static bool ready;

        public static event Action RewardedVideoLoaded;
        public static event Action RewardedVideoCompleted;

        public static void Init()
        {
        }

        public static void LoadRewardedVideo()
        {
            MainThread.Post(delegate
            {
                ready = true;
                RewardedVideoLoaded?.Invoke();
            });
        }

        public static bool IsRewardedVideoReady()
        {
            return ready;
        }

        public static void ShowRewardedVideo()
        {
            if (!ready)
            {
                return;
            }
            ready = false;
            MainThread.Post(delegate
            {
                RewardedVideoCompleted?.Invoke();
            });
        }
    }
}
