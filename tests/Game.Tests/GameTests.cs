/*
 * End-to-end tests that play the game the way a player would, each inside a using block around
 * Play.Service() so the service lasts only for that test. Each test first gets a player, either
 * through Launch and the username window or through NewPlayer. It then acts with Play.Press, Type
 * and Click, moves game time with Host.Advance or Host.Frame, and checks GlobalStatic counters,
 * Gui objects, scene objects and what Play.Ask reads back from the service. GlobalStatic fields
 * are static and set directly in several tests to reach a state quickly, and Play.Until waits for
 * a condition before the checks that depend on it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the player does, each started where the player starts it.
/// </summary>
public class GameTests
{
    [Fact]
    public void FirstStartGivesAKeyPairAndSignsUp()
    {
        using (Play.Service())
        {
            Play.Launch();
            Play.Until(() => Gui.gui.UserName_Windows.activeSelf);
            // Before any username exists, the first launch writes two lines to Data.dat: the key
            // that matches Server.Player_Key, and an RSA key in the .NET XML form.
            string[] data = File.ReadAllLines(Application.persistentDataPath + "/Data.dat");
            Assert.Equal(Server.Player_Key, data[0]);
            Assert.StartsWith("<RSAKeyValue>", data[1]);
            // Signing up closes the username window, opens the first tutorial panel and registers
            // the name with the service.
            Play.Type("Username", "ann");
            Play.Press("OK");
            Play.Until(() => Gui.gui.Tuto[0].activeSelf);
            Assert.False(Gui.gui.UserName_Windows.activeSelf);
            Assert.Equal("ann", Play.Ask("Method=GetUserName"));
        }
    }

    [Fact]
    public void TutorialShowsItsPanelsThenResumes()
    {
        using (Play.Service())
        {
            Play.Launch();
            Play.Until(() => Gui.gui.UserName_Windows.activeSelf);
            Play.Type("Username", "bea");
            Play.Press("OK");
            Play.Until(() => Gui.gui.Tuto[0].activeSelf);
            // Records which Tuto panel is active after each of five Next presses. FindIndex
            // returns -1 when none is active, so the expected 0, 1, 2, 3, -1 shows panel 0 still
            // up after the first press, then panels 1 to 3, then only Tuto_end.
            int[] shown = new int[5];
            for (int i = 0; i < shown.Length; i++)
            {
                Play.Press("Next");
                shown[i] = System.Array.FindIndex(Gui.gui.Tuto, t => t.activeSelf);
            }
            Assert.Equal(new[] { 0, 1, 2, 3, -1 }, shown);
            Assert.True(Gui.gui.Tuto_end.activeSelf);
            Play.Press("Play");
            // Play resumes only once isPause clears, and then every Back_Gui element must be
            // visible again.
            Play.Until(() => !GlobalStatic.isPause);
            Assert.False(Gui.gui.Tuto_end.activeSelf);
            Assert.All(Gui.gui.Back_Gui, g => Assert.True(g.activeSelf));
        }
    }

    [Fact]
    public void SavedPlayerResumesFromTheService()
    {
        using (Play.Service())
        {
            // Every value is written to the service before Restart, so what GlobalStatic holds
            // afterwards can only have come from the service on resume.
            Play.NewPlayer("cid");
            Play.Ask("Method=SetCoins&Coins=5000");
            Play.Ask("Method=SetPoints&Points=7000");
            Play.Ask("Method=SetAltitude&Altitude=30");
            Play.Ask("Method=SetLevel&Level=1");
            Play.Ask("Method=SetDiamonds&Diamonds=40");
            Play.Ask("Method=SetSkill&Name=Hammer&Value=2");
            Play.Restart();
            Play.Until(() => !GlobalStatic.isPause);
            Assert.Equal(5000, GlobalStatic.Gold);
            Assert.Equal(7000, GlobalStatic.Score);
            Assert.Equal(30, GlobalStatic.Taille);
            Assert.Equal(1, GlobalStatic.LEVEL_Stage);
            Assert.Equal(40, GlobalStatic.Diamond);
            Assert.Equal(2, (int)GlobalStatic.Current_Hammer);
            // With Play.Service() given no suppliers or levelCap, these are the supplier and level
            // cap that a resumed game receives.
            Assert.Equal("Applovin", GlobalStatic.SuplierList[0].Name);
            Assert.Equal(2, Server.Levelcap);
            // At altitude 30 the resumed scene shows the Old tower object, and its height is
            // compared to three decimals.
            Assert.True(Play.Find("Old tower").activeSelf);
            Assert.Equal(26.7f, Play.Find("Old tower").transform.position.y, 3);
            Assert.All(Gui.gui.Back_Gui, g => Assert.True(g.activeSelf));
        }
    }

    [Fact]
    public void TapBuildsABlockAndEarns()
    {
        using (Play.Service())
        {
            Play.NewPlayer("dee");
            // One tap adds one gold and one point and spawns exactly one Block at the first
            // corner, (-1, -0.5, 0), the same spot Add_Block fills first in RuleTests.
            Play.Press("Tap");
            Assert.Equal(1, GlobalStatic.Gold);
            Assert.Equal(1, GlobalStatic.Score);
            Block block = Host.SceneObjects.Select(o => o.GetComponent<Block>()).Single(b => b != null);
            Assert.Equal(new Vector3(-1f, -0.5f, 0f), block.transform.position);
            // The block reaches full scale within one second, and a floating "1" label shows what
            // was earned.
            Play.Until(() => block.transform.localScale.x == 1f, 1f);
            Assert.Contains(Host.SceneObjects, o => o.GetComponent<TXT_3d>() != null && o.GetComponent<TXT_3d>().txt.text == "1");
            // Three more taps 0.1 s apart fill the first four-block layer, so Taille reaches 1
            // only after the fourth block.
            for (int i = 0; i < 3; i++)
            {
                Host.Advance(0.1f);
                Play.Press("Tap");
            }
            Assert.Equal(1, GlobalStatic.Taille);
            // Raising Taille to 12 and letting 2 s pass clears the placed blocks and lifts the
            // camera above y 11, following the new height.
            GlobalStatic.Taille = 12;
            Host.Advance(2f);
            Assert.DoesNotContain(Host.SceneObjects, o => o.GetComponent<Block>() != null);
            Assert.True(Camera.main.transform.position.y > 11f);
        }
    }

    [Fact]
    public void AutoTapBuildsOnItsOwn()
    {
        using (Play.Service())
        {
            Play.NewPlayer("eve");
            // Setting the auto-build level directly skips the shop. Within 4.1 s three blocks
            // appear with no tap, and the label reads one block per 2.0 s.
            GlobalStatic.Current_lvl_AutoBuild = 6;
            Host.Advance(4.1f);
            Assert.Equal(3, Host.SceneObjects.Count(o => o.GetComponent<Block>() != null));
            Assert.Equal("+1/2.0s", Play.Text("Auto tap"));
        }
    }

    [Fact]
    public void HudShowsTheCounters()
    {
        using (Play.Service())
        {
            Play.NewPlayer("fay");
            // Gold and diamonds change with no purchase. Half a second lets the HUD show them with
            // a space as the thousands separator and lets the gold icon settle back to scale 1.
            GlobalStatic.Gold = 1000;
            GlobalStatic.Diamond = 2800;
            Host.Advance(0.5f);
            Assert.Equal(1f, Gui.gui.Gold.transform.localScale.x, 3);
            Assert.Equal("1 000", Play.Text("Gold"));
            Assert.Equal("2 800", Play.Text("Diamonds"));
            // At LEVEL_Stage 0 this label reads Stage 0, while the Step panel names the stage one
            // higher.
            Assert.Equal("Stage 0", Play.Text("Stage"));
            Assert.Equal("+ 1", Play.Text("Block gold bonus"));
            Assert.Equal("4", Play.Text("Shop badge count"));
            Assert.True(Gui.gui.buy_02.interactable);
            Assert.False(Gui.gui.buy_03.interactable);
            // A later gold change is picked up within the next two frames and makes the gold icon
            // grow past scale 1.
            GlobalStatic.Gold = 1200;
            Host.Frame(1f / 60f);
            Host.Frame(0.02f);
            Assert.True(Gui.gui.Gold.transform.localScale.x > 1f);
        }
    }

    [Fact]
    public void ShopSellsTheNextLevel()
    {
        using (Play.Service())
        {
            Play.NewPlayer("gil");
            // Worked case: 2000 gold buys the first hammer at 1 600 and leaves 400. The next level
            // costs 7 600, which is out of reach, so its button turns off.
            GlobalStatic.Gold = 2000;
            Play.Press("Shop");
            Assert.Equal("1 600", Play.Text("Hammer cost"));
            Assert.Equal("+3", Play.Text("Hammer points gain"));
            Play.Press("Buy Hammer");
            Assert.Equal(400, GlobalStatic.Gold);
            Assert.Equal(1, (int)GlobalStatic.Current_Hammer);
            Assert.Equal("7 600", Play.Text("Hammer cost"));
            Assert.False(Play.CanPress("Buy Hammer"));
            // Half a second lets the purchase reach the service, which then reports 400 coins and
            // Hammer=1.
            Host.Advance(0.5f);
            Assert.Equal("400", Play.Ask("Method=GetCoins"));
            Assert.Contains("Hammer=1", Play.Ask("Method=GetSkill"));
            Assert.Equal("+ 3", Play.Text("Hammer points bonus"));
            Play.Press("Close shop");
            // Back in play after closing the shop, a clicked gold bonus adds its own Gold value on
            // top of the 400.
            Coffre gold = Play.Drop("Gold bonus");
            Play.Click(gold.gameObject);
            Assert.Equal(400 + gold.Gold, GlobalStatic.Gold);
        }
    }

    [Fact]
    public void BonusItemsFallAndVanish()
    {
        using (Play.Service())
        {
            Play.NewPlayer("hal");
            // After 33 s at least one falling item exists below Taille + 9. By 60 s one of
            // Gen_bonus's rare prefabs has spawned, found by the "(Clone)" suffix Unity gives
            // instantiated objects.
            Host.Advance(33f);
            Coffre item = Host.SceneObjects.Select(o => o.GetComponent<Coffre>()).First(c => c != null);
            Assert.True(item.transform.position.y < GlobalStatic.Taille + 9);
            Host.Advance(27f);
            string[] rare = Camera.main.GetComponent<Gen_bonus>().Rare_Items.Select(p => p.name + "(Clone)").ToArray();
            Assert.Contains(Host.SceneObjects, o => rare.Contains(o.name));
            // By 64 s the first item has removed itself without being clicked, and by 104 s a TNT
            // item has also appeared.
            Host.Advance(4f);
            Assert.DoesNotContain(item.gameObject, Host.SceneObjects);
            Host.Advance(40f);
            Assert.Contains(Host.SceneObjects, o => o.name == "TNT item(Clone)");
        }
    }

    [Fact]
    public void ClickCollectsAnItem()
    {
        using (Play.Service())
        {
            Play.NewPlayer("ian");
            // Clicking a gold bonus adds exactly its Gold and shows that amount as a floating
            // label.
            Coffre gold = Play.Drop("Gold bonus");
            Play.Click(gold.gameObject);
            Assert.Equal(gold.Gold, GlobalStatic.Gold);
            Assert.Contains(Host.SceneObjects, o => o.GetComponent<TXT_3d>() != null && o.GetComponent<TXT_3d>().txt.text == gold.Gold.ToString());
            Host.Advance(3f);
            // A diamond bonus raises Diamond to 26, and 0.1 s later the service reports the same
            // count.
            Play.Click(Play.Drop("Diamond bonus").gameObject);
            Assert.Equal(26, GlobalStatic.Diamond);
            Host.Advance(0.1f);
            Assert.Equal("26", Play.Ask("Method=GetDiamonds"));
        }
    }

    [Fact]
    public void StageCompletesThroughAnAd()
    {
        using (Play.Service())
        {
            Play.NewPlayer("jon");
            // Height 200 completes stage 0: within 0.1 s the Step panel shows and the game pauses.
            GlobalStatic.Taille = 200;
            Play.Until(() => Gui.gui.Step.activeSelf, 0.1f);
            Assert.True(GlobalStatic.isPause);
            Assert.Equal("Stage 1 complete", Play.Text("Stage name"));
            // Next stage becomes pressable within 3 s. Pressing it goes through the ad path to
            // stage 1 and shows popupdim, and play resumes once Diamond reaches 26.
            Play.Until(() => Play.CanPress("Next stage"), 3f);
            Play.Press("Next stage");
            Play.Until(() => GlobalStatic.LEVEL_Stage == 1);
            Assert.True(Gui.gui.popupdim.activeSelf);
            Play.Until(() => GlobalStatic.Diamond == 26);
            Assert.False(GlobalStatic.isPause);
        }
    }

    [Fact]
    public void VideoGivesGold()
    {
        using (Play.Service())
        {
            Play.NewPlayer("kim");
            // With Score 10000 the video reward is 1100 gold, shown in popupgold.
            GlobalStatic.Score = 10000;
            Play.Press("Shop");
            Play.Until(() => Play.CanPress("Video"));
            Play.Press("Video");
            Play.Until(() => Gui.gui.popupgold.activeSelf);
            Assert.Equal(1100, GlobalStatic.Gold);
            Assert.Equal("1100", Gui.gui.goldpoptxt.text);
            // The Video button stays off 29 s after use and must come back within 2 s more, so the
            // cool-down lies between 29 and 31 s.
            Assert.False(Play.CanPress("Video"));
            Host.Advance(29f);
            Assert.False(Play.CanPress("Video"));
            Play.Until(() => Play.CanPress("Video"), 2f);
        }
    }

    [Theory]
    [InlineData("Applovin")]
    [InlineData("StartApp")]
    [InlineData("Chartboost")]
    [InlineData("Heyzap")]
    [InlineData("AdColony")]
    public void EachNetworkClearsAStage(string network)
    {
        // Each network in turn is the only supplier. Clearing a stage through it must land on
        // stage 1, stay there a second later and leave the service at 26 diamonds.
        using (Play.Service(suppliers: "7:" + network + ":1:JackpotOnly"))
        {
            Play.NewPlayer("lu" + network);
            GlobalStatic.Taille = 200;
            Play.Until(() => Play.CanPress("Next stage"), 3f);
            Play.Press("Next stage");
            Play.Until(() => GlobalStatic.LEVEL_Stage == 1);
            Host.Advance(1f);
            Assert.Equal(1, GlobalStatic.LEVEL_Stage);
            Assert.Equal("26", Play.Ask("Method=GetDiamonds"));
        }
    }

    [Fact]
    public void LeaderboardRanksThePlayers()
    {
        // Two players clear the stage in one party. The second, current player is listed second in
        // red, while the first, with 1 234 points, keeps the Gris colour. The jackpot shows 2, and
        // a party of 1800 reads as 29 or 30 minutes left.
        using (Play.Service(levelCap: 1, party: 1800))
        {
            Play.NewPlayer("mo");
            GlobalStatic.Score = 1234;
            Play.Ask("Method=SetPoints&Points=1234");
            Play.ClearStage();
            Play.NewPlayer("ned");
            GlobalStatic.Score = 100;
            Play.ClearStage();
            Play.Until(() => Play.Text("Rank 2 name") == "ned");
            Assert.Equal("mo", Play.Text("Rank 1 name"));
            Assert.Equal("1 234", Play.Text("Rank 1 points"));
            Assert.Equal(Color.red, Gui.gui.Rank_N[1].color);
            Assert.Equal(Gui.gui.Gris, Gui.gui.Rank_N[0].color);
            Play.Until(() => Play.Text("Jackpot") == "Jackpot : 2");
            Assert.Matches("^Time Left : 00h (29|30)min$", Play.Text("Time left"));
        }
    }

    [Fact]
    public void PartyEndShowsTheRankingAndStartsANewParty()
    {
        // With a party length of 3, UntilReal waits up to 20 for the EndGame screen. The only
        // player is the winner, shown in yellow on its rank row, and NewParty unpauses and resets
        // to stage 0.
        using (Play.Service(levelCap: 1, party: 3))
        {
            Play.NewPlayer("oz");
            Play.ClearStage();
            Play.UntilReal(() => Gui.gui.EndGame.activeSelf, 20);
            Assert.True(Gui.gui.Winner.activeSelf);
            Assert.True(GlobalStatic.isPause);
            rank row = Host.SceneObjects.Select(o => o.GetComponent<rank>()).Single(r => r != null);
            Assert.Equal("oz", row.Name.text);
            Assert.Equal(Color.yellow, row.Name.color);
            Play.Press("NewParty");
            Play.Until(() => !GlobalStatic.isPause);
            Assert.False(Gui.gui.EndGame.activeSelf);
            Assert.Equal(0, GlobalStatic.LEVEL_Stage);
        }
    }

    [Fact]
    public void GameSavesAndQuits()
    {
        using (Play.Service())
        {
            Play.NewPlayer("pia");
            GlobalStatic.Gold = 777;
            GlobalStatic.Tap_Step = 9;
            // After 4.5 s the gold has reached the service, and Tap_Step is stored in PlayerPrefs
            // under tap_step.
            Host.Advance(4.5f);
            Assert.Equal("777", Play.Ask("Method=GetCoins"));
            Assert.Equal(9, PlayerPrefs.GetInt("tap_step"));
            // Holding Escape for one frame opens Closepopup, and Quit then asks the host to quit.
            Host.HoldKey(KeyCode.Escape);
            Host.Frame(1f / 60f);
            Assert.True(Gui.gui.Closepopup.activeSelf);
            Play.Press("Quit");
            Assert.True(Host.QuitRequested);
        }
    }

    [Fact]
    public void DiamondsCashOut()
    {
        using (Play.Service())
        {
            Play.NewPlayer("quin");
            // Diamonds are set both in the service and locally so the two counts agree before
            // cashing out. Taking 1000 from 1500 leaves 500 on both sides.
            Play.Ask("Method=SetDiamonds&Diamonds=1500");
            GlobalStatic.Diamond = 1500;
            Host.Advance(0.1f);
            Play.Press("PayPal");
            Play.Press("Cash out 1000");
            Play.Type("Address", "quin@example.org");
            Play.Press("Send");
            Play.Until(() => GlobalStatic.Diamond == 500);
            Assert.Equal("500", Play.Ask("Method=GetDiamonds"));
        }
    }

    [Fact]
    public void PushTokenReachesTheService()
    {
        using (WebService service = Play.Service())
        {
            // After signup the local Server.Token is empty, while the service has stored a
            // 32-character token.
            Play.NewPlayer("rex");
            Assert.True(string.IsNullOrEmpty(Server.Token));
            Assert.Equal(32, Play.Stored(service, "Token").Length);
        }
    }

    [Fact]
    public void SimulatedAdCountsDown()
    {
        using (Play.Service())
        {
            Play.NewPlayer("sam");
            // Pauses and hides the game GUI by hand, as an ad does, before showing the simulated
            // ad.
            GlobalStatic.Pause();
            Gui.gui.Hide_Game_Gui();
            Gui.gui.SimuleADs.SetActive(true);
            Host.Frame(1f / 60f);
            // The countdown starts at 30 and reads 1 after 29.5 s. One second later the panel
            // closes, play unpauses and the game GUI returns.
            Assert.Equal("30", Play.Text("Simulated ad countdown"));
            Host.Advance(29.5f);
            Assert.Equal("1", Play.Text("Simulated ad countdown"));
            Host.Advance(1f);
            Assert.False(Gui.gui.SimuleADs.activeSelf);
            Assert.False(GlobalStatic.isPause);
            Assert.All(Gui.gui.Back_Gui, g => Assert.True(g.activeSelf));
        }
    }

    [Fact]
    public void TowerDemoBuildsFiftyBlocks()
    {
        using (Play.Service())
        {
            Play.NewPlayer("tia");
            // The demo jumps to height 500 at stage 99 with the game GUI hidden. After 18.2 s it
            // has placed 50 blocks at one point each, and 50 blocks at four per layer make 12 full
            // layers, so Taille is 512.
            Play.Press("Tower demo");
            Assert.Equal(500, GlobalStatic.Taille);
            Assert.Equal(99, GlobalStatic.LEVEL_Stage);
            Assert.All(Gui.gui.Back_Gui, g => Assert.False(g.activeSelf));
            Host.Advance(18.2f);
            Assert.Equal(512, GlobalStatic.Taille);
            Assert.Equal(50, GlobalStatic.Score);
        }
    }

    [Fact]
    public void SceneEffectsMove()
    {
        using (Play.Service())
        {
            Play.NewPlayer("uma");
            // Closing the menu slides it to y 350 and the open button to y -15 within 1.5 s.
            // Opening slides the menu back to -285.
            RectTransform menu = Play.Find("Menu").GetComponent<RectTransform>();
            Play.Press("Close menu");
            Host.Advance(1.5f);
            Assert.Equal(350f, menu.anchoredPosition.y);
            Assert.Equal(-15f, Play.Find("Open menu").GetComponent<RectTransform>().anchoredPosition.y);
            Play.Press("Open menu");
            Host.Advance(1.5f);
            Assert.Equal(-285f, menu.anchoredPosition.y);
            // Turning left moves the camera sideways, while the clouds stay at 0.97 of the camera
            // height.
            Vector3 before = Camera.main.transform.position;
            Play.Press("Turn left");
            Host.Advance(0.5f);
            Assert.NotEqual(before.x, Camera.main.transform.position.x);
            Assert.Equal(Camera.main.transform.position.y * 0.97f, Play.Find("Clouds").transform.position.y, 3);
            // A clicked wooden chest shows an ItemInBag object that is gone 1.5 s later.
            Coffre chest = Play.Drop("Wooden chest");
            Play.Click(chest.gameObject);
            Assert.Contains(Host.SceneObjects, o => o.GetComponent<ItemInBag>() != null);
            Host.Advance(1.5f);
            Assert.DoesNotContain(Host.SceneObjects, o => o.GetComponent<ItemInBag>() != null);
            // The slash and pick lights fade in the same time at 30 fps as at 60.
            Play.Click(Play.Drop("Glass gold").gameObject);
            // 18 frames at 1/30 s make 0.6 s of game time.
            for (int i = 0; i < 18; i++)
            {
                Host.Frame(1f / 30f);
            }
            Assert.DoesNotContain(Host.SceneObjects, o => o.name == "Slash light");
            Host.Advance(3f);
            Play.Click(Play.Drop("Rage potion").gameObject);
            // 40 frames at 1/30 s make about 1.33 s. The pick light may stay in the scene but must
            // be inactive.
            for (int i = 0; i < 40; i++)
            {
                Host.Frame(1f / 30f);
            }
            Assert.DoesNotContain(Host.SceneObjects, o => o.name == "Pick light" && o.activeInHierarchy);
            // At height 8850, one frame sets the sky texture offset and the moon's alpha that are
            // checked below.
            GlobalStatic.Taille = 8850;
            Host.Frame(1f / 60f);
            Assert.Equal(new Vector2(-0.5f, 0f), Play.Find("Sky").GetComponent<Renderer>().material.mainTextureOffset);
            Assert.Equal(0.5f, Play.Find("Moon").GetComponent<Renderer>().material.color.a, 3);
        }
    }

    [Fact]
    public void DebugButtonsCheat()
    {
        using (Play.Service())
        {
            Play.NewPlayer("val");
            // Cheat sets gold to 10 000 000, and Next block sets Current_Blocks to 1.
            Play.Press("Cheat");
            Assert.Equal(10000000, GlobalStatic.Gold);
            Play.Press("Next block");
            Assert.Equal(1, (int)GlobalStatic.Current_Blocks);
        }
    }
}
