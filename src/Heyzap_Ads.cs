/*
 * Shows Heyzap rewarded ads: Start initializes the SDK and registers a listener, Show stores the
 * supplier and reward mode in static fields and plays a ready ad, and the listener reports a
 * completed view to the server and fetches another.
 */
using UnityEngine;
using Heyzap;


public class Heyzap_Ads : MonoBehaviour {

	public static bool Availaibe;
	public static bool Complete;

	public static bool Coins_V;
	public static Suplier supplier_;


	/// <summary>
	/// Uses the Coins_V and supplier_ left by the latest Show call to pick coin or step-two
	/// validation.
	/// </summary>
	private HZIncentivizedAd.AdDisplayListener listener = new HZIncentivizedAd.AdDisplayListener ((string adState, string adTag) => {
        if (adState.Equals ("incentivized_result_complete")) {
			if (Coins_V) {GlobalStatic.server.Valid_Coins_V (supplier_); } else {GlobalStatic.server.Valid_Step_2 (supplier_); }
			Complete_ ();
            HZIncentivizedAd.Fetch();
        }
        if (adState.Equals ("incentivized_result_incomplete")){}
    });

    private static HZIncentivizedAd.AdDisplayListener fe;

	void Update () {
        // Availaibe makes this log once per ready ad; Show clears it.
        if (HZIncentivizedAd.IsAvailable() && !Availaibe)
        {
			Availaibe = true;
            Debug.Log("Heyzap Ready");
        }
	}


	public void Show_ (){
		Show ();
	}


	void Start () {
        Debug.Log("Heyzap  Init");
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZIncentivizedAd.Fetch();
        HZIncentivizedAd.SetDisplayListener(listener);
	}






	public static void Complete_(){
		Debug.Log ("Heyzap  Complete");
		Complete = true;
	}


	public static void Show (Suplier supplier = null, bool coins_V = false) {
		Coins_V = coins_V;
		Complete = false;
		supplier_ = supplier;
        Availaibe = false;

		// With no ad ready, the server is still notified and a new fetch starts.
		if ( HZIncentivizedAd.IsAvailable () ) {
			Debug.Log ("Heyzap  Ok");
			HZIncentivizedAd.Show ();
        }
        else
        {
			Server.Valid_Step ();
			Debug.Log ("Heyzap  Fail");
            HZIncentivizedAd.Fetch();
        }
    }

}
