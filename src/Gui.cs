/*
 * Drives the in-game HUD. Each frame it reads the shared counters and upgrade tables on
 * GlobalStatic, writes them into Text fields, and pulses a counter whenever its value rose since
 * the previous frame. FixedUpdate handles the slower-moving state: the diamond purchase buttons,
 * the video reward text, the countdown label and the count of upgrades the player can afford.
 * Panel methods toggle the shop, the PayPal windows and the gameplay widgets in Back_Gui, and
 * ShowShop/CloseShop keep GlobalStatic.ShopOpen in step for the tap and pickup scripts. The
 * per-source bonus labels come from fields cached by BlockChange_gui rather than from the tables
 * directly.
 */
using Firebase;
using Firebase.Messaging;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Gui : MonoBehaviour 
{	
	public GameObject Ping;
    public GameObject Paypal_Win_2;
    public GameObject Paypal_Windows;
    public Button buy_01, buy_02, buy_03;
    public Color Gris;

    public GameObject Closepopup;
	public GameObject popupgold;
	public Text goldpoptxt;
	public GameObject popupdim;
	public Text diampoptxt;

	public GameObject LoadAd;
	public Image level_Img;

    public Text Txt;


	public GameObject Loser;
	public GameObject Winner;
    public GameObject Rank_Content;
    public GameObject Rank_;
    public Text Winner_D;

	public Text Loser_D;
	public Text Loser_G;

	public GameObject EndGame;
    public Button UserN;

    public videoGold VideoGold;
    public Text Reward_G_T;
    public Button Reward_G_B;

	/// <summary>
	/// Static handle assigned in Start from GetComponent&lt;Gui&gt;() on this same object.
	/// </summary>
	public static Gui gui;
    public Button Step_B;
    public GameObject[] Back_Gui;
	public Text[] Rank_R;
	public Text[] Rank_N;
	public Text[] Rank_S;
    public Text noreach;
    public Text Jackpot;
    public GameObject reach;
    public Text Score;
    public Text Hauteur;
    public Text Gold;
    public Text Diamond;
    public Text book_pts;
    public Text book_gold;
    public Text Tap;
    public Text auto;
    public Text Gold_B;
    public Text Pts_B;
    public Text Gold_B_hammer;
    public Text Pts_B_hammer;

    public Text chrono;

    public GameObject UserName_Windows;
    public GameObject AlreadyPseudo;
    public GameObject Error_Windows;
    public GameObject Load;
    public GameObject[] Tuto;
    public GameObject Tuto_end;
    public GameObject SimuleADs;
    public GameObject Step;
    public Text Stepname;
    public Text Step_G;
    public Text Step_P;
    public Text Step_T;

    /// <summary>
    /// Per-source bonus values cached by BlockChange_gui. Update prints them every frame, so the
    /// labels only change after BlockChange_gui runs again.
    /// </summary>
    public int current_gold_earn_Block;
    public int current_star_earn_Block;
    public int hammer_current_gold_earn_Block;
    public int hammer_current_star_earn_Block;
    public int book_current_gold_earn;
    public int book_current_star_earn;
    public int Tap_current;

    public Image Hammer_image;

    public Image block_image;

    public AudioClip button;
    public AudioClip Step_Audio;


    public Sprite Wodeen_coffre;
    public Sprite Iron_coffre;
    public Sprite Gold_coffre;
    public Sprite Diamond_coffre;
    public Sprite book;

    public RectTransform Spawn_Bag_Item;
    public GameObject Gui_inbag_prefab;
    public GameObject Gui_Bag;
    public Text notif;

    public GameObject Shop;

    /// <summary>
    /// Counter values from the previous Update, kept only to spot increases that start the pulse
    /// coroutines. Gold, score and diamonds are cast to int when stored.
    /// </summary>
    int old_Gold;
    int old_Diamond;
    int old_Pts;
    int old_Taille;
    public GameObject alert_buy;

    


    void Start()
    {
        // Fills the cached bonus fields before the static handle is set, so the first Update
        // already has values to print.
        BlockChange_gui();
        gui = this.GetComponent<Gui>();
    }

    public void quit()
    {
        Application.Quit();
    }
    #region UI GLOBAL

    public void Close_popup()
	{
		popupdim.SetActive(false);
		popupgold.SetActive(false);
		Closepopup.SetActive(false);
	}
    public void Hide_Game_Gui()
    {
        // Back_Gui lists the gameplay widgets that full-screen panels such as the shop and the
        // PayPal windows hide and later restore.
        foreach (GameObject item in Back_Gui)
        {
            item.SetActive(false);
        }
    }
    public void Show_Game_Gui()
    {
        foreach (GameObject item in Back_Gui)
        {
            item.SetActive(true);
        }
    }
    public void ShowShop()
    {
        // Tower.Tap and Pickup_bonus read this flag, and FixedUpdate refreshes the video reward
        // text only while it is true.
        GlobalStatic.ShopOpen = true;
        GlobalStatic.AudioSource.PlayOneShot(button, 1f);
        foreach (GameObject item in Back_Gui)
        {
            item.SetActive(false);
        }
        Shop.SetActive(true);
    }
    public void CloseShop()
    {
        GlobalStatic.ShopOpen = false;
        Shop.SetActive(false);
        Show_Game_Gui();
    }

    public void BlockChange_gui()
    {
        // The block and hammer tables hold points in Bonus_1 and gold in Bonus_2, while each book
        // table keeps its single value in Bonus_1. Tower.Add_Block sums these same entries for
        // every block it places.
        current_gold_earn_Block = GlobalStatic.Up_Infos_Blocks[(int)GlobalStatic.Current_Blocks].Bonus_2;
        current_star_earn_Block = GlobalStatic.Up_Infos_Blocks[(int)GlobalStatic.Current_Blocks].Bonus_1;
        hammer_current_gold_earn_Block= GlobalStatic.Up_Infos_Hammer[(int)GlobalStatic.Current_Hammer].Bonus_2;
        hammer_current_star_earn_Block = GlobalStatic.Up_Infos_Hammer[(int)GlobalStatic.Current_Hammer].Bonus_1;
        Tap_current= GlobalStatic.Current_lvl_moretap;
        book_current_gold_earn = GlobalStatic.Up_Infos_Blook_Gold[GlobalStatic.Current_lvl_Book_Gold].Bonus_1;
        book_current_star_earn = GlobalStatic.Up_Infos_Blook_Pts[GlobalStatic.Current_lvl_Book_PTS].Bonus_1;

        Hammer_image.sprite = GlobalStatic.Up_Infos_Hammer[(int)GlobalStatic.Current_Hammer].sprite;
        block_image.sprite = GlobalStatic.Up_Infos_Blocks[(int)GlobalStatic.Current_Blocks].sprite;
    }
    public void paypalWin ()
    {
        Paypal_Windows.SetActive(true);
        Hide_Game_Gui();
    }

    public void Buy_Paypal(int value)
    {
        // Moves from the first PayPal window to the second and records the chosen value in
        // Server.Cashout_B.
        Paypal_Windows.SetActive(false);
        Paypal_Win_2.SetActive(true);
        Server.Cashout_B = value;
    }
    public void Close_Paypal ()
    {
        Paypal_Windows.SetActive(false);
        Paypal_Win_2.SetActive(false);
        Show_Game_Gui();
    }
    void FixedUpdate()
    {

        // Each diamond threshold switches on its purchase button; for example, 3000 diamonds
        // enables buy_01 and buy_02. This method only ever sets interactable to true.
        if(GlobalStatic.Diamond>= 1000)
        {
            buy_01.interactable = true;
        }
        if (GlobalStatic.Diamond >= 2800)
        {
            buy_02.interactable = true;
        }
        if (GlobalStatic.Diamond >= 4500)
        {
            buy_03.interactable = true;
        }
        if (GlobalStatic.ShopOpen)
        {
            // The reward is 500 plus 6% of the score, rounded: a score of 10 000 gives 500 + 600 =
            // 1100 Golds.
            Reward_G_T.text = "Watch a video and \nget  " + Mathf.Round((float)(500 + GlobalStatic.Score * 0.06)).ToString() + " Golds";
            VideoGold.Up();
        }
        // Hours and minutes are left-padded to two digits, so 5 hours and 7 minutes prints as "05h
        // 07min". Only Hours and Minutes are read.
        string affichage = Server.temps.Hours.ToString().PadLeft(2, '0') + "h " + Server.temps.Minutes.ToString().PadLeft(2, '0') + "min";
        chrono.text = "Time Left : " + affichage;

        #region Check if something can be bought for notif
        // val counts the upgrade tracks whose next level the current gold can pay for, and noti
        // turns true as soon as one qualifies. Nine tracks are checked.
        byte val = 0;
        bool noti = false;

        // Each check looks up the entry one past a track's current level and compares its Cost
        // with GlobalStatic.Gold. The null test skips empty entries.
        if ((GlobalStatic.Up_Infos_MoreTime[GlobalStatic.Current_lvl_MoreTime + 1] != null) && (GlobalStatic.Gold >= GlobalStatic.Up_Infos_MoreTime[GlobalStatic.Current_lvl_MoreTime + 1].Cost))
        {
            noti = true;
            val++;
        }

        if ((GlobalStatic.Up_Infos_Sword[GlobalStatic.Current_lvl_Sword + 1] != null) && (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Sword[GlobalStatic.Current_lvl_Sword + 1].Cost))
        {
            noti = true;
            val++;
        }

        if ((GlobalStatic.Up_Infos_Lucky[GlobalStatic.Current_lvl_luck + 1] != null) && (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Lucky[GlobalStatic.Current_lvl_luck + 1].Cost))
        {
            noti = true;
            val++;
        }
        if ((GlobalStatic.Up_Infos_Hammer[(int)GlobalStatic.Current_Hammer + 1] != null) && (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Hammer[(int)GlobalStatic.Current_Hammer + 1].Cost))
        {
            noti = true;
            val++;
        }
        if ((GlobalStatic.Up_Infos_Blocks[(int)GlobalStatic.Current_Blocks + 1] != null) && (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Blocks[(int)GlobalStatic.Current_Blocks + 1].Cost))
        {
            noti = true;
            val++;
        }

        if ((GlobalStatic.Up_Infos_Blook_Pts[GlobalStatic.Current_lvl_Book_PTS + 1] != null) && (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Blook_Pts[GlobalStatic.Current_lvl_Book_PTS + 1].Cost))
        {
            noti = true;
            val++;
        }
        if ((GlobalStatic.Up_Infos_Blook_Gold[GlobalStatic.Current_lvl_Book_Gold + 1] != null) && (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Blook_Gold[GlobalStatic.Current_lvl_Book_Gold + 1].Cost))
        {
            noti = true;
            val++;
        }

        if ((GlobalStatic.Up_Infos_moretap[GlobalStatic.Current_lvl_moretap + 1] != null) && (GlobalStatic.Gold >= GlobalStatic.Up_Infos_moretap[GlobalStatic.Current_lvl_moretap + 1].Cost))
        {
            noti = true;
            val++;
        }

        if ((GlobalStatic.Up_Infos_AutoBuild[GlobalStatic.Current_lvl_AutoBuild + 1] != null) && (GlobalStatic.Gold >= GlobalStatic.Up_Infos_AutoBuild[GlobalStatic.Current_lvl_AutoBuild + 1].Cost))
        {
            noti = true;
            val++;
        }
        // The badge shows the count; for example, enough gold for both the next sword level and
        // the next hammer level gives "2". With nothing affordable, the badge is hidden.
        if (noti == false)
        {
            alert_buy.SetActive(false);
        }
        else
        {
            alert_buy.SetActive(true);
            notif.text = val.ToString();
        }


        #endregion
    }

    void Update()
    {
        // A rise since the last frame starts a 14-step pulse on that counter, and a drop starts
        // nothing. Every frame with a rise starts another coroutine. Each pulse adds and then
        // removes the same amount, so the scale returns to its start once all pulses finish.
        if(old_Gold < GlobalStatic.Gold)
        {
            StartCoroutine(Goldanim());
        }
        if (old_Diamond < GlobalStatic.Diamond)
        {
            StartCoroutine(diamanim());
        }
        if (old_Pts < GlobalStatic.Score)
        {
            StartCoroutine(ptsanim());
        }
        if (old_Taille < GlobalStatic.Taille)
        {
            StartCoroutine(tailleanim());
        }

        // Format "N" with a space group separator and no decimals prints 1234567 as "1 234 567".
        Diamond.text = GlobalStatic.Diamond.ToString("N", new NumberFormatInfo { NumberGroupSeparator = " ", NumberDecimalDigits = 0 });
        Hauteur.text = GlobalStatic.Taille.ToString("N", new NumberFormatInfo { NumberGroupSeparator = " ", NumberDecimalDigits = 0 });
        Score.text = GlobalStatic.Score.ToString("N", new NumberFormatInfo { NumberGroupSeparator = " ", NumberDecimalDigits = 0 });
        Gold.text = GlobalStatic.Gold.ToString("N", new NumberFormatInfo { NumberGroupSeparator = " ", NumberDecimalDigits = 0 });


        // Stored after the comparisons above, so the next frame compares against this frame's
        // values.
        old_Gold = (int)GlobalStatic.Gold;
        old_Pts = (int)GlobalStatic.Score;
        old_Taille = GlobalStatic.Taille;
        old_Diamond = (int)GlobalStatic.Diamond;


        // These labels show each cached per-source bonus on its own, not the summed reward that
        // Tower.Add_Block pays.
        Gold_B.text = "+ " + current_gold_earn_Block;
        Pts_B.text = "+ " + current_star_earn_Block;

        book_gold.text = "+" + book_current_gold_earn;
        book_pts.text = "+" + book_current_star_earn;

        Gold_B_hammer.text = "+ " + hammer_current_gold_earn_Block;
        Pts_B_hammer.text = "+ " + hammer_current_star_earn_Block;


        Tap.text = "+" + Tap_current;
        // The interval matches Tower.AutoBuild's wait of 2.6 - level/10 seconds, so level 3 prints
        // "+1/2.3s". At level 0 the text is left untouched.
        if(GlobalStatic.Current_lvl_AutoBuild>0)
        {
            auto.text = "+1/" + (2.6f - GlobalStatic.Current_lvl_AutoBuild /10f).ToString("F1") + "s";
        }

    }

    /// <summary>
    /// Grows the gold label by 0.025 per axis for seven fixed steps (peak +0.175), then shrinks it
    /// by the same steps. diamanim and tailleanim use 0.05 per step instead (peak +0.35).
    /// </summary>
    public IEnumerator Goldanim()
    {
        for (int i = 0; i < 7; i++)
        {
            Gold.transform.localScale += new Vector3(0.025f, 0.025f, 0.025f);
            yield return new WaitForFixedUpdate();
        }
        for (int i = 0; i < 7; i++)
        {
            Gold.transform.localScale -= new Vector3(0.025f, 0.025f, 0.025f);
            yield return new WaitForFixedUpdate();
        }
    }
    public IEnumerator diamanim()
    {
        for (int i = 0; i < 7; i++)
        {
            Diamond.transform.localScale += new Vector3(0.05f, 0.05f, 0.05f);
            yield return new WaitForFixedUpdate();
        }
        for (int i = 0; i < 7; i++)
        {
            Diamond.transform.localScale -= new Vector3(0.05f, 0.05f, 0.05f);
            yield return new WaitForFixedUpdate();
        }
    }
    public IEnumerator ptsanim()
    {
        for (int i = 0; i < 7; i++)
        {
            Score.transform.localScale += new Vector3(0.025f, 0.025f, 0.025f);
            yield return new WaitForFixedUpdate();
        }
        for (int i = 0; i < 7; i++)
        {
            Score.transform.localScale -= new Vector3(0.025f, 0.025f, 0.025f);
            yield return new WaitForFixedUpdate();
        }
    }
    public IEnumerator tailleanim()
    {
        for (int i = 0; i < 7; i++)
        {
            Hauteur.transform.localScale += new Vector3(0.05f, 0.05f, 0.05f);
            yield return new WaitForFixedUpdate();
        }
        for (int i = 0; i < 7; i++)
        {
            Hauteur.transform.localScale -= new Vector3(0.05f, 0.05f, 0.05f);
            yield return new WaitForFixedUpdate();
        }
    }
    #endregion
    #region Debug gui

    /// <summary>
    /// Shifts the current block type by value directly on the enum. The cached bonuses and HUD
    /// icons are not refreshed here.
    /// </summary>
    public void Debug_Select(int value)
    {
        GlobalStatic.Current_Blocks += value;
    }
    #endregion
    /// <summary>
    /// Picks an icon for the collected item and spawns it under Spawn_Bag_Item. After half a
    /// second, it pulses the bag by 0.015 per axis for eight fixed steps up and eight down (peak
    /// +0.12).
    /// </summary>
    public IEnumerator AddIteminbag_anim(Item_ item)
    {

        // Any item that is not one of the four chest types shows the book sprite.
        Sprite icon = book;
        if (item == Item_.wooden_chest)
        {
            icon = Wodeen_coffre;
        }
        if (item == Item_.Iron_chest)
        {
            icon = Iron_coffre;
        }
        if (item == Item_.Gold_chest)
        {
            icon = Gold_coffre;
        }
        if (item == Item_.Diamond_chest)
        {
            icon = Diamond_coffre;
        }
        GameObject t = Instantiate(Gui_inbag_prefab);
        t.transform.SetParent(Spawn_Bag_Item);
        t.GetComponent<Image>().sprite = icon;
        RectTransform th = t.GetComponent<RectTransform>();

        // Position and scale are reset after parenting, so the icon starts exactly on the spawn
        // point at unit scale.
        th.position = Spawn_Bag_Item.position;
        th.localScale = new Vector3(1, 1, 1);

        yield return new WaitForSeconds(0.5f);

        for(int i=0;i<8;i++)
        {
            Gui_Bag.transform.localScale += new Vector3(0.015f, 0.015f,0.015f);
            yield return new WaitForFixedUpdate();
        }

        for (int i = 0; i < 8; i++)
        {
            Gui_Bag.transform.localScale -= new Vector3(0.015f, 0.015f, 0.015f);
            yield return new WaitForFixedUpdate();
        }
    }
}
