using UnityEngine;

/// <summary>
/// The shop's "watch a video for gold" slot. Server.Valid_Coins_V disables the button and starts
/// the 30 s cool-down; Up, called by Gui.FixedUpdate while the shop is open, enables it again once
/// the cool-down is off and a network allowed in the shop has an ad ready, as Server.Video_Coins
/// tests it.
/// </summary>
public class videoGold : MonoBehaviour
{
    public void Up()
    {
        bool ready = false;
        foreach (Suplier S in GlobalStatic.SuplierList)
        {
            if (S != null && (S.Place == Ad_Place.Both || S.Place == Ad_Place.ShopOnly))
            {
                if ((S.Name == "Applovin" && Applovin_Ads.Availaibe) || (S.Name == "StartApp" && StartApp_Ad.Availaibe) || (S.Name == "Chartboost" && ChartBoost_Ads.Availaibe) || (S.Name == "Heyzap" && Heyzap_Ads.Availaibe) || (S.Name == "AdColony" && Adcolony_Ad.Availaibe))
                {
                    ready = true;
                }
            }
        }
        Gui.gui.Reward_G_B.interactable = ready && !GlobalStatic.CouldDown_Shop_Ad;
    }
}
