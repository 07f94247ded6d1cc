/*
 * Rule tests that drive game parts such as Tower, Item_Store and Coffre directly or through Play,
 * with GlobalStatic set to exact values so each formula, catalogue, limit and failure branch can
 * be checked by its numbers. They use the same Play.Service scope and player setup as the play
 * tests. Static values changed for one check are set back afterwards so later steps start from
 * defaults. The last tests stop the service, or mark an ad as gone, to reach the error window and
 * the ad fallback.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that play rests on.
/// </summary>
public class RuleTests
{
    [Fact]
    public void AddBlockWalksTheCornersAndEarnsHammerBlockAndLessons()
    {
        using (Play.Service())
        {
            Play.NewPlayer("ada");
            Tower tower = Play.Find("Tower").GetComponent<Tower>();
            // Hammer 2, Blocks 3 and the two book levels are set directly so the per-block
            // earnings in the comment below add up exactly.
            GlobalStatic.Current_Hammer = (Hammer)2;
            GlobalStatic.Current_Blocks = (Blocks)3;
            GlobalStatic.Current_lvl_Book_PTS = 2;
            GlobalStatic.Current_lvl_Book_Gold = 3;
            Vector3[] corners = new Vector3[4];
            // Four Add_Block calls fill the four corners of one layer in order, and Taille reaches
            // 1 only after the fourth.
            for (int i = 0; i < 4; i++)
            {
                tower.Add_Block();
                Block block = Host.SceneObjects.Select(o => o.GetComponent<Block>()).Last(b => b != null);
                corners[i] = block.transform.position;
            }
            Assert.Equal(new[] { new Vector3(-1f, -0.5f, 0f), new Vector3(0f, -0.5f, 0f), new Vector3(0f, -0.5f, -1f), new Vector3(-1f, -0.5f, -1f) }, corners);
            Assert.Equal(1, GlobalStatic.Taille);
            // Points 8 + 5 + 2 and gold 5 + 8 + 3 a block.
            Assert.Equal(60, GlobalStatic.Score);
            Assert.Equal(64, GlobalStatic.Gold);
            // Double_pts doubles points only. The fifth block adds 30 points, 15 times 2, but
            // still 16 gold, and the flag is turned off at once so no later block is doubled.
            GlobalStatic.Double_pts = true;
            tower.Add_Block();
            GlobalStatic.Double_pts = false;
            Assert.Equal(90, GlobalStatic.Score);
            Assert.Equal(80, GlobalStatic.Gold);
        }
    }

    [Fact]
    public void TapWaitsOutItsCoolDownUnlessRage()
    {
        using (Play.Service())
        {
            Play.NewPlayer("bo");
            Tower tower = Play.Find("Tower").GetComponent<Tower>();
            // Two immediate taps score once, since the second falls inside the cool-down. With
            // Rage on, two more taps 0.1 s later both count, giving 3.
            tower.Tap();
            tower.Tap();
            Assert.Equal(1, GlobalStatic.Score);
            GlobalStatic.Rage = true;
            Host.Advance(0.1f);
            tower.Tap();
            tower.Tap();
            GlobalStatic.Rage = false;
            Assert.Equal(3, GlobalStatic.Score);
            // At moretap level 1, a single tap plus 0.15 s raises the score by 2, to 5.
            GlobalStatic.Current_lvl_moretap = 1;
            Host.Advance(0.1f);
            tower.Tap();
            Host.Advance(0.15f);
            GlobalStatic.Current_lvl_moretap = 0;
            Assert.Equal(5, GlobalStatic.Score);
        }
    }

    [Fact]
    public void CataloguesHoldTheirChains()
    {
        using (Play.Service())
        {
            Play.NewPlayer("cy");
            // Each catalogue's last entry is checked and the slot after it is null, so Blocks
            // holds 29 entries, each book chain 99 and AutoBuild 26. The points and gold book
            // chains match entry for entry.
            Assert.Equal(301, GlobalStatic.Up_Infos_Blocks[28].Bonus_1);
            Assert.Equal(410, GlobalStatic.Up_Infos_Blocks[28].Bonus_2);
            Assert.Null(GlobalStatic.Up_Infos_Blocks[29]);
            Assert.Equal(2880, GlobalStatic.Up_Infos_Blook_Gold[9].Cost);
            Assert.Equal(10, GlobalStatic.Up_Infos_Blook_Gold[9].Bonus_1);
            Assert.Equal(16044, GlobalStatic.Up_Infos_Blook_Gold[19].Cost);
            Assert.Equal(31, GlobalStatic.Up_Infos_Blook_Gold[19].Bonus_1);
            for (int i = 0; i < 99; i++)
            {
                Assert.Equal(GlobalStatic.Up_Infos_Blook_Gold[i].Cost, GlobalStatic.Up_Infos_Blook_Pts[i].Cost);
                Assert.Equal(GlobalStatic.Up_Infos_Blook_Gold[i].Bonus_1, GlobalStatic.Up_Infos_Blook_Pts[i].Bonus_1);
            }
            Assert.Null(GlobalStatic.Up_Infos_Blook_Pts[99]);
            Assert.Equal(5200, GlobalStatic.Up_Infos_AutoBuild[1].Cost);
            Assert.Equal(106000, GlobalStatic.Up_Infos_AutoBuild[25].Cost);
            Assert.Null(GlobalStatic.Up_Infos_AutoBuild[26]);
        }
    }

    [Fact]
    public void ShopRefusesTooLittleGoldAndStopsAtMax()
    {
        using (Play.Service())
        {
            Play.NewPlayer("di");
            // 1599 is one below the first hammer cost of 1 600, and 4 diamonds are too few for
            // armor. Calling Buy directly bypasses the disabled buttons, and it must still change
            // nothing.
            GlobalStatic.Gold = 1599;
            GlobalStatic.Diamond = 4;
            Play.Press("Shop");
            Assert.False(Play.CanPress("Buy Hammer"));
            Assert.False(Play.CanPress("Buy Armor"));
            Item_Store hammer = Play.Find("Hammer slot").GetComponent<Item_Store>();
            hammer.Buy();
            Play.Find("Armor slot").GetComponent<Item_Store>().Buy();
            Assert.Equal(1599, GlobalStatic.Gold);
            Assert.Equal(4, GlobalStatic.Diamond);
            Assert.Equal(0, (int)GlobalStatic.Current_Hammer);
            // With 20 diamonds the Obsidian Sword sets the sword level to 4, and both sword slots
            // then read Max.
            GlobalStatic.Diamond = 20;
            Host.Frame(1f / 60f);
            Play.Press("Buy Obsidian Sword");
            Assert.Equal(4, GlobalStatic.Current_lvl_Sword);
            Assert.Equal("Max", Play.Text("Sword cost"));
            Assert.Equal("Max", Play.Text("Obsidian Sword cost"));
            Assert.False(Play.CanPress("Buy Sword"));
            // From hammer 9, exactly 1 200 000 gold buys the last level, leaving 0 and the slot at
            // Max.
            GlobalStatic.Current_Hammer = (Hammer)9;
            GlobalStatic.Gold = 1200000;
            Host.Frame(1f / 60f);
            Play.Press("Buy Hammer");
            Assert.Equal("Max", Play.Text("Hammer cost"));
            Assert.False(Play.CanPress("Buy Hammer"));
            Assert.Equal(0, GlobalStatic.Gold);
        }
    }

    [Fact]
    public void TntTakesWhatItsLabelShowsHalvedByArmor()
    {
        using (Play.Service())
        {
            Play.NewPlayer("eli");
            // From 5000 points a TNT takes 50, the amount on its label. With Armor 1 the next TNT
            // takes 25.
            GlobalStatic.Score = 5000;
            Coffre tnt = Play.Drop("TNT");
            Play.Click(tnt.gameObject);
            Assert.Equal(4950, GlobalStatic.Score);
            Assert.Contains(Host.SceneObjects, o => o.GetComponent<TXT_3d>() != null && o.GetComponent<TXT_3d>().txt.text == "-50");
            Host.Advance(3f);
            GlobalStatic.Armor = 1;
            GlobalStatic.Score = 5000;
            tnt = Play.Drop("TNT");
            Play.Click(tnt.gameObject);
            GlobalStatic.Armor = 0;
            Assert.Equal(4975, GlobalStatic.Score);
        }
    }

    [Fact]
    public void GlassCracksBySwordLevel()
    {
        using (Play.Service())
        {
            Play.NewPlayer("fox");
            int[] expected = { 0, 1, 2, 3 };
            // At sword levels 0 to 3 a click shows crack texture aie[level] and a matching Slash
            // effect, and one second later Vie is 3 minus the level. Destroying the parent clears
            // the item before the next drop.
            for (int sword = 0; sword < 4; sword++)
            {
                GlobalStatic.Current_lvl_Sword = sword;
                Coffre glass = Play.Drop("Glass gold");
                Play.Click(glass.gameObject);
                Assert.Same(glass.aie[expected[sword]], glass.GetComponent<Renderer>().material.mainTexture);
                Assert.Contains(Host.SceneObjects, o => o.name.StartsWith("Slash " + sword));
                Host.Advance(1f);
                Assert.Equal(4 - 1 - sword, glass.Vie);
                Object.Destroy(glass.transform.parent.gameObject);
            }
            // At sword level 4 one click breaks the glass and pays out its Gold.
            GlobalStatic.Current_lvl_Sword = 4;
            Coffre obsidian = Play.Drop("Glass gold");
            Play.Click(obsidian.gameObject);
            Host.Advance(1f);
            GlobalStatic.Current_lvl_Sword = 0;
            Assert.Equal(obsidian.Gold, GlobalStatic.Gold);
        }
    }

    [Theory]
    [InlineData("Rage potion", 0, 8f)]
    [InlineData("Rage potion", 3, 11f)]
    [InlineData("Double tap potion", 0, 7f)]
    public void PotionsLastLongerPerMoreTimeLevel(string potion, int level, float seconds)
    {
        using (Play.Service())
        {
            // The name mixes the level and the potion name's length so each case registers a
            // different player.
            Play.NewPlayer("gus" + level + potion.Length);
            GlobalStatic.Current_lvl_MoreTime = level;
            Coffre item = Play.Drop(potion);
            // Picked late, so the item's own 30 s destroy comes while the timer runs.
            Host.Advance(25f);
            Play.Click(item.gameObject);
            float start = Time.time;
            // Rage or moretap_B is on right after the pick. The effect must end between the
            // expected seconds and 20 % more, and rage gains 1 s per MoreTime level here, 8 s at 0
            // and 11 s at 3.
            Assert.True(GlobalStatic.Rage || GlobalStatic.moretap_B == 1);
            Play.Until(() => !GlobalStatic.Rage && GlobalStatic.moretap_B == 0, 20f);
            // MoreTime is static, so it is set back to 0.
            GlobalStatic.Current_lvl_MoreTime = 0;
            Assert.InRange(Time.time - start, seconds, seconds * 1.2f);
        }
    }

    [Fact]
    public void StagesEndAtTheirHeightsAndFillTheBar()
    {
        using (Play.Service())
        {
            Play.NewPlayer("hugo");
            // At height 100 in stage 0 the bar is half full. In stage 10, 2150 also gives half,
            // and Step appears at 2300 but not at 2299, so reaching the end height counts.
            GlobalStatic.Taille = 100;
            Host.Advance(0.1f);
            Assert.Equal(0.5f, Gui.gui.level_Img.fillAmount);
            GlobalStatic.LEVEL_Stage = 10;
            GlobalStatic.Taille = 2150;
            Host.Advance(0.1f);
            Assert.Equal(0.5f, Gui.gui.level_Img.fillAmount);
            Assert.False(Gui.gui.Step.activeSelf);
            GlobalStatic.Taille = 2299;
            Host.Advance(0.1f);
            Assert.False(Gui.gui.Step.activeSelf);
            GlobalStatic.Taille = 2300;
            Host.Advance(0.1f);
            Assert.True(Gui.gui.Step.activeSelf);
            // The stage name is one above LEVEL_Stage, so stage 10 reads 11.
            Assert.Equal("Stage 11 complete", Play.Text("Stage name"));
        }
    }

    [Fact]
    public void ResumeReadsEverySkill()
    {
        using (Play.Service())
        {
            Play.NewPlayer("ivy");
            string[] names = { "Block", "Hammer", "Book_S", "Book_G", "MoreTap", "Autotap", "MoreTime", "Luck", "Sword", "Armor" };
            for (int i = 0; i < names.Length; i++)
            {
                // i % 2 + 1 gives 1, 2, 1, 2 down the names, so a skill read into the wrong field
                // shows up as a mismatch after Restart.
                Play.Ask("Method=SetSkill&Name=" + names[i] + "&Value=" + (i % 2 + 1));
            }
            Play.Restart();
            Play.Until(() => !GlobalStatic.isPause);
            Assert.Equal(new[] { 1, 2, 1, 2, 1, 2, 1, 2, 1, 2 }, new[] { (int)GlobalStatic.Current_Blocks, (int)GlobalStatic.Current_Hammer, GlobalStatic.Current_lvl_Book_PTS, GlobalStatic.Current_lvl_Book_Gold, GlobalStatic.Current_lvl_moretap, GlobalStatic.Current_lvl_AutoBuild, GlobalStatic.Current_lvl_MoreTime, GlobalStatic.Current_lvl_luck, GlobalStatic.Current_lvl_Sword, GlobalStatic.Armor });
            // Auto-build is static and would keep placing blocks, so it is set back to 0.
            GlobalStatic.Current_lvl_AutoBuild = 0;
        }
    }

    [Fact]
    public void LeaderboardNeedsTwoRankedPlayers()
    {
        using (Play.Service(levelCap: 1))
        {
            // With levelCap 1 and a single player, the leaderboard shows "Not enough player" and
            // reach stays hidden.
            Play.NewPlayer("jo");
            Play.ClearStage();
            Play.Until(() => Play.Text("Leaderboard locked") == "Not enough player");
            Assert.False(Gui.gui.reach.activeSelf);
        }
    }

    [Fact]
    public void ATakenNameReopensTheButton()
    {
        using (Play.Service())
        {
            // After one registration, launching again with the same name shows AlreadyPseudo,
            // makes UserN interactable again and skips the tutorial.
            Play.NewPlayer("lea");
            Play.Launch();
            Play.Until(() => Gui.gui.UserName_Windows.activeSelf);
            Play.Type("Username", "lea");
            Play.Press("OK");
            Play.Until(() => Gui.gui.AlreadyPseudo.activeSelf);
            Assert.True(Gui.gui.UserN.interactable);
            Assert.False(Gui.gui.Tuto[0].activeSelf);
        }
    }

    [Fact]
    public void UnknownPlayerStartsOver()
    {
        using (Play.Service())
        {
            Play.NewPlayer("max");
            // Replacing the stored key with one the service does not know, while keeping the RSA
            // line, makes the next start create a new key and ask for a name again. The service
            // has no name for that new key.
            string path = Application.persistentDataPath + "/Data.dat";
            string[] data = File.ReadAllLines(path);
            File.WriteAllLines(path, new[] { "nobody", data[1] });
            Play.Restart();
            Play.Until(() => Gui.gui.UserName_Windows.activeSelf);
            Assert.NotEqual("nobody", File.ReadAllLines(path)[0]);
            Assert.Equal("USERNAME_IS_NULL", Play.Ask("Method=GetUserName"));
        }
    }

    [Fact]
    public void UnreachableServiceShowsTheErrorWindow()
    {
        // The service is stopped before launch, so the game shows Error_Windows instead of the
        // username window.
        WebService service = Play.Service();
        service.Stop();
        Play.Launch();
        Play.Until(() => Gui.gui.Error_Windows.activeSelf);
        Assert.False(Gui.gui.UserName_Windows.activeSelf);
    }

    // The network at priority 1 is still marked ready, but its SDK's ad has been used or has expired.
    [Theory]
    [InlineData("Chartboost", typeof(ChartboostSDK.Chartboost), "cached")]
    [InlineData("Heyzap", typeof(Heyzap.HZIncentivizedAd), "available")]
    [InlineData("StartApp", typeof(StartApp.StartAppAd), "ready")]
    [InlineData("AdColony", null, null)]
    public void AnAdlessNetworkFallsBackToTheNextOne(string network, System.Type sdk, string adHeld)
    {
        using (Play.Service(suppliers: "1:" + network + ":1:Both|2:Applovin:2:Both"))
        {
            Play.NewPlayer("ned");
            GlobalStatic.Taille = 200;
            Play.Until(() => Play.CanPress("Next stage"), 3f);
            // The supplier entries are joined by |. AdColony has no SDK type here, so its
            // wrapper's Expired flag is set. For the others, the named private static field is set
            // to false through reflection. Reaching stage 1 unpaused then shows that the priority
            // 2 entry served the ad.
            if (sdk == null)
            {
                Adcolony_Ad._ad.Expired = true;
            }
            else
            {
                sdk.GetField(adHeld, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            }
            Play.Press("Next stage");
            Play.Until(() => GlobalStatic.LEVEL_Stage == 1);
            Assert.False(GlobalStatic.isPause);
        }
    }
}
