using UnityEngine;
using StartApp;

public class StartApp_Ad : MonoBehaviour
{
	public static bool Availaibe;
	public static bool Coins_V;
	public static Suplier supplier_;

	private void Start()
	{
		Debug.Log ("StartApp  Init");
		StartAppAd.Init ();
		StartAppAd.LoadRewardedVideo ();
		StartAppAd.RewardedVideoLoaded += Loaded;
		StartAppAd.RewardedVideoCompleted += Completed;
	}
	private void OnDestroy()
	{
		StartAppAd.RewardedVideoLoaded -= Loaded;
		StartAppAd.RewardedVideoCompleted -= Completed;
	}
	private void Loaded()
	{
		StartApp_Ad.Availaibe = true;
		Debug.Log ("StartApp Ready");
	}
	/// <summary>
	/// The reward is given when the video completes, then the next one is loaded.
	/// </summary>
	private void Completed()
	{
		Debug.Log ("StartApp  Complete");
		if (Coins_V)
		{
			GlobalStatic.server.Valid_Coins_V(supplier_);
		}
		else
		{
			GlobalStatic.server.Valid_Step_2(supplier_);
		}
		StartAppAd.LoadRewardedVideo ();
	}
	/// <summary>
	/// With no ready video, Server.Valid_Step runs at once and a new load starts.
	/// </summary>
	public static void Show_Reward(Suplier supplier = null, bool coins_V = false)
	{
		StartApp_Ad.Coins_V = coins_V;
		StartApp_Ad.supplier_ = supplier;
		StartApp_Ad.Availaibe = false;
		if (StartAppAd.IsRewardedVideoReady ())
		{
			Debug.Log ("StartApp  Ok");
			StartAppAd.ShowRewardedVideo ();
		}
		else
		{
			StartAppAd.LoadRewardedVideo ();
			Server.Valid_Step ();
			Debug.Log ("StartApp  Fail");
		}
	}
}
