/*
 * Runs the client side of a tower-climbing clicker game: it identifies the device, gets or
 * restores a player key and an RSA public key, then loads and saves the player's progress through
 * a web service. Almost every request follows one pattern: a form with the player key and an
 * RSA-encrypted "Method=..." query string goes to "/Interact", the reply is an XML-wrapped string,
 * and failures can open the error window. Start fills the stage thresholds and device fields, then
 * Init checks keys and the username, then Resume loads all state in a fixed order and starts the
 * repeating autosave. FixedUpdate drives the stage bar and opens the stage-complete flow, which
 * runs through a rewarded ad to SetAdViewed and Valid_Step_Ie. Shared state lives in static fields
 * here and in GlobalStatic, so Player_Key and RSA_Key must be set before any encrypted call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Server : MonoBehaviour
{
    /// <summary>
    /// Base address of the web service; every request appends a method path such as "/Interact" or
    /// "/GetPing".
    /// </summary>
    public static string ServiceURL = "https://game.example/MineClickerService.asmx";

    /// <summary>
    /// Device fields start as "N/A" (or "0") and are overwritten in Start; SetDeviceInformation
    /// sends whatever they hold at that time.
    /// </summary>
    public static string ADID = "N/A";
    public static string Country = "N/A";
    public static string Imei = "N/A";
    public static string mac1 = "N/A";
    public static string mac2 = "N/A";
    public static string OSVersion = "0";
    public static string UDID = "N/A";
    public static string Model = "N/A";
    public static string Session = string.Empty;
    public static int initwait = 1;
    public static int FIRST;
    /// <summary>
    /// RSA public key in the XML form that RSACryptoServiceProvider.FromXmlString accepts; read
    /// from or written to Data.dat by Check_RSA, and required by Encrypt.
    /// </summary>
    public static string RSA_Key;
    /// <summary>
    /// Per-player key sent as "UniqueKey" with every request; it is the first line of Data.dat.
    /// </summary>
    public static string Player_Key;
    public CamFollow Cam;
    public GameObject tower_old;
    public Gen_bonus genbonus;
    public Gui gui;
    /// <summary>
    /// Set by Check_RSA when a new key was issued, or by Init when the server has no username, and
    /// routes Init to the username window.
    /// </summary>
    private bool isNewPlayer = false;
    /// <summary>
    /// Raised by failed requests; Init reads it once after Check_RSA to show the error window.
    /// </summary>
    private bool Fatal_Error = false;
    public GameObject Firework;
    /// <summary>
    /// Cashout tier chosen elsewhere: 0, 1 and 2 map to 1000, 2800 and 4500 diamonds in
    /// CashoutDiamonds.
    /// </summary>
    public static int Cashout_B;
    /// <summary>
    /// Handoff slot for a push token: the Firebase callback only stores it and FixedUpdate sends
    /// it, then clears it so it is sent once.
    /// </summary>
    public static string Token;
    /// <summary>
    /// Altitude thresholds per stage, filled in Start; Bareme_step[n] is the Taille needed to
    /// finish stage n.
    /// </summary>
    private int[] Bareme_step = new int[1200];
    /// <summary>
    /// Index of the next tutorial page that Next will show.
    /// </summary>
    private int tut;
    /// <summary>
    /// Count of consecutive Ping timeouts; a successful ping resets it to zero.
    /// </summary>
    public static int pingfailcount;
    /// <summary>
    /// Stage from which the leaderboard and real party apply, read from the server by
    /// GetMinLevelForLeaderboard.
    /// </summary>
    public static int Levelcap;
    /// <summary>
    /// Remaining party time, refreshed from a seconds count by GetRemainingTimeParty.
    /// </summary>
    public static TimeSpan temps;
    /// <summary>
    /// Takes the typed address from the UI text, starts the cashout with error reporting on, and
    /// returns to the game view at once without waiting for the reply.
    /// </summary>
    public void ValideMail(Text txt)
    {
        StartCoroutine(CashoutDiamonds(true, txt.text));
        gui.Paypal_Win_2.SetActive(false);
        gui.Show_Game_Gui();
    }
    /// <summary>
    /// Cost follows Cashout_B: tier 0 sends 1000 diamonds, tier 1 sends 2800, tier 2 sends 4500;
    /// any other value leaves cost at 0 and still sends the request.
    /// </summary>
    private IEnumerator CashoutDiamonds(bool fatalerror, string paypaladress)
    {
        int cost = 0;
        if (Cashout_B == 0)
        {
            cost = 1000;
        }
        if (Cashout_B == 1)
        {
            cost = 2800;
        }
        if (Cashout_B == 2)
        {
            cost = 4500;
        }
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        // The whole query string, address included, is RSA-encrypted, so it must stay within the
        // key's size limit checked in Encrypt.
        form.AddField("Data", Encrypt("Method=CashoutDiamonds&Diamonds=" + cost + "&PayPalAddress=" + paypaladress));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            // Diamonds are re-read from the server after a cashout rather than subtracted locally,
            // so the displayed balance follows the server's result.
            StartCoroutine(GetDiamonds(false));
            www.Dispose();
            www = null;
        }
        else
        {
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Starts four requests at once (points, altitude, level and a coins read) and returns without
    /// waiting for any reply or looking at errors.
    /// </summary>
    private void NoCouroutineSave()
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=SetPoints&Points=" + GlobalStatic.Score));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        WWWForm form2 = new WWWForm();
        form2.AddField("UniqueKey", Player_Key);
        form2.AddField("Data", Encrypt("Method=SetAltitude&Altitude=" + GlobalStatic.Taille));
        WWW www2 = new WWW(ServiceURL + "/Interact", form2);
        WWWForm form3 = new WWWForm();
        form3.AddField("UniqueKey", Player_Key);
        form3.AddField("Data", Encrypt("Method=SetLevel&Level=" + GlobalStatic.LEVEL_Stage));
        WWW www3 = new WWW(ServiceURL + "/Interact", form3);
        WWWForm form4 = new WWWForm();
        form4.AddField("UniqueKey", Player_Key);
        form4.AddField("Data", Encrypt("Method=GetCoins"));
        WWW www4 = new WWW(ServiceURL + "/Interact", form4);
    }
    private void Update()
    {
        // GetKey is true on every frame the key is held, so each such frame shows the close popup
        // and starts another one-shot save.
        if (Input.GetKey(KeyCode.Escape))
        {
            gui.Closepopup.SetActive(true);
            StartCoroutine(SaveGame(true));
        }
    }
    /// <summary>
    /// Runs on the fixed timestep: updates the stage bar and label, forwards a pending push token,
    /// and opens the stage-complete flow when the altitude reaches the current threshold.
    /// </summary>
    private void FixedUpdate()
    {
        // Fill is the share of the current stage already climbed: on stage 1 with thresholds 200
        // and 400 and Taille 300, (300−200)·100/(400−200) gives 50, shown as 0.5.
        if (GlobalStatic.LEVEL_Stage > 0)
        {
            gui.level_Img.fillAmount = ((GlobalStatic.Taille - Bareme_step[GlobalStatic.LEVEL_Stage - 1]) * 100 / (Bareme_step[GlobalStatic.LEVEL_Stage] - Bareme_step[GlobalStatic.LEVEL_Stage - 1])) / 100f;
        }
        else
        {
            // Stage 0 starts from zero altitude, so only its own threshold is used: Taille 8
            // against 200 gives 800/200 = 4, a fill of 0.04.
            gui.level_Img.fillAmount = (GlobalStatic.Taille * 100 / Bareme_step[GlobalStatic.LEVEL_Stage]) / 100f;
        }
        gui.Txt.text = "Stage " + GlobalStatic.LEVEL_Stage;
        if (!string.IsNullOrEmpty(Token))
        {
            StartCoroutine(SetFCMToken(false, Token));
            Token = string.Empty;
        }
        // The isPause test is what stops this from restarting Step on every tick, since Step
        // pauses the game before its first wait.
        if (!GlobalStatic.isPause && GlobalStatic.Taille >= Bareme_step[GlobalStatic.LEVEL_Stage])
        {
            StartCoroutine(Step());
        }
    }
    /// <summary>
    /// Shows the stage-complete panel with this stage's gold, points and taps, pauses, plays the
    /// sound and fireworks, then enables the continue button only if some supplier placed for the
    /// jackpot side is available.
    /// </summary>
    private IEnumerator Step()
    {
        // The continue button stays disabled unless the loop below finds at least one usable
        // supplier, so the player cannot go on without an ad to show.
        gui.Step_B.interactable = false;
        gui.Step_G.text = GlobalStatic.Gold_Step.ToString();
        gui.Step_P.text = GlobalStatic.Pts_Step.ToString();
        gui.Step_T.text = GlobalStatic.Tap_Step.ToString();
        gui.Stepname.text = "Stage " + (GlobalStatic.LEVEL_Stage + 1) + " complete";
        gui.Step.SetActive(true);
        gui.Hide_Game_Gui();
        GlobalStatic.Pause();
        GlobalStatic.AudioSource.PlayOneShot(gui.Step_Audio, 1f);
        yield return new WaitForSeconds(0.65f);
        Firework.SetActive(true);
        yield return new WaitForSeconds(2f);
        // Null entries are dropped and the rest sorted by ascending Priority, the same ordering
        // Video_Coins and Valid_Step use to pick a supplier.
        Suplier[] suppliers = (from l in GlobalStatic.SuplierList
                               where l != null
                               orderby l.Priority
                               select l).ToArray();
        for (int i = 0; i < suppliers.Length; i++)
        {
            if (suppliers[i].Name == "Applovin" && Applovin_Ads.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.JackpotOnly))
            {
                gui.Step_B.interactable = true;
            }
            if (suppliers[i].Name == "StartApp" && StartApp_Ad.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.JackpotOnly))
            {
                gui.Step_B.interactable = true;
            }
            if (suppliers[i].Name == "Chartboost" && ChartBoost_Ads.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.JackpotOnly))
            {
                gui.Step_B.interactable = true;
            }
            if (suppliers[i].Name == "Heyzap" && Heyzap_Ads.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.JackpotOnly))
            {
                gui.Step_B.interactable = true;
            }
            if (suppliers[i].Name == "AdColony" && Adcolony_Ad.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.JackpotOnly))
            {
                gui.Step_B.interactable = true;
            }
        }
    }
    /// <summary>
    /// Button entry for continuing after a stage: shows the ad-loading overlay, then asks
    /// Valid_Step to show a jackpot-side ad.
    /// </summary>
    public void Valid_Step_()
    {
        gui.LoadAd.SetActive(true);
        Valid_Step();
    }
    /// <summary>
    /// Blocks the shop video reward for 30 seconds by holding GlobalStatic.CouldDown_Shop_Ad true,
    /// then clears it.
    /// </summary>
    private IEnumerator couldown()
    {
        GlobalStatic.CouldDown_Shop_Ad = true;
        yield return new WaitForSeconds(30f);
        GlobalStatic.CouldDown_Shop_Ad = false;
    }
    /// <summary>
    /// Grants the shop video reward of 500 plus 6% of the score, e.g. a score of 10000 gives 500 +
    /// 600 = 1100 gold, and reports a type-3 ad view.
    /// </summary>
    public void Valid_Coins_V(Suplier supplier)
    {
        StartCoroutine(couldown());
        gui.Reward_G_B.interactable = false;
        // The same expression is computed for the popup text and for the gold added, so both show
        // and add the same amount; the cast to long drops any fraction.
        gui.goldpoptxt.text = ((long)(500.0 + GlobalStatic.Score * 0.06)).ToString();
        gui.popupgold.SetActive(true);
        StartCoroutine(SetAdViewed(true, 3, supplier, 0));
        GlobalStatic.Gold += (long)(500.0 + GlobalStatic.Score * 0.06);
    }
    /// <summary>
    /// Shows a shop-side rewarded video from the first usable supplier in priority order; the break
    /// means at most one ad is requested.
    /// </summary>
    public void Video_Coins()
    {
        gui.LoadAd.SetActive(true);
        Suplier[] suppliers = (from l in GlobalStatic.SuplierList
                               where l != null
                               orderby l.Priority
                               select l).ToArray();
        for (int i = 0; i < suppliers.Length; i++)
        {
            // Each check needs the supplier's name, that wrapper's availability flag, and a place
            // of Both or ShopOnly; the true argument marks this as a shop ad, unlike the false
            // passed by Valid_Step.
            if (suppliers[i].Name == "Applovin" && Applovin_Ads.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.ShopOnly))
            {
                Applovin_Ads.Show(suppliers[i], true);
                break;
            }
            if (suppliers[i].Name == "StartApp" && StartApp_Ad.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.ShopOnly))
            {
                StartApp_Ad.Show_Reward(suppliers[i], true);
                break;
            }
            if (suppliers[i].Name == "Chartboost" && ChartBoost_Ads.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.ShopOnly))
            {
                ChartBoost_Ads.Show(suppliers[i], true);
                break;
            }
            if (suppliers[i].Name == "Heyzap" && Heyzap_Ads.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.ShopOnly))
            {
                Heyzap_Ads.Show(suppliers[i], true);
                break;
            }

            if (suppliers[i].Name == "AdColony" && Adcolony_Ad.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.ShopOnly))
            {
                Adcolony_Ad.Show(suppliers[i], true);
                break;
            }
        }
    }
    /// <summary>
    /// Same priority walk as Video_Coins but filters for Both or JackpotOnly and passes false,
    /// marking the ad as the stage-continue kind; if no supplier matches, nothing is shown and the
    /// loading overlay stays up.
    /// </summary>
    public static void Valid_Step()
    {
        Suplier[] suppliers = (from l in GlobalStatic.SuplierList
                               where l != null
                               orderby l.Priority
                               select l).ToArray();
        for (int i = 0; i < suppliers.Length; i++)
        {
            if (suppliers[i].Name == "Applovin" && Applovin_Ads.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.JackpotOnly))
            {
                Applovin_Ads.Show(suppliers[i], false);
                break;
            }
            if (suppliers[i].Name == "StartApp" && StartApp_Ad.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.JackpotOnly))
            {
                StartApp_Ad.Show_Reward(suppliers[i], false);
                break;
            }
            if (suppliers[i].Name == "Chartboost" && ChartBoost_Ads.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.JackpotOnly))
            {
                ChartBoost_Ads.Show(suppliers[i], false);
                break;
            }
            if (suppliers[i].Name == "Heyzap" && Heyzap_Ads.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.JackpotOnly))
            {
                Heyzap_Ads.Show(suppliers[i], false);
                break;
            }
            if (suppliers[i].Name == "AdColony" && Adcolony_Ad.Availaibe && (suppliers[i].Place == Ad_Place.Both || suppliers[i].Place == Ad_Place.JackpotOnly))
            {
                Adcolony_Ad.Show(suppliers[i], false);
                break;
            }
        }
    }
    /// <summary>
    /// Reports a type-2 ad view for the given supplier; only when that report succeeds does
    /// SetAdViewed start Valid_Step_Ie, so the stage advances after the server has recorded the
    /// view.
    /// </summary>
    public void Valid_Step_2(Suplier supplier)
    {
        StartCoroutine(SetAdViewed(true, 2, supplier, 0));
    }
    /// <summary>
    /// Finishes a stage: clears the per-stage counters, hides the panel, moves to the next stage
    /// and saves it, resumes play, and at exactly the level cap joins the real party and opens the
    /// leaderboard.
    /// </summary>
    private IEnumerator Valid_Step_Ie()
    {
        GlobalStatic.Tap_Step = 0;
        GlobalStatic.Pts_Step = 0;
        GlobalStatic.Gold_Step = 0;
        gui.Step.SetActive(false);
        // The level is raised before SetLevel starts, so the server receives the new stage number.
        GlobalStatic.LEVEL_Stage++;
        StartCoroutine(SetLevel(true));
        GlobalStatic.UnPause();
        Gui.gui.Show_Game_Gui();
        // The equality test means the party join runs once, on the stage that reaches the cap, not
        // on later stages.
        if (GlobalStatic.LEVEL_Stage == Levelcap)
        {
            // The "-" argument only needs to be non-empty: UpdateParty then sends the
            // JOIN_REAL_PARTY status, and the join completes before the timer and leaderboard
            // requests start.
            yield return StartCoroutine(UpdateParty(true, "-"));
            StartCoroutine(GetRemainingTimeParty(true));
            StartCoroutine(GetSimpleLeaderBoard(true));
            gui.reach.SetActive(true);
            gui.noreach.gameObject.SetActive(false);
        }
        gui.popupdim.SetActive(true);
        // Each finished stage shows a one-diamond popup; the balance itself comes from the server
        // through GetDiamonds.
        gui.diampoptxt.text = "1";
        StartCoroutine(GetDiamonds(true));
    }
    /// <summary>
    /// Called by Firebase Messaging when a token arrives; it only stores the token so the send
    /// happens later from FixedUpdate.
    /// </summary>
    public void OnTokenReceived(object sender, Firebase.Messaging.TokenReceivedEventArgs token)
    {
        Token = token.Token;
    }
    public void OnMessageReceived(object sender, Firebase.Messaging.MessageReceivedEventArgs e)
    {
    }
    /// <summary>
    /// Removes the two Firebase handlers that Init added, so a destroyed Server is no longer called
    /// back.
    /// </summary>
    private void OnDestroy()
    {
        Firebase.Messaging.FirebaseMessaging.TokenReceived -= OnTokenReceived;
        Firebase.Messaging.FirebaseMessaging.MessageReceived -= OnMessageReceived;
    }
    /// <summary>
    /// Sends the push token with the player key; unlike most calls the token goes as a plain form
    /// field, not through Encrypt.
    /// </summary>
    private IEnumerator SetFCMToken(bool fatalerror, string token)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Token", token);
        WWW www = new WWW(ServiceURL + "/SetFCMToken", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            www.Dispose();
            www = null;
        }
        else
        {
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Starts paused with the shop flag set so nothing runs until Resume clears both; builds the
    /// stage thresholds, reads device data and then starts Init.
    /// </summary>
    private void Start()
    {
        GlobalStatic.ShopOpen = true;
        GlobalStatic.isPause = true;
        // Stages 0–9 need 200, 400, … 2000; each is 200·i + 200.
        for (int i = 0; i < 10; i++)
        {
            Bareme_step[i] = 200 * i + 200;
        }
        // From stage 10 on each stage adds 300: index 10 is 2300, index 11 is 2600, up to index
        // 1109 at 300·1099 + 2300 = 332000; the last 90 entries keep their default 0.
        for (int k = 0; k < 1100; k++)
        {
            Bareme_step[10 + k] = 300 * k + 2300;
        }
        gui.Hide_Game_Gui();
        ADID = DeviceInfo.GetAdvertisingID();
        // A failure reading the country is ignored and Country keeps "N/A"; the other device reads
        // pass their exceptions on.
        try
        {
            Country = PreciseLocale.GetLanguageID();
        }
        catch (Exception)
        {
        }
        try
        {
            Imei = DeviceInfo.GetDeviceIMEI();
        }
        catch (Exception)
        {
            throw;
        }
        try
        {
            mac1 = DeviceInfo.GetMacAdress();
        }
        catch (Exception)
        {
            throw;
        }
        try
        {
            OSVersion = DeviceInfo.GetOSversion();
        }
        catch (Exception)
        {
            throw;
        }
        try
        {
            UDID = DeviceInfo.GetAndroidID();
        }
        catch (Exception)
        {
            throw;
        }
        try
        {
            Model = DeviceInfo.GetDeviceModel();
        }
        catch (Exception)
        {
            throw;
        }
        Debug.Log(Country);
        StartCoroutine(Init());
    }
    /// <summary>
    /// Ensures the keys exist, hooks push messaging, then decides between the new-player path
    /// (username window) and resuming an existing player.
    /// </summary>
    private IEnumerator Init()
    {
        gui.Hide_Game_Gui();
        gui.Load.SetActive(true);
        // Check_RSA must finish first, because every later request needs Player_Key and most need
        // RSA_Key for Encrypt.
        yield return StartCoroutine(Check_RSA());
        Firebase.Messaging.FirebaseMessaging.TokenReceived += OnTokenReceived;
        Firebase.Messaging.FirebaseMessaging.MessageReceived += OnMessageReceived;
        if (Fatal_Error)
        {
            gui.Hide_Game_Gui();
            gui.Error_Windows.SetActive(true);
        }
        if (isNewPlayer)
        {
            gui.UserName_Windows.SetActive(true);
            // A new player starts at altitude 8.
            GlobalStatic.Taille = 8;
            yield return new WaitForSeconds(0.3f);
            gui.Load.SetActive(false);
        }
        else
        {
            yield return StartCoroutine(GetUsername());
            // These two sentinel strings come from GetUsername: USERNAME_IS_NULL means the key
            // exists without a name, PLAYER_NOT_FOUND means the server does not know the key.
            if (GlobalStatic.Pseudo == "USERNAME_IS_NULL")
            {
                isNewPlayer = true;
                gui.Hide_Game_Gui();
                gui.UserName_Windows.SetActive(true);
                GlobalStatic.Taille = 8;
                yield return new WaitForSeconds(0.3f);
                gui.Load.SetActive(false);
            }
            else if (GlobalStatic.Pseudo == "PLAYER_NOT_FOUND")
            {
                // Init is restarted and the stored key file is removed.
                StartCoroutine(Init());
                if (File.Exists(Application.persistentDataPath + "/Data.dat"))
                {
                    File.Delete(Application.persistentDataPath + "/Data.dat");
                }
            }
            else
            {
                Resume_Game();
            }
        }
    }
    public void Resume_Game()
    {
        StartCoroutine(Resume());
    }
    /// <summary>
    /// Loads the player's state in a fixed order, each request finishing before the next, then sets
    /// up the view and starts the autosave loop; play resumes 0.2 s after loading ends.
    /// </summary>
    private IEnumerator Resume()
    {
        gui.Tuto_end.SetActive(false);
        gui.Load.SetActive(true);
        yield return StartCoroutine(UpdateParty(true, string.Empty));
        yield return StartCoroutine(GetCoins(true));
        yield return StartCoroutine(GetPoints(true));
        yield return StartCoroutine(GetAltitude(true));
        yield return StartCoroutine(GetLevel(true));
        yield return StartCoroutine(GetSkill(true));
        yield return StartCoroutine(GetDiamonds(true));
        yield return StartCoroutine(GetSupplierList(true));
        // GetMinLevelForLeaderboard must finish before the cap test below, since it sets Levelcap.
        yield return StartCoroutine(GetMinLevelForLeaderboard(true));
        if (GlobalStatic.LEVEL_Stage >= Levelcap)
        {
            StartCoroutine(GetJackpot(true));
            StartCoroutine(GetSimpleLeaderBoard(true));
            StartCoroutine(GetRemainingTimeParty(true));
            gui.reach.SetActive(true);
            gui.noreach.gameObject.SetActive(false);
        }
        else
        {
            gui.reach.SetActive(false);
            gui.noreach.gameObject.SetActive(true);
        }
        // Camera and old tower are moved up by the loaded altitude so the view starts at the saved
        // height; the tower is lowered by a further 3.3 units.
        Cam.temp += new Vector3(0f, GlobalStatic.Taille, 0f);
        // Per-stage counters are kept only on the device in PlayerPrefs, not on the server;
        // SaveGame writes them back.
        GlobalStatic.Pts_Step = PlayerPrefs.GetInt("pts_step");
        GlobalStatic.Gold_Step = PlayerPrefs.GetInt("gold_step");
        GlobalStatic.Tap_Step = PlayerPrefs.GetInt("tap_step");
        if (GlobalStatic.Taille != 0)
        {
            tower_old.transform.position += new Vector3(0f, GlobalStatic.Taille - 3.3f, 0f);
            tower_old.SetActive(true);
        }
        // Started by name so GetPartyFinishedInformation can end the loop with
        // StopCoroutine("SaveGame").
        StartCoroutine("SaveGame", false);
        gui.Show_Game_Gui();
        genbonus.Init();
        // A party that has already finished is detected here, before the game is unpaused, and
        // shows the end screen instead.
        yield return StartCoroutine(GetPartyFinishedInformation(true));
        gui.BlockChange_gui();
        gui.Load.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        GlobalStatic.ShopOpen = false;
        GlobalStatic.isPause = false;
    }
    /// <summary>
    /// Steps through the tutorial pages: with three pages, calls one to three show pages 0, 1 and
    /// 2, hiding the previous one; the next call hides page 2 and shows the closing panel.
    /// </summary>
    public void Next()
    {
        if (tut < gui.Tuto.Length)
        {
            if (tut > 0)
            {
                gui.Tuto[tut - 1].SetActive(false);
            }
            gui.Tuto[tut].SetActive(true);
            tut++;
        }
        else
        {
            gui.Tuto[tut - 1].SetActive(false);
            gui.Tuto_end.SetActive(true);
        }
    }
    /// <summary>
    /// With noloop false it waits 4 s, saves, and starts itself again by name, giving a save
    /// roughly every 4 s plus request time; with noloop true it saves once at once.
    /// </summary>
    private IEnumerator SaveGame(bool noloop = false)
    {
        if (!noloop)
        {
            yield return new WaitForSeconds(4f);
        }
        // Each save call waits up to about 8 s for its reply before the next starts; false means
        // failures are logged but the error window is not shown.
        yield return StartCoroutine(SetCoins(false));
        yield return StartCoroutine(SetPoints(false));
        yield return StartCoroutine(SetAltitude(false));
        yield return StartCoroutine(SetLevel(false));
        // Not awaited, so a finished party can open the end screen while this save is still
        // running.
        StartCoroutine(GetPartyFinishedInformation(true));
        if (GlobalStatic.LEVEL_Stage >= Levelcap)
        {
            yield return StartCoroutine(GetSimpleLeaderBoard(false));
            yield return StartCoroutine(GetJackpot(false));
        }
        PlayerPrefs.SetInt("pts_step", GlobalStatic.Pts_Step);
        PlayerPrefs.SetInt("gold_step", GlobalStatic.Gold_Step);
        PlayerPrefs.SetInt("tap_step", GlobalStatic.Tap_Step);
        if (!noloop)
        {
            StartCoroutine("SaveGame", false);
        }
    }
    /// <summary>
    /// Restores the player key and RSA key from Data.dat, or asks the service for new ones and
    /// stores them, marking the player as new.
    /// </summary>
    private IEnumerator Check_RSA()
    {
        if (File.Exists(Application.persistentDataPath + "/Data.dat"))
        {
            // The file holds two lines: the player key first, the RSA key second, in the order
            // they are written below.
            using (StreamReader sr = new StreamReader(Application.persistentDataPath + "/Data.dat"))
            {
                Player_Key = sr.ReadLine();
                RSA_Key = sr.ReadLine();
            }
        }
        else
        {
            WWW www = new WWW(ServiceURL + "/GetUniqueKey");
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                string response = XmlDeserializeObject<string>(www.text);
                // The reply has the form "playerKey|rsaKey"; index 0 becomes Player_Key and index
                // 1 RSA_Key.
                string[] keys = response.Split('|');
                Debug.Log(keys[1]);
                RSA_Key = keys[1];
                Player_Key = keys[0];
                using (StreamWriter sw = new StreamWriter(Application.persistentDataPath + "/Data.dat"))
                {
                    sw.WriteLine(keys[0]);
                    sw.WriteLine(keys[1]);
                }
                www.Dispose();
                www = null;
                isNewPlayer = true;
            }
            else
            {
                // On failure the keys stay unset and only Fatal_Error records it; Init shows the
                // error window after this returns.
                Fatal_Error = true;
                Debug.LogError(www.error);
                www.Dispose();
                www = null;
            }
        }
    }
    /// <summary>
    /// Disables the confirm button so the name is not sent twice while the request runs;
    /// SetUsername turns it back on if the name is taken.
    /// </summary>
    public void SetUsername_(Text txt)
    {
        gui.UserN.interactable = false;
        StartCoroutine(SetUsername(txt));
    }
    /// <summary>
    /// Sends the device fields read in Start as plain form values next to the player key; a failure
    /// sets Fatal_Error and always shows the error window.
    /// </summary>
    private IEnumerator SetDeviceInformation()
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("GoogleId", ADID);
        form.AddField("Model", Model);
        form.AddField("Mac1", mac1);
        form.AddField("CountryCode", Country);
        form.AddField("Os", OSVersion);
        form.AddField("Model", Model);
        form.AddField("AndroidId", UDID);
        WWW www = new WWW(ServiceURL + "/SetDeviceInformation", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            www.Dispose();
            www = null;
        }
        else
        {
            Fatal_Error = true;
            if (Fatal_Error)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Registers the typed name; any reply other than USERNAME_ALREADY_EXIST counts as success,
    /// sends device information, stores the name and opens the first tutorial page.
    /// </summary>
    private IEnumerator SetUsername(Text txt)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=SetUserName&UserName=" + txt.text));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            if (response != "USERNAME_ALREADY_EXIST")
            {
                StartCoroutine(SetDeviceInformation());
                GlobalStatic.Pseudo = txt.text;
                gui.Tuto[0].SetActive(true);
                gui.UserName_Windows.SetActive(false);
            }
            else
            {
                gui.AlreadyPseudo.SetActive(true);
                gui.UserN.interactable = true;
            }
            www.Dispose();
            www = null;
        }
        else
        {
            Fatal_Error = true;
            if (Fatal_Error)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Stores the server's name, or its sentinel string, in GlobalStatic.Pseudo for Init to
    /// examine; the username window is closed for any reply except PLAYER_NOT_FOUND.
    /// </summary>
    private IEnumerator GetUsername()
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=GetUserName"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            if (response == "PLAYER_NOT_FOUND")
            {
                GlobalStatic.Pseudo = response;
            }
            else
            {
                GlobalStatic.Pseudo = response;
                gui.UserName_Windows.SetActive(false);
            }
            www.Dispose();
            www = null;
        }
        else
        {
            Fatal_Error = true;
            if (Fatal_Error)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Requests the level and only logs the reply; no game state changes.
    /// </summary>
    private IEnumerator Test()
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=GetLevel"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            www.Dispose();
            www = null;
        }
        else
        {
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Refreshes the party rank first, then fetches the top list, waiting up to 80 × 0.1 s, about 8
    /// s, for the reply.
    /// </summary>
    private IEnumerator GetSimpleLeaderBoard(bool fatalerror)
    {
        yield return StartCoroutine(UpdateRankParty(false));
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=GetSimpleLeaderBoard"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        int i = 0;
        // A fixed polling wait is used instead of yielding on the request, so a slow server ends
        // in the timeout branch rather than waiting indefinitely.
        while (i < 80)
        {
            yield return new WaitForSeconds(0.1f);
            if (www.isDone)
            {
                break;
            }
            i++;
        }
        if (www.isDone)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                string response = XmlDeserializeObject<string>(www.text);
                Debug.Log(response);
                // NOT_ENOUGH_PLAYER replaces the leaderboard with a notice instead of rows.
                if (response == "NOT_ENOUGH_PLAYER")
                {
                    gui.reach.SetActive(false);
                    gui.noreach.gameObject.SetActive(true);
                    gui.noreach.text = "Not enough player";
                }
                else
                {
                    gui.reach.SetActive(true);
                    gui.noreach.gameObject.SetActive(false);
                    // Rows are "rank:name:score" separated by '|'; row j fills the j-th entries of
                    // Rank_R, Rank_N and Rank_S, so the reply must not carry more rows than those
                    // arrays hold.
                    string[] rows = response.Split('|');
                    for (int j = 0; j < rows.Length; j++)
                    {
                        string[] row = rows[j].Split(':');
                        gui.Rank_R[j].text = row[0];
                        gui.Rank_N[j].text = row[1];
                        int nombre = int.Parse(row[2]);
                        // Scores are grouped with spaces and no decimals: 1234567 shows as "1 234
                        // 567".
                        gui.Rank_S[j].text = nombre.ToString("N", new NumberFormatInfo
                        {
                            NumberGroupSeparator = " ",
                            NumberDecimalDigits = 0
                        });
                        // The player's own row is marked red; every other row is reset to gray so
                        // colors from an earlier refresh do not remain.
                        if (GlobalStatic.Pseudo == row[1])
                        {
                            gui.Rank_N[j].color = Color.red;
                        }
                        else
                        {
                            gui.Rank_N[j].color = gui.Gris;
                        }
                    }
                }
                www.Dispose();
                www = null;
            }
            else
            {
                if (fatalerror)
                {
                    gui.Hide_Game_Gui();
                    gui.Error_Windows.SetActive(true);
                }
                Debug.LogError(www.error);
                www.Dispose();
                www = null;
            }
        }
        else
        {
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            // On a timeout the request is still pending; Dispose drops it so no late reply is
            // handled.
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Reloads scene 0 to start over.
    /// </summary>
    public void NewParty()
    {
        SceneManager.LoadScene(0);
    }
    /// <summary>
    /// Asks whether the current party has ended; any reply other than NOT_FINISHED stops the
    /// autosave loop, builds the final leaderboard and shows the winner or loser screen.
    /// </summary>
    private IEnumerator GetPartyFinishedInformation(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=GetPartyFinishedInformation"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            if (response != "NOT_FINISHED")
            {
                StopCoroutine("SaveGame");
                // The reply is '#'-separated: field 0 is "BonusDiamonds=…", field 1
                // "BonusCoins=…", field 4 "Rank=…" and field 6 "Leaderboard=…"; fields 2, 3 and 5
                // are not read.
                string[] fields = response.Split('#');
                int diamonds = int.Parse(fields[0].Replace("BonusDiamonds=", string.Empty));
                int coins = int.Parse(fields[1].Replace("BonusCoins=", string.Empty));
                int rank = int.Parse(fields[4].Replace("Rank=", string.Empty));
                // The list is rebuilt from scratch: height reset to 0, then 200 added per row, so
                // five players give a content height of 1000.
                gui.Rank_Content.GetComponent<RectTransform>().sizeDelta = new Vector2(894f, 0f);
                // Destroy takes effect at the end of the frame, so the child count read once here
                // and GetChild(i) stay valid for the whole loop.
                int childCount = gui.Rank_Content.transform.childCount;
                for (int i = 0; i < childCount; i++)
                {
                    UnityEngine.Object.Destroy(gui.Rank_Content.transform.GetChild(i).gameObject);
                }
                string[] LeaderBoard = fields[6].Replace("Leaderboard=", string.Empty).Split('|');
                for (int j = 0; j < LeaderBoard.Length; j++)
                {
                    gui.Rank_Content.GetComponent<RectTransform>().sizeDelta += new Vector2(0f, 200f);
                    string[] player = LeaderBoard[j].Split(':');
                    int Rank = int.Parse(player[0]);
                    string Name = player[1];
                    int Score = int.Parse(player[2]);
                    // Each row is a copy of the Rank_ template placed under the content; the scale
                    // is set to 1 after parenting.
                    GameObject row = UnityEngine.Object.Instantiate(gui.Rank_, gui.Rank_Content.transform);
                    row.transform.localScale = new Vector3(1f, 1f, 1f);
                    rank rankRow = row.GetComponent<rank>();
                    rankRow.Name.text = Name;
                    rankRow.Rank.text = Rank.ToString();
                    rankRow.Score.text = Score.ToString("N", new NumberFormatInfo
                    {
                        NumberGroupSeparator = " ",
                        NumberDecimalDigits = 0
                    });
                    if (GlobalStatic.Pseudo == Name)
                    {
                        rankRow.Name.color = Color.yellow;
                        rankRow.Rank.color = Color.yellow;
                    }
                }
                // Rank 1 shows only the diamond bonus; any other rank shows both the diamond and
                // coin bonuses.
                if (rank == 1)
                {
                    gui.Winner.SetActive(true);
                    gui.Winner_D.text = diamonds.ToString();
                }
                else
                {
                    gui.Loser.SetActive(true);
                    gui.Loser_D.text = diamonds.ToString();
                    gui.Loser_G.text = coins.ToString();
                }
                gui.Hide_Game_Gui();
                GlobalStatic.Pause();
                gui.EndGame.SetActive(true);
                Firework.SetActive(true);
            }
            www.Dispose();
            www = null;
        }
        else
        {
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Polls the ping endpoint for up to 50 × 0.1 s, about 5 s; a reply clears the fail count and
    /// the ping warning.
    /// </summary>
    private IEnumerator Ping()
    {
        WWW www = new WWW(ServiceURL + "/GetPing");
        int i = 0;
        while (i < 50)
        {
            yield return new WaitForSeconds(0.1f);
            if (www.isDone)
            {
                break;
            }
            i++;
        }
        // A reply that arrives with an error changes neither the count nor the warning; only a
        // timeout counts as a failure.
        if (www.isDone)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                string response = XmlDeserializeObject<string>(www.text);
                Debug.Log(response);
                www.Dispose();
                www = null;
                pingfailcount = 0;
                gui.Ping.SetActive(false);
            }
        }
        else
        {
            // Consecutive timeouts escalate: the second shows the connection warning, the seventh
            // opens the error window.
            pingfailcount++;
            if (pingfailcount >= 2)
            {
                gui.Ping.SetActive(true);
            }
            if (pingfailcount >= 7)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Shows the server's jackpot text as received, with no parsing.
    /// </summary>
    private IEnumerator GetJackpot(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=GetJackpot"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            gui.Jackpot.text = "Jackpot : " + response;
            www.Dispose();
            www = null;
        }
        else
        {
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Records an ad view with a fresh GUID as Hash, the ad type, the supplier id and a failure
    /// flag (0 in every call shown); type 2 continues the stage flow, type 3 is the shop reward.
    /// </summary>
    private IEnumerator SetAdViewed(bool fatalerror, int AdType, Suplier Suplier, int IsFail)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=SetAdViewed&Hash=" + Guid.NewGuid() + "&AdType=" + AdType + "&IdSupplier=" + Suplier.Id + "&Failed=" + IsFail));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            if (AdType == 2)
            {
                StartCoroutine(Valid_Step_Ie());
            }
            www.Dispose();
            www = null;
            // The loading overlay is hidden only on success; after a failed report it stays
            // visible and the stage does not advance.
            gui.LoadAd.SetActive(false);
        }
        else
        {
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Fills GlobalStatic.SuplierList from "id:name:priority:place" entries separated by '|',
    /// writing entry i into slot i.
    /// </summary>
    private IEnumerator GetSupplierList(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=GetSupplierList"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string text = XmlDeserializeObject<string>(www.text);
            Debug.Log(text);
            www.Dispose();
            www = null;
            string[] suppliers = text.Split('|');
            for (int i = 0; i < suppliers.Length; i++)
            {
                string[] fields = suppliers[i].Split(':');
                // Slots are replaced by index, so slots past the reply's count keep their earlier
                // contents; the pickers skip only null slots.
                GlobalStatic.SuplierList[i] = new Suplier();
                GlobalStatic.SuplierList[i].Id = int.Parse(fields[0]);
                GlobalStatic.SuplierList[i].Name = fields[1];
                GlobalStatic.SuplierList[i].Priority = int.Parse(fields[2]);
                // A place string other than the three below leaves Place at its default value.
                if (fields[3] == "Both")
                {
                    GlobalStatic.SuplierList[i].Place = Ad_Place.Both;
                }
                if (fields[3] == "JackpotOnly")
                {
                    GlobalStatic.SuplierList[i].Place = Ad_Place.JackpotOnly;
                }
                if (fields[3] == "ShopOnly")
                {
                    GlobalStatic.SuplierList[i].Place = Ad_Place.ShopOnly;
                }
            }
        }
        else
        {
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Asks the server to update the player's party rank and only logs the reply;
    /// GetSimpleLeaderBoard runs it before reading the list.
    /// </summary>
    private IEnumerator UpdateRankParty(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=UpdateRankParty"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            www.Dispose();
            www = null;
        }
        else
        {
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Sets Levelcap and the locked-leaderboard hint; a cap of 10 shows "Reach stage 11", one more
    /// than the number compared against LEVEL_Stage.
    /// </summary>
    private IEnumerator GetMinLevelForLeaderboard(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=GetMinLevelForLeaderboard"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            Levelcap = int.Parse(response);
            gui.noreach.text = "Reach stage " + (Levelcap + 1) + " \nto unlock \nleaderboard";
            www.Dispose();
            www = null;
        }
        else
        {
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Reads the party's remaining seconds into temps, e.g. "3600" becomes one hour, then repeats
    /// every 60 s for as long as this object runs.
    /// </summary>
    private IEnumerator GetRemainingTimeParty(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=GetRemainingTimeParty"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        int i = 0;
        while (i < 80)
        {
            yield return new WaitForSeconds(0.1f);
            if (www.isDone)
            {
                break;
            }
            i++;
        }
        if (www.isDone)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                string response = XmlDeserializeObject<string>(www.text);
                Debug.Log(response);
                temps = TimeSpan.FromSeconds(int.Parse(response));
                www.Dispose();
                www = null;
            }
            else
            {
                if (fatalerror)
                {
                    gui.Hide_Game_Gui();
                    gui.Error_Windows.SetActive(true);
                }
                Debug.LogError(www.error);
                www.Dispose();
                www = null;
            }
        }
        else
        {
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
        yield return new WaitForSeconds(60f);
        // Later rounds pass false, so a failed refresh only logs and never opens the error window.
        StartCoroutine(GetRemainingTimeParty(false));
    }
    /// <summary>
    /// An empty data string sends a plain update; any non-empty value, such as the "-" passed at
    /// the level cap, adds Status=JOIN_REAL_PARTY.
    /// </summary>
    private IEnumerator UpdateParty(bool fatalerror, string data = "")
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        if (data == string.Empty)
        {
            form.AddField("Data", Encrypt("Method=UpdateParty"));
        }
        else
        {
            form.AddField("Data", Encrypt("Method=UpdateParty&Status=JOIN_REAL_PARTY"));
        }
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            www.Dispose();
            www = null;
        }
        else
        {
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Loads the stage number; int.Parse throws on a non-numeric reply, which ends the coroutine
    /// and leaves the old value in place.
    /// </summary>
    private IEnumerator GetLevel(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=GetLevel"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            GlobalStatic.LEVEL_Stage = int.Parse(response);
            www.Dispose();
            www = null;
        }
        else
        {
            // Fatal_Error is raised even when fatalerror is false; the parameter only controls
            // whether the error window opens.
            Fatal_Error = true;
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Loads the diamond balance as a long; like the other loaders it writes the global only when
    /// the request succeeds.
    /// </summary>
    private IEnumerator GetDiamonds(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=GetDiamonds"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            GlobalStatic.Diamond = long.Parse(response);
            www.Dispose();
            www = null;
        }
        else
        {
            Fatal_Error = true;
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Loads the gold balance, overwriting any local value in GlobalStatic.Gold.
    /// </summary>
    private IEnumerator GetCoins(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=GetCoins"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            GlobalStatic.Gold = long.Parse(response);
            www.Dispose();
            www = null;
        }
        else
        {
            Fatal_Error = true;
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Loads the score into GlobalStatic.Score, the value the shop reward and SetPoints use.
    /// </summary>
    private IEnumerator GetPoints(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=GetPoints"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            GlobalStatic.Score = long.Parse(response);
            www.Dispose();
            www = null;
        }
        else
        {
            Fatal_Error = true;
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Loads the altitude; Resume then uses it to place the camera and the old tower.
    /// </summary>
    private IEnumerator GetAltitude(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=GetAltitude"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            GlobalStatic.Taille = int.Parse(response);
            www.Dispose();
            www = null;
        }
        else
        {
            Fatal_Error = true;
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// The reply is '|'-separated "Name=value" pairs such as "Hammer=2"; order does not matter, and
    /// pairs that match none of the names below are ignored.
    /// </summary>
    private IEnumerator GetSkill(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=GetSkill"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            string[] skills = response.Split('|');
            foreach (string l in skills)
            {
                // Matching uses Contains, and Replace removes only the exact "Name=" prefix, so
                // each pair must carry the name spelled as below.
                if (l.Contains("Block"))
                {
                    // Block and Hammer values are cast to their enum types; the other skills are
                    // stored as plain levels.
                    GlobalStatic.Current_Blocks = (Blocks)int.Parse(l.Replace("Block=", string.Empty));
                }
                if (l.Contains("Hammer"))
                {
                    GlobalStatic.Current_Hammer = (Hammer)int.Parse(l.Replace("Hammer=", string.Empty));
                }
                if (l.Contains("Book_S"))
                {
                    GlobalStatic.Current_lvl_Book_PTS = int.Parse(l.Replace("Book_S=", string.Empty));
                }
                if (l.Contains("Book_G"))
                {
                    GlobalStatic.Current_lvl_Book_Gold = int.Parse(l.Replace("Book_G=", string.Empty));
                }
                if (l.Contains("MoreTap"))
                {
                    GlobalStatic.Current_lvl_moretap = int.Parse(l.Replace("MoreTap=", string.Empty));
                }
                if (l.Contains("Autotap"))
                {
                    GlobalStatic.Current_lvl_AutoBuild = int.Parse(l.Replace("Autotap=", string.Empty));
                }
                if (l.Contains("MoreTime"))
                {
                    GlobalStatic.Current_lvl_MoreTime = int.Parse(l.Replace("MoreTime=", string.Empty));
                }
                if (l.Contains("Luck"))
                {
                    GlobalStatic.Current_lvl_luck = int.Parse(l.Replace("Luck=", string.Empty));
                }
                if (l.Contains("Sword"))
                {
                    GlobalStatic.Current_lvl_Sword = int.Parse(l.Replace("Sword=", string.Empty));
                }
                if (l.Contains("Armor"))
                {
                    GlobalStatic.Armor = int.Parse(l.Replace("Armor=", string.Empty));
                }
            }
            www.Dispose();
            www = null;
        }
        else
        {
            Fatal_Error = true;
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Sends the current stage, waiting up to about 8 s; Valid_Step_Ie calls it right after raising
    /// the stage.
    /// </summary>
    private IEnumerator SetLevel(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=SetLevel&Level=" + GlobalStatic.LEVEL_Stage));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        int i = 0;
        while (i < 80)
        {
            yield return new WaitForSeconds(0.1f);
            if (www.isDone)
            {
                break;
            }
            i++;
        }
        if (www.isDone)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                string response = XmlDeserializeObject<string>(www.text);
                Debug.Log(response);
                www.Dispose();
                www = null;
            }
            else
            {
                Fatal_Error = true;
                if (fatalerror)
                {
                    gui.Hide_Game_Gui();
                    gui.Error_Windows.SetActive(true);
                }
                Debug.LogError(www.error);
                www.Dispose();
                www = null;
            }
        }
        else
        {
            Fatal_Error = true;
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Sends the current score with the same 8 s wait and error handling as SetLevel.
    /// </summary>
    private IEnumerator SetPoints(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=SetPoints&Points=" + GlobalStatic.Score));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        int i = 0;
        while (i < 80)
        {
            yield return new WaitForSeconds(0.1f);
            if (www.isDone)
            {
                break;
            }
            i++;
        }
        if (www.isDone)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                string response = XmlDeserializeObject<string>(www.text);
                Debug.Log(response);
                www.Dispose();
                www = null;
            }
            else
            {
                Fatal_Error = true;
                if (fatalerror)
                {
                    gui.Hide_Game_Gui();
                    gui.Error_Windows.SetActive(true);
                }
                Debug.LogError(www.error);
                www.Dispose();
                www = null;
            }
        }
        else
        {
            Fatal_Error = true;
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Sends the gold total with an extra "Data=Autosave" entry inside the encrypted query string.
    /// </summary>
    private IEnumerator SetCoins(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=SetCoins&Coins=" + GlobalStatic.Gold + "&Data=Autosave"));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        int i = 0;
        while (i < 80)
        {
            yield return new WaitForSeconds(0.1f);
            if (www.isDone)
            {
                break;
            }
            i++;
        }
        if (www.isDone)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                string response = XmlDeserializeObject<string>(www.text);
                Debug.Log(response);
                www.Dispose();
                www = null;
            }
            else
            {
                Fatal_Error = true;
                if (fatalerror)
                {
                    gui.Hide_Game_Gui();
                    gui.Error_Windows.SetActive(true);
                }
                Debug.LogError(www.error);
                www.Dispose();
                www = null;
            }
        }
        else
        {
            Fatal_Error = true;
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Sends the diamond balance and waits for the reply with no time limit, unlike the polled
    /// setters.
    /// </summary>
    private IEnumerator SetDiamonds(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=SetDiamonds&Diamonds=" + GlobalStatic.Diamond));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string response = XmlDeserializeObject<string>(www.text);
            Debug.Log(response);
            www.Dispose();
            www = null;
        }
        else
        {
            Fatal_Error = true;
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Sends the current altitude with the same 8 s polling wait as the other setters.
    /// </summary>
    private IEnumerator SetAltitude(bool fatalerror)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=SetAltitude&Altitude=" + GlobalStatic.Taille));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        int i = 0;
        while (i < 80)
        {
            yield return new WaitForSeconds(0.1f);
            if (www.isDone)
            {
                break;
            }
            i++;
        }
        if (www.isDone)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                string response = XmlDeserializeObject<string>(www.text);
                Debug.Log(response);
                www.Dispose();
                www = null;
            }
            else
            {
                Fatal_Error = true;
                if (fatalerror)
                {
                    gui.Hide_Game_Gui();
                    gui.Error_Windows.SetActive(true);
                }
                Debug.LogError(www.error);
                www.Dispose();
                www = null;
            }
        }
        else
        {
            Fatal_Error = true;
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Public wrappers let other components start these requests as coroutines owned by this
    /// object.
    /// </summary>
    public void SetDiamonds_(bool fatalerror)
    {
        StartCoroutine(SetDiamonds(fatalerror));
    }
    public void SetCoins_(bool fatalerror)
    {
        StartCoroutine(SetCoins(fatalerror));
    }
    public void Setskill_(bool fatalerror, string itemName, int value)
    {
        StartCoroutine(SetSkill(fatalerror, itemName, value));
    }
    /// <summary>
    /// Saves one skill as Name and Value, e.g. "Method=SetSkill&amp;Name=Sword&amp;Value=3"; it
    /// waits up to 90 × 0.1 s, about 9 s, for the reply.
    /// </summary>
    public IEnumerator SetSkill(bool fatalerror, string itemName, int value)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Player_Key);
        form.AddField("Data", Encrypt("Method=SetSkill&Name=" + itemName + "&Value=" + value));
        WWW www = new WWW(ServiceURL + "/Interact", form);
        int i = 0;
        while (i < 90)
        {
            yield return new WaitForSeconds(0.1f);
            if (www.isDone)
            {
                break;
            }
            i++;
        }
        if (www.isDone)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                string response = XmlDeserializeObject<string>(www.text);
                Debug.Log(response);
                www.Dispose();
                www = null;
            }
            else
            {
                Fatal_Error = true;
                if (fatalerror)
                {
                    gui.Hide_Game_Gui();
                    gui.Error_Windows.SetActive(true);
                }
                Debug.LogError(www.error);
                www.Dispose();
                www = null;
            }
        }
        else
        {
            Fatal_Error = true;
            if (fatalerror)
            {
                gui.Hide_Game_Gui();
                gui.Error_Windows.SetActive(true);
            }
            Debug.LogError(www.error);
            www.Dispose();
            www = null;
        }
    }
    /// <summary>
    /// Encrypts with RSA_Key using PKCS#1 v1.5 padding (false selects it over OAEP) and returns
    /// Base64; a fresh provider is made and disposed on every call.
    /// </summary>
    public static string Encrypt(string Input)
    {
        string encrypted = string.Empty;
        using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider())
        {
            RSA.FromXmlString(RSA_Key);
            // PKCS#1 v1.5 limits the UTF-8 input to the key size in bytes minus 11, e.g. 117 bytes
            // for a 1024-bit key; longer input throws a CryptographicException.
            encrypted = Convert.ToBase64String(RSA.Encrypt(Encoding.UTF8.GetBytes(Input), false));
        }
        return encrypted;
    }
    /// <summary>
    /// Unwraps the service's XML reply into T; every caller here uses string, turning the
    /// XML-wrapped reply into its plain text.
    /// </summary>
    public static T XmlDeserializeObject<T>(string toDeserialize)
    {
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
        StringReader textReader = new StringReader(toDeserialize);
        // DTDs are skipped and no resolver is set, so the reader loads nothing beyond the given
        // text.
        XmlReaderSettings settings = new XmlReaderSettings
        {
            DtdProcessing = DtdProcessing.Ignore,
            XmlResolver = null
        };
        using (XmlReader xmlReader = XmlReader.Create(textReader, settings))
        {
            return (T)xmlSerializer.Deserialize(xmlReader);
        }
    }
    /// <summary>
    /// Serializes a value to an XML string with XmlSerializer, the reverse of XmlDeserializeObject.
    /// </summary>
    public static string XmlSerializeObject<T>(T toSerialize)
    {
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
        StringWriter textWriter = new StringWriter();
        xmlSerializer.Serialize(textWriter, toSerialize);
        return textWriter.ToString();
    }
}
