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
        foreach (Suplier supplier in GlobalStatic.SuplierList)
        {
            if (supplier != null && (supplier.Place == Ad_Place.Both || supplier.Place == Ad_Place.ShopOnly))
            {
                if ((supplier.Name == "Applovin" && Applovin_Ads.Availaibe) || (supplier.Name == "StartApp" && StartApp_Ad.Availaibe) || (supplier.Name == "Chartboost" && ChartBoost_Ads.Availaibe) || (supplier.Name == "Heyzap" && Heyzap_Ads.Availaibe) || (supplier.Name == "AdColony" && Adcolony_Ad.Availaibe))
                {
                    ready = true;
                }
            }
        }
        Gui.gui.Reward_G_B.interactable = ready && !GlobalStatic.CouldDown_Shop_Ad;
    }
}
