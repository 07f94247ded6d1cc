/*
 * Wraps AdColony interstitials in static state. A request fills _ad through the request callback.
 * Show either plays that ad, or calls Server.Valid_Step and requests another. The close callback
 * then grants the reward picked by Coins_V, using the stored supplier. Start must run before Show,
 * since it configures the SDK and subscribes the close handler.
 */
using UnityEngine;

public class Adcolony_Ad : MonoBehaviour
{
	public static bool Availaibe;
	public static bool Complete;
	public static AdColony.InterstitialAd _ad = null;
	public static bool Coins_V;
	public static Suplier supplier_;
	private System.Action<AdColony.InterstitialAd> closed;
	private void ConfigureAds()
	{
		AdColony.Ads.Configure("YOUR_ADCOLONY_APP_ID", null, new string[]
		{
			"YOUR_ADCOLONY_ZONE_ID"
		});
		// The ad arrives asynchronously, and Show can only play it once this callback has stored
		// it.
		AdColony.Ads.OnRequestInterstitial += delegate(AdColony.InterstitialAd ad)
		{
			Adcolony_Ad._ad = ad;
			Adcolony_Ad.Availaibe = true;
            Availaibelog();
        };
	}
    void Availaibelog()
    {
        Debug.Log("AdColony Ready");
    }
	public static void RequestAd()
	{
		AdColony.Ads.RequestInterstitialAd("YOUR_ADCOLONY_ZONE_ID", null);
	}
	public static void Show(Suplier supplier = null,bool coins_V=false)
	{
        // These are stored before showing because the close handler runs later and needs to know
        // which reward to grant.
        Adcolony_Ad.Coins_V = coins_V;
        Adcolony_Ad.supplier_ = supplier;
        Adcolony_Ad.Complete = false;
		if (Adcolony_Ad._ad != null)
		{
			// An expired ad cannot be shown, so it is handled like a missing one: the step is
			// validated at once and a fresh ad is requested.
			if (Adcolony_Ad._ad.Expired)
			{
				Adcolony_Ad.Availaibe = false;
				Debug.Log("Adcolony  Fail");
				Adcolony_Ad.RequestAd();
				Server.Valid_Step();
				return;
			}
			Debug.Log("Adcolony  Ok");
			Adcolony_Ad.Availaibe = false;

			AdColony.Ads.ShowAd(Adcolony_Ad._ad);
		}
		else
		{
			Server.Valid_Step();
			Adcolony_Ad.Availaibe = false;
			Debug.Log("Adcolony  Fail");
			Adcolony_Ad.RequestAd();
		}
	}
	private void Start()
	{
		Debug.Log ("Adcolony  Init");
		this.ConfigureAds ();
		Adcolony_Ad.RequestAd ();
		closed = delegate (AdColony.InterstitialAd ad)
		{
            Complete_();
        };
		AdColony.Ads.OnClosed += closed;
	}
	/// <summary>
	/// OnClosed is static: a reloaded scene must not leave this instance subscribed.
	/// </summary>
	private void OnDestroy()
	{
		AdColony.Ads.OnClosed -= closed;
	}
    public void Show_()
    {
        Show();
    }
    public void Complete_()
    {
        Debug.Log("Adcolony  Complete");
        if (Coins_V)
        {
            GlobalStatic.server.Valid_Coins_V(supplier_);
        }
        else
        {
            GlobalStatic.server.Valid_Step_2(supplier_);
        }
        Complete = true;
        RequestAd();
        _ad = null;
    }
}
