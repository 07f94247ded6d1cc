/*
 * Holds the game's shared state in static fields and, when the component awakes, fills the upgrade
 * tables that give each shop item its name, text, price, sprite and bonus values. Only Img_Shop
 * and server_ are instance fields; everything else is static, so other scripts read Score, Gold,
 * the current levels or a table entry through the class name. Awake first copies the
 * inspector-assigned server into the static field, then builds each table region by region. Table
 * entries stay null until Awake has run, and Img_Shop must hold at least 43 sprites because
 * entries use indices up to 42. Pause and UnPause always set their two flags together.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using System;

/// <summary>
/// A MonoBehaviour only so that Unity calls Awake and the inspector can supply Img_Shop and
/// server_. All the state it exposes lives in static fields, so it is shared by every instance and
/// is not reset when a scene reloads. Awake assigns new Upgrade_Info objects to each table slot it
/// fills, so if a second instance awakes, its entries and sprites replace the first one's.
/// </summary>
public class GlobalStatic : MonoBehaviour
{
    /// <summary>
    /// Static copy of the inspector field server_, set at the start of Awake. It stays null until
    /// some instance has awoken.
    /// </summary>
    public static Server server;
    /// <summary>
    /// Fixed at 20 slots. Nothing in this class fills it, so every slot starts as null.
    /// </summary>
    public static Suplier[] SuplierList = new Suplier[20];
    public static bool CouldDown_Shop_Ad = false;
    public static RectTransform GUI3d;

    /// <summary>
    /// Score, Gold and Diamond are long, so large totals fit. Diamond starts at 25 while the others
    /// start at 0. cheat adds directly to Gold.
    /// </summary>
    public static long Score = 0;
    public static long Gold = 0;
    public static long Diamond = 25;
    public static int Taille = 0;
    /// <summary>
    /// Starts on the Dirt block and the wood hammer. Index 0 of Up_Infos_Blocks and Up_Infos_Hammer
    /// is likewise the zero-cost "Dirt Block" and "wood Hammer" entry.
    /// </summary>
    public static Blocks Current_Blocks = Blocks.Dirt;
    public static Hammer Current_Hammer = Hammer.wood;
    /// <summary>
    /// The level counters all start at 0. Index 0 of every upgrade table holds a Cost of 0 entry.
    /// </summary>
    public static int Current_lvl_Book_PTS = 0;
    public static int Current_lvl_Book_Gold = 0;
    public static int Current_lvl_moretap = 0;
    public static int Current_lvl_AutoBuild = 0;
    public static int Current_lvl_Sword = 0;
    public static int Current_lvl_luck = 0;
    public static int Current_lvl_MoreTime = 0;
    public static int Armor = 0;
    public static int LEVEL_Stage = 0;
    /// <summary>
    /// Starts as string.Empty, never null, so callers can concatenate or measure it without a null
    /// check.
    /// </summary>
    public static string Pseudo = string.Empty;

    /// <summary>
    /// Three on/off flags that start false. This class only declares them; it never reads or
    /// changes them.
    /// </summary>
    public static bool RainGold = false;
    public static bool Rage = false;
    public static bool Double_pts = false;

    /// <summary>
    /// Plain shared values with no logic in this class. DeadTime starts at 0.2 and buildallow
    /// starts true; the others start at 0.
    /// </summary>
    public static int moretap_B = 0;
    public static bool buildallow = true;
    public static float DeadTime = 0.2F;
    public static float OldTime = 0;

    /// <summary>
    /// Each upgrade table is a fixed-size array and holds more slots than Awake fills. Hammer fills
    /// indices 0 to 10 and Sword 0 to 3, so higher slots stay null. Check the entry for null before
    /// reading past the last filled index.
    /// </summary>
    public static Upgrade_Info[] Up_Infos_Hammer = new Upgrade_Info[20];
    public static Upgrade_Info[] Up_Infos_Sword = new Upgrade_Info[20];

    /// <summary>
    /// Blocks fills indices 0 to 28. Both book tables fill 0 to 98, moretap 0 to 1, AutoBuild 0 to
    /// 25, Lucky 0 to 11 and MoreTime 0 to 9. All other slots up to each array's length stay null.
    /// </summary>
    public static Upgrade_Info[] Up_Infos_Blocks = new Upgrade_Info[255];
    public static Upgrade_Info[] Up_Infos_Blook_Pts = new Upgrade_Info[255];
    public static Upgrade_Info[] Up_Infos_Blook_Gold = new Upgrade_Info[255];
    public static Upgrade_Info[] Up_Infos_moretap = new Upgrade_Info[50];
    public static Upgrade_Info[] Up_Infos_AutoBuild = new Upgrade_Info[35];
    public static Upgrade_Info[] Up_Infos_Lucky = new Upgrade_Info[25];
    public static Upgrade_Info[] Up_Infos_MoreTime = new Upgrade_Info[25];

    /// <summary>
    /// Three shared counters that start at 0. This class declares them but never uses them.
    /// </summary>
    public static int Tap_Step = 0;
    public static int Gold_Step = 0;
    public static int Pts_Step = 0;

    /// <summary>
    /// Static audio source shared by all scripts. Nothing in this class assigns it, so it stays
    /// null until other code sets it.
    /// </summary>
    public static AudioSource AudioSource;

    /// <summary>
    /// Inspector-assigned sprites that Awake places into the Sword, Hammer and Block entries. Awake
    /// reads indices 0 to 42, so the array needs at least 43 elements or Awake throws at the first
    /// missing index.
    /// </summary>
    public Sprite[] Img_Shop;
    /// <summary>
    /// isPause and ShopOpen start false. Pause and UnPause always set them to the same value.
    /// </summary>
    public static bool isPause = false;
    public static bool ShopOpen = false;

    /// <summary>
    /// Inspector slot for the server object. Awake publishes it through the static server field so
    /// other scripts need no reference to this component.
    /// </summary>
    public Server server_;

    /// <summary>
    /// Marks the game as paused and the shop as open in one call, so the two flags never disagree
    /// after it returns.
    /// </summary>
    public static void Pause()
    {
        isPause = true;
        ShopOpen = true;
    }

    /// <summary>
    /// Clears both flags in the reverse of Pause. Calling it when nothing is paused does no harm
    /// because it only assigns false.
    /// </summary>
    public static void UnPause()
    {
        isPause = false;
        ShopOpen = false;
    }

    /// <summary>
    /// Adds ten million to the static Gold total, with no upper limit or other side effect. Because
    /// Gold is a long, repeated calls will not overflow in any realistic number of uses.
    /// </summary>
    public void cheat()
    {
        GlobalStatic.Gold += 10000000;
    }

    /// <summary>
    /// Runs once per instance before that instance's Start. It sets the static server, then fills
    /// each table in the order the regions appear. The Block region must stay in index order,
    /// because each entry's bonuses are built from the entry before it. It never resets Score, Gold
    /// or the level counters.
    /// </summary>
    void Awake()
    {
        // This is assigned first, so the static server is set even if a later step throws, for
        // example when Img_Shop is too short.
        server = server_;
        #region increase time upgrade
        // Index 0 is the free starting entry with Cost 0. Indices 1 to 9 share its name and text
        // and differ only in Cost, which rises from 4000 to 400000. None of them sets a sprite or
        // a bonus.
        Up_Infos_MoreTime[0] = new Upgrade_Info();
        Up_Infos_MoreTime[0].Name = "More Potion time ";
        // The "\n" splits the text into two lines, "Add 1 second " and "to potion duration ".
        Up_Infos_MoreTime[0].Description = "Add 1 second " + "\n" + "to potion duration ";
        Up_Infos_MoreTime[0].Type = Upgrade.MoreTime;
        Up_Infos_MoreTime[0].Cost = 0;
        Up_Infos_MoreTime[0].sprite = null;
        Up_Infos_MoreTime[0].Bonus_1 = 0;
        Up_Infos_MoreTime[0].Bonus_2 = 0;

        Up_Infos_MoreTime[1] = new Upgrade_Info();
        Up_Infos_MoreTime[1].Name = "More Potion time ";
        Up_Infos_MoreTime[1].Description = "Add 1 second " + "\n" + "to potion duration ";
        Up_Infos_MoreTime[1].Type = Upgrade.MoreTime;
        Up_Infos_MoreTime[1].Cost = 4000;
        Up_Infos_MoreTime[1].sprite = null;
        Up_Infos_MoreTime[1].Bonus_1 = 0;
        Up_Infos_MoreTime[1].Bonus_2 = 0;

        Up_Infos_MoreTime[2] = new Upgrade_Info();
        Up_Infos_MoreTime[2].Name = "More Potion time ";
        Up_Infos_MoreTime[2].Description = "Add 1 second " + "\n" + "to potion duration ";
        Up_Infos_MoreTime[2].Type = Upgrade.MoreTime;
        Up_Infos_MoreTime[2].Cost = 8000;
        Up_Infos_MoreTime[2].sprite = null;
        Up_Infos_MoreTime[2].Bonus_1 = 0;
        Up_Infos_MoreTime[2].Bonus_2 = 0;

        Up_Infos_MoreTime[3] = new Upgrade_Info();
        Up_Infos_MoreTime[3].Name = "More Potion time ";
        Up_Infos_MoreTime[3].Description = "Add 1 second " + "\n" + "to potion duration ";
        Up_Infos_MoreTime[3].Type = Upgrade.MoreTime;
        Up_Infos_MoreTime[3].Cost = 16000;
        Up_Infos_MoreTime[3].sprite = null;
        Up_Infos_MoreTime[3].Bonus_1 = 0;
        Up_Infos_MoreTime[3].Bonus_2 = 0;

        Up_Infos_MoreTime[4] = new Upgrade_Info();
        Up_Infos_MoreTime[4].Name = "More Potion time ";
        Up_Infos_MoreTime[4].Description = "Add 1 second " + "\n" + "to potion duration ";
        Up_Infos_MoreTime[4].Type = Upgrade.MoreTime;
        Up_Infos_MoreTime[4].Cost = 32000;
        Up_Infos_MoreTime[4].sprite = null;
        Up_Infos_MoreTime[4].Bonus_1 = 0;
        Up_Infos_MoreTime[4].Bonus_2 = 0;

        Up_Infos_MoreTime[5] = new Upgrade_Info();
        Up_Infos_MoreTime[5].Name = "More Potion time ";
        Up_Infos_MoreTime[5].Description = "Add 1 second " + "\n" + "to potion duration ";
        Up_Infos_MoreTime[5].Type = Upgrade.MoreTime;
        Up_Infos_MoreTime[5].Cost = 60000;
        Up_Infos_MoreTime[5].sprite = null;
        Up_Infos_MoreTime[5].Bonus_1 = 0;
        Up_Infos_MoreTime[5].Bonus_2 = 0;

        Up_Infos_MoreTime[6] = new Upgrade_Info();
        Up_Infos_MoreTime[6].Name = "More Potion time ";
        Up_Infos_MoreTime[6].Description = "Add 1 second " + "\n" + "to potion duration ";
        Up_Infos_MoreTime[6].Type = Upgrade.MoreTime;
        Up_Infos_MoreTime[6].Cost = 90000;
        Up_Infos_MoreTime[6].sprite = null;
        Up_Infos_MoreTime[6].Bonus_1 = 0;
        Up_Infos_MoreTime[6].Bonus_2 = 0;

        Up_Infos_MoreTime[7] = new Upgrade_Info();
        Up_Infos_MoreTime[7].Name = "More Potion time ";
        Up_Infos_MoreTime[7].Description = "Add 1 second " + "\n" + "to potion duration ";
        Up_Infos_MoreTime[7].Type = Upgrade.MoreTime;
        Up_Infos_MoreTime[7].Cost = 140000;
        Up_Infos_MoreTime[7].sprite = null;
        Up_Infos_MoreTime[7].Bonus_1 = 0;
        Up_Infos_MoreTime[7].Bonus_2 = 0;

        Up_Infos_MoreTime[8] = new Upgrade_Info();
        Up_Infos_MoreTime[8].Name = "More Potion time ";
        Up_Infos_MoreTime[8].Description = "Add 1 second " + "\n" + "to potion duration ";
        Up_Infos_MoreTime[8].Type = Upgrade.MoreTime;
        Up_Infos_MoreTime[8].Cost = 200000;
        Up_Infos_MoreTime[8].sprite = null;
        Up_Infos_MoreTime[8].Bonus_1 = 0;
        Up_Infos_MoreTime[8].Bonus_2 = 0;

        Up_Infos_MoreTime[9] = new Upgrade_Info();
        Up_Infos_MoreTime[9].Name = "More Potion time ";
        Up_Infos_MoreTime[9].Description = "Add 1 second " + "\n" + "to potion duration ";
        Up_Infos_MoreTime[9].Type = Upgrade.MoreTime;
        Up_Infos_MoreTime[9].Cost = 400000;
        Up_Infos_MoreTime[9].sprite = null;
        Up_Infos_MoreTime[9].Bonus_1 = 0;
        Up_Infos_MoreTime[9].Bonus_2 = 0;
        #endregion

        #region Lucky Upgrade
        // Twelve entries, 0 to 11, all with the same name and no sprite or bonus. Cost climbs from
        // 0 through 800, 2500, 5000 and up to 320000 at index 11.
        Up_Infos_Lucky[0] = new Upgrade_Info();
        Up_Infos_Lucky[0].Name = "Lucky !";
        // Unlike indices 1 to 11, this text has no "\n", so it shows on a single line.
        Up_Infos_Lucky[0].Description = "Increase the chance to get a bonus ";
        Up_Infos_Lucky[0].Type = Upgrade.Lucky;
        Up_Infos_Lucky[0].Cost = 0;
        Up_Infos_Lucky[0].sprite = null;
        Up_Infos_Lucky[0].Bonus_1 = 0;
        Up_Infos_Lucky[0].Bonus_2 = 0;

        Up_Infos_Lucky[1] = new Upgrade_Info();
        Up_Infos_Lucky[1].Name = "Lucky !";
        Up_Infos_Lucky[1].Description = "Increase the chance " + "\n" + "to get a bonus ";
        Up_Infos_Lucky[1].Type = Upgrade.Lucky;
        Up_Infos_Lucky[1].Cost = 800;
        Up_Infos_Lucky[1].sprite = null;
        Up_Infos_Lucky[1].Bonus_1 = 0;
        Up_Infos_Lucky[1].Bonus_2 = 0;

        Up_Infos_Lucky[2] = new Upgrade_Info();
        Up_Infos_Lucky[2].Name = "Lucky !";
        Up_Infos_Lucky[2].Description = "Increase the chance " + "\n" + "to get a bonus ";
        Up_Infos_Lucky[2].Type = Upgrade.Lucky;
        Up_Infos_Lucky[2].Cost = 2500;
        Up_Infos_Lucky[2].sprite = null;
        Up_Infos_Lucky[2].Bonus_1 = 0;
        Up_Infos_Lucky[2].Bonus_2 = 0;

        Up_Infos_Lucky[3] = new Upgrade_Info();
        Up_Infos_Lucky[3].Name = "Lucky !";
        Up_Infos_Lucky[3].Description = "Increase the chance " + "\n" + "to get a bonus ";
        Up_Infos_Lucky[3].Type = Upgrade.Lucky;
        Up_Infos_Lucky[3].Cost = 5000;
        Up_Infos_Lucky[3].sprite = null;
        Up_Infos_Lucky[3].Bonus_1 = 0;
        Up_Infos_Lucky[3].Bonus_2 = 0;

        Up_Infos_Lucky[4] = new Upgrade_Info();
        Up_Infos_Lucky[4].Name = "Lucky !";
        Up_Infos_Lucky[4].Description = "Increase the chance " + "\n" + "to get a bonus ";
        Up_Infos_Lucky[4].Type = Upgrade.Lucky;
        Up_Infos_Lucky[4].Cost = 7500;
        Up_Infos_Lucky[4].sprite = null;
        Up_Infos_Lucky[4].Bonus_1 = 0;
        Up_Infos_Lucky[4].Bonus_2 = 0;

        Up_Infos_Lucky[5] = new Upgrade_Info();
        Up_Infos_Lucky[5].Name = "Lucky !";
        Up_Infos_Lucky[5].Description = "Increase the chance " + "\n" + "to get a bonus ";
        Up_Infos_Lucky[5].Type = Upgrade.Lucky;
        Up_Infos_Lucky[5].Cost = 12500;
        Up_Infos_Lucky[5].sprite = null;
        Up_Infos_Lucky[5].Bonus_1 = 0;
        Up_Infos_Lucky[5].Bonus_2 = 0;

        Up_Infos_Lucky[6] = new Upgrade_Info();
        Up_Infos_Lucky[6].Name = "Lucky !";
        Up_Infos_Lucky[6].Description = "Increase the chance " + "\n" + "to get a bonus ";
        Up_Infos_Lucky[6].Type = Upgrade.Lucky;
        Up_Infos_Lucky[6].Cost = 17500;
        Up_Infos_Lucky[6].sprite = null;
        Up_Infos_Lucky[6].Bonus_1 = 0;
        Up_Infos_Lucky[6].Bonus_2 = 0;

        Up_Infos_Lucky[7] = new Upgrade_Info();
        Up_Infos_Lucky[7].Name = "Lucky !";
        Up_Infos_Lucky[7].Description = "Increase the chance " + "\n" + "to get a bonus ";
        Up_Infos_Lucky[7].Type = Upgrade.Lucky;
        Up_Infos_Lucky[7].Cost = 45000;
        Up_Infos_Lucky[7].sprite = null;
        Up_Infos_Lucky[7].Bonus_1 = 0;
        Up_Infos_Lucky[7].Bonus_2 = 0;

        Up_Infos_Lucky[8] = new Upgrade_Info();
        Up_Infos_Lucky[8].Name = "Lucky !";
        Up_Infos_Lucky[8].Description = "Increase the chance " + "\n" + "to get a bonus ";
        Up_Infos_Lucky[8].Type = Upgrade.Lucky;
        Up_Infos_Lucky[8].Cost = 60000;
        Up_Infos_Lucky[8].sprite = null;
        Up_Infos_Lucky[8].Bonus_1 = 0;
        Up_Infos_Lucky[8].Bonus_2 = 0;

        Up_Infos_Lucky[9] = new Upgrade_Info();
        Up_Infos_Lucky[9].Name = "Lucky !";
        Up_Infos_Lucky[9].Description = "Increase the chance " + "\n" + "to get a bonus ";
        Up_Infos_Lucky[9].Type = Upgrade.Lucky;
        Up_Infos_Lucky[9].Cost = 90000;
        Up_Infos_Lucky[9].sprite = null;
        Up_Infos_Lucky[9].Bonus_1 = 0;
        Up_Infos_Lucky[9].Bonus_2 = 0;

        Up_Infos_Lucky[10] = new Upgrade_Info();
        Up_Infos_Lucky[10].Name = "Lucky !";
        Up_Infos_Lucky[10].Description = "Increase the chance " + "\n" + "to get a bonus ";
        Up_Infos_Lucky[10].Type = Upgrade.Lucky;
        Up_Infos_Lucky[10].Cost = 180000;
        Up_Infos_Lucky[10].sprite = null;
        Up_Infos_Lucky[10].Bonus_1 = 0;
        Up_Infos_Lucky[10].Bonus_2 = 0;

        Up_Infos_Lucky[11] = new Upgrade_Info();
        Up_Infos_Lucky[11].Name = "Lucky !";
        Up_Infos_Lucky[11].Description = "Increase the chance " + "\n" + "to get a bonus ";
        Up_Infos_Lucky[11].Type = Upgrade.Lucky;
        Up_Infos_Lucky[11].Cost = 320000;
        Up_Infos_Lucky[11].sprite = null;
        Up_Infos_Lucky[11].Bonus_1 = 0;
        Up_Infos_Lucky[11].Bonus_2 = 0;
        #endregion

        #region Sword Upgrade
        // Four sword tiers, 0 to 3, costing 0, 7500, 60000 and 170000. They are the only entries
        // in this method, besides Hammer and Block, that take a sprite from Img_Shop.
        Up_Infos_Sword[0] = new Upgrade_Info();
        Up_Infos_Sword[0].Name = "Shit Sword";
        Up_Infos_Sword[0].Description = "Buy Sword for destroy Glass ";
        Up_Infos_Sword[0].Type = Upgrade.Sword;
        Up_Infos_Sword[0].Cost = 0;
        // Indices 0 and 1 both use Img_Shop[32]. Tiers 2 and 3 use Img_Shop[33] and Img_Shop[34].
        Up_Infos_Sword[0].sprite = Img_Shop[32];
        Up_Infos_Sword[0].Bonus_1 = 0;
        Up_Infos_Sword[0].Bonus_2 = 0;

        Up_Infos_Sword[1] = new Upgrade_Info();
        Up_Infos_Sword[1].Name = "Sword";
        Up_Infos_Sword[1].Description = "Bonuses blocks are " + "\n" + "easier to destroy ";
        Up_Infos_Sword[1].Type = Upgrade.Sword;
        Up_Infos_Sword[1].Cost = 7500;
        Up_Infos_Sword[1].sprite = Img_Shop[32];
        Up_Infos_Sword[1].Bonus_1 = 0;
        Up_Infos_Sword[1].Bonus_2 = 0;

        Up_Infos_Sword[2] = new Upgrade_Info();
        Up_Infos_Sword[2].Name = "Upgrade Gold Sword";
        Up_Infos_Sword[2].Description = "Upgrade Sword " + "\n" + "for easy destroy Glass ";
        Up_Infos_Sword[2].Type = Upgrade.Sword;
        Up_Infos_Sword[2].Cost = 60000;
        Up_Infos_Sword[2].sprite = Img_Shop[33];
        Up_Infos_Sword[2].Bonus_1 = 0;
        Up_Infos_Sword[2].Bonus_2 = 0;

        Up_Infos_Sword[3] = new Upgrade_Info();
        Up_Infos_Sword[3].Name = "Upgrade Diament Sword";
        Up_Infos_Sword[3].Description = "Upgrade Sword " + "\n" + "for easy destroy Glass ";
        Up_Infos_Sword[3].Type = Upgrade.Sword;
        Up_Infos_Sword[3].Cost = 170000;
        Up_Infos_Sword[3].sprite = Img_Shop[34];
        Up_Infos_Sword[3].Bonus_1 = 0;
        Up_Infos_Sword[3].Bonus_2 = 0;
        #endregion

        #region AutoBuild Upgrade
        // Index 0 is the free entry and is the only AutoBuild entry with Bonus_1 set to 1. The
        // loop below gives every later entry a Bonus_1 of 0.
        Up_Infos_AutoBuild[0] = new Upgrade_Info();
        Up_Infos_AutoBuild[0].Name = "Auto Tap!";
        Up_Infos_AutoBuild[0].Description = "Blocks build" + "\n" + "automatically";
        Up_Infos_AutoBuild[0].Type = Upgrade.AutoClick;
        Up_Infos_AutoBuild[0].Cost = 0;
        Up_Infos_AutoBuild[0].sprite = null;
        Up_Infos_AutoBuild[0].Bonus_1 = 1;
        Up_Infos_AutoBuild[0].Bonus_2 = 0;

        // Fills indices 1 to 25, so indices 26 to 34 of the 35-slot array stay null.
        for (int i = 1; i < 26; i++)
        {
            Up_Infos_AutoBuild[i] = new Upgrade_Info();
            Up_Infos_AutoBuild[i].Name = "Auto Tap!";
            Up_Infos_AutoBuild[i].Description = "Blocks build" + "\n" + "automatically";
            Up_Infos_AutoBuild[i].Type = Upgrade.AutoClick;
            // The price grows linearly by 4200 per index. For example, i = 1 gives 1000 + 4200 =
            // 5200, and i = 25 gives 1000 + 105000 = 106000.
            Up_Infos_AutoBuild[i].Cost = 1000 + 4200 * i;
            Up_Infos_AutoBuild[i].sprite = null;
            Up_Infos_AutoBuild[i].Bonus_1 = 0;
            Up_Infos_AutoBuild[i].Bonus_2 = 0;
        }
        #endregion

        #region MoreTap Upgrade
        // Only two entries: a free index 0 and index 1 at 750000. All later slots of the 50-slot
        // array stay null.
        Up_Infos_moretap[0] = new Upgrade_Info();
        Up_Infos_moretap[0].Name = "Double Tap";
        Up_Infos_moretap[0].Description = "2x more blocks " + "\n" + "for each tap";
        Up_Infos_moretap[0].Type = Upgrade.MoreTap;
        Up_Infos_moretap[0].Cost = 0;
        Up_Infos_moretap[0].sprite = null;
        Up_Infos_moretap[0].Bonus_1 = 0;
        Up_Infos_moretap[0].Bonus_2 = 0;

        Up_Infos_moretap[1] = new Upgrade_Info();
        Up_Infos_moretap[1].Name = "Double Tap";
        Up_Infos_moretap[1].Description = "2x more blocks " + "\n" + "for each tap";
        Up_Infos_moretap[1].Type = Upgrade.MoreTap;
        Up_Infos_moretap[1].Cost = 750000;
        Up_Infos_moretap[1].sprite = null;
        Up_Infos_moretap[1].Bonus_1 = 0;
        Up_Infos_moretap[1].Bonus_2 = 0;
        #endregion

        #region Gold Upgrade
        // Index 0 is the free "Finance lesson" with Bonus_1 0, and index 1 costs 80 with Bonus_1
        // 1. The five loops that follow fill indices 2 to 98. Each loop starts on the last index
        // of the loop before it, so that shared index ends up with the later loop's values.
        Up_Infos_Blook_Gold[0] = new Upgrade_Info();
        Up_Infos_Blook_Gold[0].Name = "Finance lesson";
        Up_Infos_Blook_Gold[0].Description = "Upgrade your gold rate";
        Up_Infos_Blook_Gold[0].Type = Upgrade.book_gold;
        Up_Infos_Blook_Gold[0].Cost = 0;
        Up_Infos_Blook_Gold[0].sprite = null;
        Up_Infos_Blook_Gold[0].Bonus_1 = 0;
        Up_Infos_Blook_Gold[0].Bonus_2 = 0;

        Up_Infos_Blook_Gold[1] = new Upgrade_Info();
        Up_Infos_Blook_Gold[1].Name = "Financial lesson";
        Up_Infos_Blook_Gold[1].Description = "Upgrade your gold rate";
        Up_Infos_Blook_Gold[1].Type = Upgrade.book_gold;
        Up_Infos_Blook_Gold[1].Cost = 80;
        Up_Infos_Blook_Gold[1].sprite = null;
        Up_Infos_Blook_Gold[1].Bonus_1 = 1;
        Up_Infos_Blook_Gold[1].Bonus_2 = 0;

        // Fills indices 2 to 9 with Bonus_1 equal to the index. Index 9 is rewritten by the next
        // loop.
        for (int i = 2; i < 10; i++)
        {
            Up_Infos_Blook_Gold[i] = new Upgrade_Info();
            Up_Infos_Blook_Gold[i].Name = "Financial lesson";
            Up_Infos_Blook_Gold[i].Description = "Upgrade your gold rate";
            Up_Infos_Blook_Gold[i].Type = Upgrade.book_gold;
            // i / 2 is integer division, so the price rises in steps: i = 2 gives 80*2*1 = 160, i
            // = 3 gives 240, i = 4 gives 80*4*2 = 640, and i = 5 gives 800.
            Up_Infos_Blook_Gold[i].Cost = 80 * i * (i / 2);
            Up_Infos_Blook_Gold[i].sprite = null;
            Up_Infos_Blook_Gold[i].Bonus_1 = i;
            Up_Infos_Blook_Gold[i].Bonus_2 = 0;
        }
        // Fills indices 9 to 19. Index 9 now gets Bonus_1 = 2*9 - 8 = 10 instead of 9, and Cost
        // 80*9*4 = 2880. Index 19 is rewritten by the next loop.
        for (int i = 9; i < 20; i++)
        {
            Up_Infos_Blook_Gold[i] = new Upgrade_Info();
            Up_Infos_Blook_Gold[i].Name = "Financial lesson";
            Up_Infos_Blook_Gold[i].Description = "Upgrade your gold rate";
            Up_Infos_Blook_Gold[i].Type = Upgrade.book_gold;
            Up_Infos_Blook_Gold[i].Cost = 80 * i * (i / 2);
            Up_Infos_Blook_Gold[i].sprite = null;
            // The offset keeps the bonus rising by one where loops meet. The next loop's formula
            // gives 3*19 - 26 = 31 at index 19, where this one gives 30.
            Up_Infos_Blook_Gold[i].Bonus_1 = 2 * i - 8;
            Up_Infos_Blook_Gold[i].Bonus_2 = 0;
        }
        // Fills indices 19 to 29 with Bonus_1 = 3*i - 26, so index 19 ends with 31. Index 29 is
        // rewritten by the next loop.
        for (int i = 19; i < 30; i++)
        {
            Up_Infos_Blook_Gold[i] = new Upgrade_Info();
            Up_Infos_Blook_Gold[i].Name = "Financial lesson";
            Up_Infos_Blook_Gold[i].Description = "Upgrade your gold rate";
            Up_Infos_Blook_Gold[i].Type = Upgrade.book_gold;
            // Here the division is in float and the result is truncated by the int cast. For i =
            // 19: 80*19 = 1520, times 19/1.8, which is about 10.56, gives about 16044. The integer
            // formula above would have given 13680.
            Up_Infos_Blook_Gold[i].Cost = (int)(80 * i * (i / 1.8f));
            Up_Infos_Blook_Gold[i].sprite = null;
            Up_Infos_Blook_Gold[i].Bonus_1 = 3 * i - 26;
            Up_Infos_Blook_Gold[i].Bonus_2 = 0;
        }
        // Fills indices 29 to 39 with Bonus_1 = 4*i - 54. Index 29 ends with 62, where the loop
        // before gave 61. Index 39 is rewritten by the last loop.
        for (int i = 29; i < 40; i++)
        {
            Up_Infos_Blook_Gold[i] = new Upgrade_Info();
            Up_Infos_Blook_Gold[i].Name = "Finance lesson";
            Up_Infos_Blook_Gold[i].Description = "Upgrade your gold rate";
            Up_Infos_Blook_Gold[i].Type = Upgrade.book_gold;
            // For i = 29: 80*29 = 2320, times 29/1.6 = 18.125, gives 42050 after truncation.
            Up_Infos_Blook_Gold[i].Cost = (int)(80 * i * (i / 1.6f));
            Up_Infos_Blook_Gold[i].sprite = null;
            Up_Infos_Blook_Gold[i].Bonus_1 = 4 * i - 54;
            Up_Infos_Blook_Gold[i].Bonus_2 = 0;
        }
        // Fills indices 39 to 98 with Bonus_1 = 5*i - 92. Index 39 ends with 103 and index 98 with
        // 398, and slots 99 to 254 stay null. The name switches back to "Finance lesson" from the
        // fourth loop on.
        for (int i = 39; i < 99; i++)
        {
            Up_Infos_Blook_Gold[i] = new Upgrade_Info();
            Up_Infos_Blook_Gold[i].Name = "Finance lesson";
            Up_Infos_Blook_Gold[i].Description = "Upgrade your gold rate";
            Up_Infos_Blook_Gold[i].Type = Upgrade.book_gold;
            // The divisor shrinks from 1.8 to 1.6 to 1.4 across the loops, so prices rise faster
            // at higher indices. For i = 39, 3120 times about 27.86 gives roughly 86900, and index
            // 98 costs roughly 548800.
            Up_Infos_Blook_Gold[i].Cost = (int)(80 * i * (i / 1.4f));
            Up_Infos_Blook_Gold[i].sprite = null;
            Up_Infos_Blook_Gold[i].Bonus_1 = 5 * i - 92;
            Up_Infos_Blook_Gold[i].Bonus_2 = 0;
        }
        #endregion

        #region PTS Upgrade
        // Builds the score-rate book with the same layout as the gold book: a free index 0, index
        // 1 at 80 with Bonus_1 1, then five loops that overlap on indices 9, 19, 29 and 39. Costs
        // and Bonus_1 values match the gold table index for index; only the name, text and Type
        // differ.
        Up_Infos_Blook_Pts[0] = new Upgrade_Info();
        Up_Infos_Blook_Pts[0].Name = "Architecture lesson";
        Up_Infos_Blook_Pts[0].Description = "Upgrade your score rate";
        Up_Infos_Blook_Pts[0].Type = Upgrade.book_archi;
        Up_Infos_Blook_Pts[0].Cost = 0;
        Up_Infos_Blook_Pts[0].sprite = null;
        Up_Infos_Blook_Pts[0].Bonus_1 = 0;
        Up_Infos_Blook_Pts[0].Bonus_2 = 0;

        Up_Infos_Blook_Pts[1] = new Upgrade_Info();
        Up_Infos_Blook_Pts[1].Name = "Architecture lesson";
        Up_Infos_Blook_Pts[1].Description = "Upgrade your score rate";
        Up_Infos_Blook_Pts[1].Type = Upgrade.book_archi;
        Up_Infos_Blook_Pts[1].Cost = 80;
        Up_Infos_Blook_Pts[1].sprite = null;
        Up_Infos_Blook_Pts[1].Bonus_1 = 1;
        Up_Infos_Blook_Pts[1].Bonus_2 = 0;

        // Same integer-division pricing as the gold book. For example, i = 4 gives 80*4*2 = 640
        // and Bonus_1 4.
        for (int i = 2; i < 10; i++)
        {
            Up_Infos_Blook_Pts[i] = new Upgrade_Info();
            Up_Infos_Blook_Pts[i].Name = "Architecture lesson";
            Up_Infos_Blook_Pts[i].Description = "Upgrade your score rate";
            Up_Infos_Blook_Pts[i].Type = Upgrade.book_archi;
            Up_Infos_Blook_Pts[i].Cost = 80 * i * (i / 2);
            Up_Infos_Blook_Pts[i].sprite = null;
            Up_Infos_Blook_Pts[i].Bonus_1 = i;
            Up_Infos_Blook_Pts[i].Bonus_2 = 0;
        }
        // Index 9 is rewritten here with Bonus_1 10 and Cost 2880, as in the gold table.
        for (int i = 9; i < 20; i++)
        {
            Up_Infos_Blook_Pts[i] = new Upgrade_Info();
            Up_Infos_Blook_Pts[i].Name = "Architecture lesson";
            Up_Infos_Blook_Pts[i].Description = "Upgrade your score rate";
            Up_Infos_Blook_Pts[i].Type = Upgrade.book_archi;
            Up_Infos_Blook_Pts[i].Cost = 80 * i * (i / 2);
            Up_Infos_Blook_Pts[i].sprite = null;
            Up_Infos_Blook_Pts[i].Bonus_1 = 2 * i - 8;
            Up_Infos_Blook_Pts[i].Bonus_2 = 0;
        }
        // Float pricing with truncation begins at index 19, which ends with Bonus_1 31 and a Cost
        // of about 16044.
        for (int i = 19; i < 30; i++)
        {
            Up_Infos_Blook_Pts[i] = new Upgrade_Info();
            Up_Infos_Blook_Pts[i].Name = "Architecture lesson";
            Up_Infos_Blook_Pts[i].Description = "Upgrade your score rate";
            Up_Infos_Blook_Pts[i].Type = Upgrade.book_archi;
            Up_Infos_Blook_Pts[i].Cost = (int)(80 * i * (i / 1.8f));
            Up_Infos_Blook_Pts[i].sprite = null;
            Up_Infos_Blook_Pts[i].Bonus_1 = 3 * i - 26;
            Up_Infos_Blook_Pts[i].Bonus_2 = 0;
        }
        // Index 29 ends with Bonus_1 4*29 - 54 = 62 and Cost 42050.
        for (int i = 29; i < 40; i++)
        {
            Up_Infos_Blook_Pts[i] = new Upgrade_Info();
            Up_Infos_Blook_Pts[i].Name = "Architecture lesson";
            Up_Infos_Blook_Pts[i].Description = "Upgrade your score rate";
            Up_Infos_Blook_Pts[i].Type = Upgrade.book_archi;
            Up_Infos_Blook_Pts[i].Cost = (int)(80 * i * (i / 1.6f));
            Up_Infos_Blook_Pts[i].sprite = null;
            Up_Infos_Blook_Pts[i].Bonus_1 = 4 * i - 54;
            Up_Infos_Blook_Pts[i].Bonus_2 = 0;
        }
        // The last loop sets indices 39 to 98, so Bonus_1 runs from 103 up to 398. Slots 99 to 254
        // stay null.
        for (int i = 39; i < 99; i++)
        {
            Up_Infos_Blook_Pts[i] = new Upgrade_Info();
            Up_Infos_Blook_Pts[i].Name = "Architecture lesson";
            Up_Infos_Blook_Pts[i].Description = "Upgrade your score rate";
            Up_Infos_Blook_Pts[i].Type = Upgrade.book_archi;
            Up_Infos_Blook_Pts[i].Cost = (int)(80 * i * (i / 1.4f));
            Up_Infos_Blook_Pts[i].sprite = null;
            Up_Infos_Blook_Pts[i].Bonus_1 = 5 * i - 92;
            Up_Infos_Blook_Pts[i].Bonus_2 = 0;
        }
        #endregion

        #region Hammer Upgrade
        // Eleven hammer tiers, 0 to 10. Each has its own price and fixed Bonus_1 and Bonus_2
        // values, running from 0/0 on the free wood hammer to 250/150 on the last tier at 1200000.
        Up_Infos_Hammer[0] = new Upgrade_Info();
        Up_Infos_Hammer[0].Name = "wood Hammer";
        Up_Infos_Hammer[0].Description = "Upgrade your Hammer";
        Up_Infos_Hammer[0].Type = Upgrade.Hammer;
        Up_Infos_Hammer[0].Cost = 0;
        // The sprite indices are not in tier order; tiers 1 to 4 use 0 to 3, tier 5 uses 9, and
        // tier 0 uses 8.
        Up_Infos_Hammer[0].sprite = Img_Shop[8];
        Up_Infos_Hammer[0].Bonus_1 = 0;
        Up_Infos_Hammer[0].Bonus_2 = 0;

        Up_Infos_Hammer[1] = new Upgrade_Info();
        Up_Infos_Hammer[1].Name = "Stone Hammer";
        Up_Infos_Hammer[1].Description = "Upgrade your Hammer";
        Up_Infos_Hammer[1].Type = Upgrade.Hammer;
        Up_Infos_Hammer[1].Cost = 1600;
        Up_Infos_Hammer[1].sprite = Img_Shop[0];
        Up_Infos_Hammer[1].Bonus_1 = 3;
        Up_Infos_Hammer[1].Bonus_2 = 2;

        Up_Infos_Hammer[2] = new Upgrade_Info();
        Up_Infos_Hammer[2].Name = "Copper Hammer";
        Up_Infos_Hammer[2].Description = "Upgrade your Hammer";
        Up_Infos_Hammer[2].Type = Upgrade.Hammer;
        Up_Infos_Hammer[2].Cost = 7600;
        Up_Infos_Hammer[2].sprite = Img_Shop[1];
        Up_Infos_Hammer[2].Bonus_1 = 8;
        Up_Infos_Hammer[2].Bonus_2 = 5;

        Up_Infos_Hammer[3] = new Upgrade_Info();
        Up_Infos_Hammer[3].Name = "Iron Hammer";
        Up_Infos_Hammer[3].Description = "Upgrade your Hammer";
        Up_Infos_Hammer[3].Type = Upgrade.Hammer;
        Up_Infos_Hammer[3].Cost = 12000;
        Up_Infos_Hammer[3].sprite = Img_Shop[2];
        Up_Infos_Hammer[3].Bonus_1 = 18;
        Up_Infos_Hammer[3].Bonus_2 = 9;

        Up_Infos_Hammer[4] = new Upgrade_Info();
        Up_Infos_Hammer[4].Name = "RedStone Hammer";
        Up_Infos_Hammer[4].Description = "Upgrade your Hammer";
        Up_Infos_Hammer[4].Type = Upgrade.Hammer;
        Up_Infos_Hammer[4].Cost = 27000;
        Up_Infos_Hammer[4].sprite = Img_Shop[3];
        Up_Infos_Hammer[4].Bonus_1 = 30;
        Up_Infos_Hammer[4].Bonus_2 = 14;

        Up_Infos_Hammer[5] = new Upgrade_Info();
        Up_Infos_Hammer[5].Name = "Lapis Hammer";
        Up_Infos_Hammer[5].Description = "Upgrade your Hammer";
        Up_Infos_Hammer[5].Type = Upgrade.Hammer;
        Up_Infos_Hammer[5].Cost = 50000;
        Up_Infos_Hammer[5].sprite = Img_Shop[9];
        Up_Infos_Hammer[5].Bonus_1 = 45;
        Up_Infos_Hammer[5].Bonus_2 = 24;

        Up_Infos_Hammer[6] = new Upgrade_Info();
        Up_Infos_Hammer[6].Name = "Gold Hammer";
        Up_Infos_Hammer[6].Description = "Upgrade your Hammer";
        Up_Infos_Hammer[6].Type = Upgrade.Hammer;
        Up_Infos_Hammer[6].Cost = 80000;
        Up_Infos_Hammer[6].sprite = Img_Shop[4];
        Up_Infos_Hammer[6].Bonus_1 = 60;
        Up_Infos_Hammer[6].Bonus_2 = 32;

        Up_Infos_Hammer[7] = new Upgrade_Info();
        Up_Infos_Hammer[7].Name = "Emeraude Hammer";
        Up_Infos_Hammer[7].Description = "Upgrade your Hammer";
        Up_Infos_Hammer[7].Type = Upgrade.Hammer;
        Up_Infos_Hammer[7].Cost = 185000;
        Up_Infos_Hammer[7].sprite = Img_Shop[5];
        Up_Infos_Hammer[7].Bonus_1 = 70;
        Up_Infos_Hammer[7].Bonus_2 = 42;

        Up_Infos_Hammer[8] = new Upgrade_Info();
        Up_Infos_Hammer[8].Name = "Obsidian Hammer";
        Up_Infos_Hammer[8].Description = "Upgrade your Hammer";
        Up_Infos_Hammer[8].Type = Upgrade.Hammer;
        Up_Infos_Hammer[8].Cost = 525000;
        Up_Infos_Hammer[8].sprite = Img_Shop[6];
        Up_Infos_Hammer[8].Bonus_1 = 100;
        Up_Infos_Hammer[8].Bonus_2 = 60;

        Up_Infos_Hammer[9] = new Upgrade_Info();
        Up_Infos_Hammer[9].Name = "Diamond Hammer";
        Up_Infos_Hammer[9].Description = "Upgrade your Hammer";
        Up_Infos_Hammer[9].Type = Upgrade.Hammer;
        Up_Infos_Hammer[9].Cost = 780000;
        Up_Infos_Hammer[9].sprite = Img_Shop[7];
        Up_Infos_Hammer[9].Bonus_1 = 170;
        Up_Infos_Hammer[9].Bonus_2 = 90;

        Up_Infos_Hammer[10] = new Upgrade_Info();
        Up_Infos_Hammer[10].Name = "BedRock Hammer";
        Up_Infos_Hammer[10].Description = "Upgrade your Hammer";
        Up_Infos_Hammer[10].Type = Upgrade.Hammer;
        Up_Infos_Hammer[10].Cost = 1200000;
        // The highest sprite index read in Awake. Img_Shop must be at least 43 long for this line
        // to work.
        Up_Infos_Hammer[10].sprite = Img_Shop[42];
        Up_Infos_Hammer[10].Bonus_1 = 250;
        Up_Infos_Hammer[10].Bonus_2 = 150;
        #endregion

        #region Block Upgrade
        // Block tiers 0 to 28. Only index 0 has literal bonuses, 1 and 1. Each later tier adds a
        // step to the tier before it, so the entries must be built in index order or the previous
        // entry is still null and reading its bonus throws.
        Up_Infos_Blocks[0] = new Upgrade_Info();
        Up_Infos_Blocks[0].Name = "Dirt Block";
        Up_Infos_Blocks[0].Description = "-----";
        Up_Infos_Blocks[0].Type = Upgrade.Block;
        Up_Infos_Blocks[0].Cost = 0;
        Up_Infos_Blocks[0].sprite = Img_Shop[10];
        Up_Infos_Blocks[0].Bonus_1 = 1;
        Up_Infos_Blocks[0].Bonus_2 = 1;

        Up_Infos_Blocks[1] = new Upgrade_Info();
        Up_Infos_Blocks[1].Name = "Gravel Block";
        Up_Infos_Blocks[1].Description = "Upgrade your Block";
        Up_Infos_Blocks[1].Type = Upgrade.Block;
        Up_Infos_Blocks[1].Cost = 300;
        Up_Infos_Blocks[1].sprite = Img_Shop[11];
        // Cumulative bonus: 1 + 1 = 2 and 1 + 2 = 3. The next tier then gives 3 and 5, and the one
        // after that 5 and 8.
        Up_Infos_Blocks[1].Bonus_1 = Up_Infos_Blocks[0].Bonus_1 + 1;
        Up_Infos_Blocks[1].Bonus_2 = Up_Infos_Blocks[0].Bonus_2 + 2;

        Up_Infos_Blocks[2] = new Upgrade_Info();
        Up_Infos_Blocks[2].Name = "Sand Block";
        Up_Infos_Blocks[2].Description = "Upgrade your Block";
        Up_Infos_Blocks[2].Type = Upgrade.Block;
        Up_Infos_Blocks[2].Cost = 600;
        Up_Infos_Blocks[2].sprite = Img_Shop[12];
        Up_Infos_Blocks[2].Bonus_1 = Up_Infos_Blocks[1].Bonus_1 + 1;
        Up_Infos_Blocks[2].Bonus_2 = Up_Infos_Blocks[1].Bonus_2 + 2;

        Up_Infos_Blocks[3] = new Upgrade_Info();
        Up_Infos_Blocks[3].Name = "Clay Block";
        Up_Infos_Blocks[3].Description = "Upgrade your Block";
        Up_Infos_Blocks[3].Type = Upgrade.Block;
        Up_Infos_Blocks[3].Cost = 2200;
        Up_Infos_Blocks[3].sprite = Img_Shop[13];
        // Steps grow with the tier. By index 5, Bonus_1 has reached 10 and Bonus_2 15, after
        // adding 1, 1, 2, 2, 3 and 2, 2, 3, 3, 4.
        Up_Infos_Blocks[3].Bonus_1 = Up_Infos_Blocks[2].Bonus_1 + 2;
        Up_Infos_Blocks[3].Bonus_2 = Up_Infos_Blocks[2].Bonus_2 + 3;

        Up_Infos_Blocks[4] = new Upgrade_Info();
        Up_Infos_Blocks[4].Name = "Glass Block";
        Up_Infos_Blocks[4].Description = "Upgrade your Block";
        Up_Infos_Blocks[4].Type = Upgrade.Block;
        Up_Infos_Blocks[4].Cost = 6000;
        Up_Infos_Blocks[4].sprite = Img_Shop[14];
        Up_Infos_Blocks[4].Bonus_1 = Up_Infos_Blocks[3].Bonus_1 + 2;
        Up_Infos_Blocks[4].Bonus_2 = Up_Infos_Blocks[3].Bonus_2 + 3;

        Up_Infos_Blocks[5] = new Upgrade_Info();
        Up_Infos_Blocks[5].Name = "Wool Block";
        Up_Infos_Blocks[5].Description = "Upgrade your Block";
        Up_Infos_Blocks[5].Type = Upgrade.Block;
        Up_Infos_Blocks[5].Cost = 10000;
        Up_Infos_Blocks[5].sprite = Img_Shop[30];
        Up_Infos_Blocks[5].Bonus_1 = Up_Infos_Blocks[4].Bonus_1 + 3;
        Up_Infos_Blocks[5].Bonus_2 = Up_Infos_Blocks[4].Bonus_2 + 4;

        Up_Infos_Blocks[6] = new Upgrade_Info();
        Up_Infos_Blocks[6].Name = "Sandstone Block";
        Up_Infos_Blocks[6].Description = "Upgrade your Block";
        Up_Infos_Blocks[6].Type = Upgrade.Block;
        Up_Infos_Blocks[6].Cost = 16000;
        Up_Infos_Blocks[6].sprite = Img_Shop[15];

        // Index 6 adds 3 and 6 to index 5, giving Bonus_1 13 and Bonus_2 21.
        Up_Infos_Blocks[6].Bonus_1 = Up_Infos_Blocks[5].Bonus_1 + 3;
        Up_Infos_Blocks[6].Bonus_2 = Up_Infos_Blocks[5].Bonus_2 + 6;

        Up_Infos_Blocks[7] = new Upgrade_Info();
        Up_Infos_Blocks[7].Name = "Oak Block";
        Up_Infos_Blocks[7].Description = "Upgrade your Block";
        Up_Infos_Blocks[7].Type = Upgrade.Block;
        Up_Infos_Blocks[7].Cost = 25000;
        Up_Infos_Blocks[7].sprite = Img_Shop[31];
        Up_Infos_Blocks[7].Bonus_1 = Up_Infos_Blocks[6].Bonus_1 + 4;
        Up_Infos_Blocks[7].Bonus_2 = Up_Infos_Blocks[6].Bonus_2 + 7;

        Up_Infos_Blocks[8] = new Upgrade_Info();
        Up_Infos_Blocks[8].Name = "Wood Block";
        Up_Infos_Blocks[8].Description = "Upgrade your Block";
        Up_Infos_Blocks[8].Type = Upgrade.Block;
        Up_Infos_Blocks[8].Cost = 35000;
        Up_Infos_Blocks[8].sprite = Img_Shop[16];
        Up_Infos_Blocks[8].Bonus_1 = Up_Infos_Blocks[7].Bonus_1 + 6;
        Up_Infos_Blocks[8].Bonus_2 = Up_Infos_Blocks[7].Bonus_2 + 8;

        Up_Infos_Blocks[9] = new Upgrade_Info();
        Up_Infos_Blocks[9].Name = "Ice Block";
        Up_Infos_Blocks[9].Description = "Upgrade your Block";
        Up_Infos_Blocks[9].Type = Upgrade.Block;
        Up_Infos_Blocks[9].Cost = 42000;
        Up_Infos_Blocks[9].sprite = Img_Shop[35];
        Up_Infos_Blocks[9].Bonus_1 = Up_Infos_Blocks[8].Bonus_1 + 6;
        Up_Infos_Blocks[9].Bonus_2 = Up_Infos_Blocks[8].Bonus_2 + 10;

        Up_Infos_Blocks[10] = new Upgrade_Info();
        Up_Infos_Blocks[10].Name = "Cobblestone Block";
        Up_Infos_Blocks[10].Description = "Upgrade your Block";
        Up_Infos_Blocks[10].Type = Upgrade.Block;
        Up_Infos_Blocks[10].Cost = 50000;
        Up_Infos_Blocks[10].sprite = Img_Shop[17];
        Up_Infos_Blocks[10].Bonus_1 = Up_Infos_Blocks[9].Bonus_1 + 8;
        Up_Infos_Blocks[10].Bonus_2 = Up_Infos_Blocks[9].Bonus_2 + 10;

        // The running totals keep growing from tier to tier. Index 10 sits at 37/56, and this tier
        // adds 8 and 10 to reach 45/66.
        Up_Infos_Blocks[11] = new Upgrade_Info();
        Up_Infos_Blocks[11].Name = "Stone Block";
        Up_Infos_Blocks[11].Description = "Upgrade your Block";
        Up_Infos_Blocks[11].Type = Upgrade.Block;
        Up_Infos_Blocks[11].Cost = 60000;
        Up_Infos_Blocks[11].sprite = Img_Shop[18];
        Up_Infos_Blocks[11].Bonus_1 = Up_Infos_Blocks[10].Bonus_1 + 8;
        Up_Infos_Blocks[11].Bonus_2 = Up_Infos_Blocks[10].Bonus_2 + 10;

        Up_Infos_Blocks[12] = new Upgrade_Info();
        Up_Infos_Blocks[12].Name = "Stone Brick Block";
        Up_Infos_Blocks[12].Description = "Upgrade your Block";
        Up_Infos_Blocks[12].Type = Upgrade.Block;
        Up_Infos_Blocks[12].Cost = 75000;
        Up_Infos_Blocks[12].sprite = Img_Shop[19];
        Up_Infos_Blocks[12].Bonus_1 = Up_Infos_Blocks[11].Bonus_1 + 8;
        Up_Infos_Blocks[12].Bonus_2 = Up_Infos_Blocks[11].Bonus_2 + 12;

        Up_Infos_Blocks[13] = new Upgrade_Info();
        Up_Infos_Blocks[13].Name = "Stone Mossy Block";
        Up_Infos_Blocks[13].Description = "Upgrade your Block";
        Up_Infos_Blocks[13].Type = Upgrade.Block;
        Up_Infos_Blocks[13].Cost = 85000;
        Up_Infos_Blocks[13].sprite = Img_Shop[20];
        Up_Infos_Blocks[13].Bonus_1 = Up_Infos_Blocks[12].Bonus_1 + 10;
        Up_Infos_Blocks[13].Bonus_2 = Up_Infos_Blocks[12].Bonus_2 + 12;

        Up_Infos_Blocks[14] = new Upgrade_Info();
        Up_Infos_Blocks[14].Name = "Brick Block";
        Up_Infos_Blocks[14].Description = "Upgrade your Block";
        Up_Infos_Blocks[14].Type = Upgrade.Block;
        Up_Infos_Blocks[14].Cost = 100000;
        Up_Infos_Blocks[14].sprite = Img_Shop[21];
        Up_Infos_Blocks[14].Bonus_1 = Up_Infos_Blocks[13].Bonus_1 + 10;
        Up_Infos_Blocks[14].Bonus_2 = Up_Infos_Blocks[13].Bonus_2 + 12;

        Up_Infos_Blocks[15] = new Upgrade_Info();
        Up_Infos_Blocks[15].Name = "Quartz Block";
        Up_Infos_Blocks[15].Description = "Upgrade your Block";
        Up_Infos_Blocks[15].Type = Upgrade.Block;
        Up_Infos_Blocks[15].Cost = 120000;
        Up_Infos_Blocks[15].sprite = Img_Shop[36];
        Up_Infos_Blocks[15].Bonus_1 = Up_Infos_Blocks[14].Bonus_1 + 10;
        Up_Infos_Blocks[15].Bonus_2 = Up_Infos_Blocks[14].Bonus_2 + 12;

        Up_Infos_Blocks[16] = new Upgrade_Info();
        Up_Infos_Blocks[16].Name = "Nether Block";
        Up_Infos_Blocks[16].Description = "Upgrade your Block";
        Up_Infos_Blocks[16].Type = Upgrade.Block;
        Up_Infos_Blocks[16].Cost = 150000;
        Up_Infos_Blocks[16].sprite = Img_Shop[22];
        Up_Infos_Blocks[16].Bonus_1 = Up_Infos_Blocks[15].Bonus_1 + 10;
        Up_Infos_Blocks[16].Bonus_2 = Up_Infos_Blocks[15].Bonus_2 + 12;

        Up_Infos_Blocks[17] = new Upgrade_Info();
        Up_Infos_Blocks[17].Name = "GlowStone Block";
        Up_Infos_Blocks[17].Description = "Upgrade your Block";
        Up_Infos_Blocks[17].Type = Upgrade.Block;
        Up_Infos_Blocks[17].Cost = 180000;
        Up_Infos_Blocks[17].sprite = Img_Shop[23];
        Up_Infos_Blocks[17].Bonus_1 = Up_Infos_Blocks[16].Bonus_1 + 12;
        Up_Infos_Blocks[17].Bonus_2 = Up_Infos_Blocks[16].Bonus_2 + 14;

        Up_Infos_Blocks[18] = new Upgrade_Info();
        Up_Infos_Blocks[18].Name = "EnderStone Block";
        Up_Infos_Blocks[18].Description = "Upgrade your Block";
        Up_Infos_Blocks[18].Type = Upgrade.Block;
        Up_Infos_Blocks[18].Cost = 230000;
        Up_Infos_Blocks[18].sprite = Img_Shop[40];
        Up_Infos_Blocks[18].Bonus_1 = Up_Infos_Blocks[17].Bonus_1 + 12;
        Up_Infos_Blocks[18].Bonus_2 = Up_Infos_Blocks[17].Bonus_2 + 14;

        Up_Infos_Blocks[19] = new Upgrade_Info();
        Up_Infos_Blocks[19].Name = "EnderBrick Block";
        Up_Infos_Blocks[19].Description = "Upgrade your Block";
        Up_Infos_Blocks[19].Type = Upgrade.Block;
        Up_Infos_Blocks[19].Cost = 370000;
        Up_Infos_Blocks[19].sprite = Img_Shop[41];
        Up_Infos_Blocks[19].Bonus_1 = Up_Infos_Blocks[18].Bonus_1 + 12;
        Up_Infos_Blocks[19].Bonus_2 = Up_Infos_Blocks[18].Bonus_2 + 14;

        // At this point Bonus_1 is 141 and Bonus_2 184, built from the index 19 totals of 129 and
        // 168.
        Up_Infos_Blocks[20] = new Upgrade_Info();
        Up_Infos_Blocks[20].Name = "RedStone Block";
        Up_Infos_Blocks[20].Description = "Upgrade your Block";
        Up_Infos_Blocks[20].Type = Upgrade.Block;
        Up_Infos_Blocks[20].Cost = 420000;
        Up_Infos_Blocks[20].sprite = Img_Shop[24];
        Up_Infos_Blocks[20].Bonus_1 = Up_Infos_Blocks[19].Bonus_1 + 12;
        Up_Infos_Blocks[20].Bonus_2 = Up_Infos_Blocks[19].Bonus_2 + 16;

        Up_Infos_Blocks[21] = new Upgrade_Info();
        Up_Infos_Blocks[21].Name = "Lapis Block";
        Up_Infos_Blocks[21].Description = "Upgrade your Block";
        Up_Infos_Blocks[21].Type = Upgrade.Block;
        Up_Infos_Blocks[21].Cost = 520000;
        Up_Infos_Blocks[21].sprite = Img_Shop[26];
        Up_Infos_Blocks[21].Bonus_1 = Up_Infos_Blocks[20].Bonus_1 + 14;
        Up_Infos_Blocks[21].Bonus_2 = Up_Infos_Blocks[20].Bonus_2 + 18;

        Up_Infos_Blocks[22] = new Upgrade_Info();
        Up_Infos_Blocks[22].Name = "Obsidian Block";
        Up_Infos_Blocks[22].Description = "Upgrade your Block";
        Up_Infos_Blocks[22].Type = Upgrade.Block;
        Up_Infos_Blocks[22].Cost = 650000;
        Up_Infos_Blocks[22].sprite = Img_Shop[25];
        Up_Infos_Blocks[22].Bonus_1 = Up_Infos_Blocks[21].Bonus_1 + 14;
        Up_Infos_Blocks[22].Bonus_2 = Up_Infos_Blocks[21].Bonus_2 + 18;

        Up_Infos_Blocks[23] = new Upgrade_Info();
        Up_Infos_Blocks[23].Name = "Iron Block";
        Up_Infos_Blocks[23].Description = "Upgrade your Block";
        Up_Infos_Blocks[23].Type = Upgrade.Block;
        Up_Infos_Blocks[23].Cost = 780000;
        Up_Infos_Blocks[23].sprite = Img_Shop[27];
        Up_Infos_Blocks[23].Bonus_1 = Up_Infos_Blocks[22].Bonus_1 + 16;
        Up_Infos_Blocks[23].Bonus_2 = Up_Infos_Blocks[22].Bonus_2 + 22;

        Up_Infos_Blocks[24] = new Upgrade_Info();
        Up_Infos_Blocks[24].Name = "Coper Block";
        Up_Infos_Blocks[24].Description = "Upgrade your Block";
        Up_Infos_Blocks[24].Type = Upgrade.Block;
        Up_Infos_Blocks[24].Cost = 800000;
        Up_Infos_Blocks[24].sprite = Img_Shop[37];
        Up_Infos_Blocks[24].Bonus_1 = Up_Infos_Blocks[23].Bonus_1 + 18;
        Up_Infos_Blocks[24].Bonus_2 = Up_Infos_Blocks[23].Bonus_2 + 30;

        Up_Infos_Blocks[25] = new Upgrade_Info();
        Up_Infos_Blocks[25].Name = "Gold Block";
        Up_Infos_Blocks[25].Description = "Upgrade your Block";
        Up_Infos_Blocks[25].Type = Upgrade.Block;
        Up_Infos_Blocks[25].Cost = 990000;
        Up_Infos_Blocks[25].sprite = Img_Shop[28];
        Up_Infos_Blocks[25].Bonus_1 = Up_Infos_Blocks[24].Bonus_1 + 18;
        Up_Infos_Blocks[25].Bonus_2 = Up_Infos_Blocks[24].Bonus_2 + 30;

        Up_Infos_Blocks[26] = new Upgrade_Info();
        Up_Infos_Blocks[26].Name = "Emeraud Block";
        Up_Infos_Blocks[26].Description = "Upgrade your Block";
        Up_Infos_Blocks[26].Type = Upgrade.Block;
        Up_Infos_Blocks[26].Cost = 1500000;
        Up_Infos_Blocks[26].sprite = Img_Shop[38];
        Up_Infos_Blocks[26].Bonus_1 = Up_Infos_Blocks[25].Bonus_1 + 20;
        Up_Infos_Blocks[26].Bonus_2 = Up_Infos_Blocks[25].Bonus_2 + 32;

        Up_Infos_Blocks[27] = new Upgrade_Info();
        Up_Infos_Blocks[27].Name = "Diament Block";
        Up_Infos_Blocks[27].Description = "Upgrade your Block";
        Up_Infos_Blocks[27].Type = Upgrade.Block;
        Up_Infos_Blocks[27].Cost = 1750000;
        Up_Infos_Blocks[27].sprite = Img_Shop[29];
        Up_Infos_Blocks[27].Bonus_1 = Up_Infos_Blocks[26].Bonus_1 + 20;
        Up_Infos_Blocks[27].Bonus_2 = Up_Infos_Blocks[26].Bonus_2 + 36;

        Up_Infos_Blocks[28] = new Upgrade_Info();
        Up_Infos_Blocks[28].Name = "BedRock Block";
        Up_Infos_Blocks[28].Description = "Upgrade your Block";
        Up_Infos_Blocks[28].Type = Upgrade.Block;
        Up_Infos_Blocks[28].Cost = 2000000;
        Up_Infos_Blocks[28].sprite = Img_Shop[39];
        // The final tier adds 40 to both totals. Index 27's 261/370 becomes 301/410, the highest
        // block bonuses in the table.
        Up_Infos_Blocks[28].Bonus_1 = Up_Infos_Blocks[27].Bonus_1 + 40;
        Up_Infos_Blocks[28].Bonus_2 = Up_Infos_Blocks[27].Bonus_2 + 40;
        #endregion
    }
}
