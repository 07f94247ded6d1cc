// Stands in for the AdColony SDK: a request hands a fresh interstitial ad to OnRequestInterstitial
// on a later frame, and showing it closes it (OnClosed) and leaves it expired.
using System;

namespace AdColony
{
    public class InterstitialAd
    {
        public bool Expired;
    }

    public static class Ads
    {
        public static event Action<InterstitialAd> OnRequestInterstitial;
        public static event Action<InterstitialAd> OnClosed;

        public static void Configure(string appId, object appOptions, string[] zoneIds)
        {
        }

        public static void RequestInterstitialAd(string zoneId, object adOptions)
        {
            MainThread.Post(delegate
            {
                OnRequestInterstitial?.Invoke(new InterstitialAd());
            });
        }

        public static void ShowAd(InterstitialAd ad)
        {
            if (ad.Expired)
            {
                return;
            }
            ad.Expired = true;
            MainThread.Post(delegate
            {
                OnClosed?.Invoke(ad);
            });
        }
    }
}
