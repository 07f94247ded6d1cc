/*
 * Wraps Chartboost rewarded video at the default location. Start caches a video and subscribes to
 * the SDK's static events, whose handlers only set static flags or grant rewards, and Update turns
 * those flags into one-time log messages. Show records the reward kind and supplier, then plays a
 * cached video, or re-caches and calls Server.Valid_Step at once. A completed video grants coins
 * or a step depending on Coins_V and caches the next one.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartBoost_Ads : MonoBehaviour
{
	public static bool Complete;
	public static bool Availaibe_temp;
	public static bool Availaibe;
    public static bool isinit;
    public static bool status;
    public static Suplier supplier_;
    public static bool Coins_V;
    private void Update()
	{
		if (ChartBoost_Ads.Complete)
		{
			Debug.Log ("ChartBoost Complete");
			ChartBoost_Ads.Complete = false;
		}
        // The callback only stores status and sets isinit; clearing the flag here logs each
        // initialization once.
        if (ChartBoost_Ads.isinit)
        {
            Debug.Log(string.Format("didInitialize: {0}", ChartBoost_Ads.status));
            isinit = false;
        }
        if (ChartBoost_Ads.Availaibe && !ChartBoost_Ads.Availaibe_temp)
		{
			Debug.Log ("ChartBoost Ready");
			ChartBoost_Ads.Availaibe_temp = true;
		}
	}
    public void Show_()
    {
        Show();
    }
    private void Start()
	{
		ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
        ChartboostSDK.Chartboost.didInitialize += didInitialize;
        ChartboostSDK.Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
        ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
    }
    /// <summary>
    /// The SDK's events are static: a reloaded scene must not leave this instance subscribed.
    /// </summary>
    private void OnDestroy()
    {
        ChartboostSDK.Chartboost.didInitialize -= didInitialize;
        ChartboostSDK.Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
        ChartboostSDK.Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
    }
	public static void Show(Suplier supplier =null,bool coins_V = false)
	{
        Coins_V = coins_V;
        supplier_ = supplier;
        Complete = false;
		// Availability is reset before showing so the ready message logs again after the next
		// cache.
		Availaibe = false;
		Availaibe_temp = false;
		if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
		{
			Debug.Log ("Chartboost Ok");
			ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
		}
		else
		{
			ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
			Debug.Log ("Chartboost Fail");
			Server.Valid_Step();
		}

	}
    void didInitialize(bool status)
    {
        ChartBoost_Ads.status = status;
        isinit = true;
    }
    private void didCacheRewardedVideo(CBLocation location)
    {
        ChartBoost_Ads.Availaibe = true;
    }
    private void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        if (Coins_V)
        {
            GlobalStatic.server.Valid_Coins_V(supplier_);
        }
        else
        {
            GlobalStatic.server.Valid_Step_2(supplier_);
        }
        Complete = true;
        // Caching right after completion keeps a video ready for the next Show.
        ChartboostSDK.Chartboost.cacheRewardedVideo(CBLocation.Default);

    }
}
