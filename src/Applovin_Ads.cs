/*
 * Drives AppLovin rewarded interstitials through static flags. Start initialises the SDK and names
 * Main Camera as the listener object. The event handler marks ads as available and grants the
 * reward when an ad closes. Update logs readiness and completion once each, using Availaibe_temp
 * so the ready message does not repeat.
 */
using UnityEngine;

public class Applovin_Ads : MonoBehaviour
{
	public static bool Availaibe;
	public static bool Complete;
	public static bool Availaibe_temp;
	public static bool Coins_V;
	public static Suplier supplier_;
	private void Update()
	{
		if (Applovin_Ads.Complete)
		{
			Debug.Log ("Applovin Complete");
			Applovin_Ads.Complete = false;
		}
		if (Applovin_Ads.Availaibe && !Applovin_Ads.Availaibe_temp)
		{
			Debug.Log ("Applovin Ready");
			Applovin_Ads.Availaibe_temp = true;
		}
	}
	private void Start()
	{
		AppLovin.InitializeSdk ();
		AppLovin.LoadRewardedInterstitial ();
		AppLovin.SetUnityAdListener ("Main Camera");
	}
    public void Show_()
    {
        Show();
    }
    public static void Show(Suplier supplier = null,bool coins_V=false)
	{
        Applovin_Ads.Coins_V = coins_V;
        Applovin_Ads.Complete = false;
        Applovin_Ads.supplier_ = supplier;
		// With no ready ad, a load is started and Server.Valid_Step is called right away instead
		// of waiting for a close event.
		if (AppLovin.IsIncentInterstitialReady ()) {
			Debug.Log ("Applovin Ok");
			AppLovin.ShowRewardedInterstitial ();
			Applovin_Ads.Availaibe = false;
			Applovin_Ads.Availaibe_temp = false;
		} else {
			Applovin_Ads.Availaibe = false;
			AppLovin.LoadRewardedInterstitial ();
			Server.Valid_Step ();
			Debug.Log ("Applovin Fail");
		}
	}
	private void onAppLovinEventReceived(string ev)
	{
        // Reward-approval events are matched first so they reach none of the later branches.
        if (ev.Contains ("REWARDAPPROVEDINFO")) {
		} else if (ev.Contains ("LOADEDREWARDED")) {
			Applovin_Ads.Availaibe = true;
		} else if (!ev.Contains ("LOADREWARDEDFAILED") && ev.Contains ("HIDDENREWARDED")) {
            
            // This branch runs on an event containing HIDDENREWARDED but not LOADREWARDEDFAILED;
            // the reward kind follows the Coins_V value set in Show.
            if (Coins_V)
            {
                GlobalStatic.server.Valid_Coins_V(supplier_);
            }
            else
            {
                GlobalStatic.server.Valid_Step_2(supplier_);
            }
            Applovin_Ads.Complete = true;
			AppLovin.LoadRewardedInterstitial ();
		}
	}
}
