// Stands in for the Chartboost SDK: the first call initializes it, a cache makes a rewarded video
// ready on a later frame, and a show of a cached video completes it and uses it up.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        private static bool initialized;
        private static bool cached;

        public static event Action<bool> didInitialize;
        public static event Action<CBLocation> didCacheRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static void cacheRewardedVideo(CBLocation location)
        {
            Initialize();
            MainThread.Post(delegate
            {
                cached = true;
                didCacheRewardedVideo?.Invoke(location);
            });
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            Initialize();
            return cached;
        }

        public static void showRewardedVideo(CBLocation location)
        {
            Initialize();
            if (!cached)
            {
                return;
            }
            cached = false;
            MainThread.Post(delegate
            {
                didCompleteRewardedVideo?.Invoke(location, 1);
            });
        }

        private static void Initialize()
        {
            if (initialized)
            {
                return;
            }
            initialized = true;
            MainThread.Post(delegate
            {
                didInitialize?.Invoke(true);
            });
        }
    }
}
