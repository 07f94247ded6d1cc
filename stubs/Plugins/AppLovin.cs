// Stands in for the AppLovin SDK: a rewarded ad is ready on a later frame after a load, and a
// show sends the listener object the reward and hidden events and uses the ad up. Events reach the
// game as the SDK sends them, as the message onAppLovinEventReceived to the named object.
using UnityEngine;

public static class AppLovin
{
    private static string listener;
    private static bool ready;

    public static void InitializeSdk()
    {
    }

    public static void SetUnityAdListener(string objectName)
    {
        listener = objectName;
    }

    public static void LoadRewardedInterstitial()
    {
        MainThread.Post(delegate
        {
            ready = true;
            Send("LOADEDREWARDED");
        });
    }

    public static bool IsIncentInterstitialReady()
    {
        return ready;
    }

    public static void ShowRewardedInterstitial()
    {
        if (!ready)
        {
            return;
        }
        ready = false;
        MainThread.Post(delegate
        {
            Send("REWARDAPPROVEDINFO");
            Send("HIDDENREWARDED");
        });
    }

    private static void Send(string ev)
    {
        GameObject target = GameObject.Find(listener);
        if (target != null)
        {
            target.SendMessage("onAppLovinEventReceived", ev);
        }
    }
}
