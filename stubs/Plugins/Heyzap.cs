// Stands in for the Heyzap SDK: a fetch makes an incentivized ad available on a later frame, and a
// show tells the display listener it completed and uses the ad up.
namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int flags)
        {
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        private static bool available;
        private static AdDisplayListener listener;

        public static void Fetch()
        {
            MainThread.Post(delegate
            {
                available = true;
            });
        }

        public static bool IsAvailable()
        {
            return available;
        }

        public static void SetDisplayListener(AdDisplayListener displayListener)
        {
            listener = displayListener;
        }

        public static void Show()
        {
            if (!available)
            {
                return;
            }
            available = false;
            MainThread.Post(delegate
            {
                listener?.Invoke("incentivized_result_complete", string.Empty);
            });
        }
    }
}
