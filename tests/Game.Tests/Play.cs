using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// GlobalStatic's and Server's statics carry over from test to test, as over scene loads: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start does: the web service stand-in on a free loopback port, the scene
/// that example/ builds, and the engine's player loop advancing game time as fast as it runs.
/// </summary>
public static class Play
{
    public static WebService Service(int levelCap = 2, int party = 3600, string suppliers = WebService.DefaultSuppliers)
    {
        WebService service = new WebService(0, suppliers, levelCap, party);
        service.Start();
        Server.ServiceURL = service.Url;
        return service;
    }

    // Starts the game on an empty data folder, as a first start does.
    public static void Launch()
    {
        string folder = Path.Combine(Path.GetTempPath(), "tower-" + Guid.NewGuid().ToString("N"));
        Host.SetDataPath(folder);
        Restart();
    }

    // Starts the game again on the same data folder.
    public static void Restart()
    {
        GlobalStatic.RainGold = false;
        GlobalStatic.Rage = false;
        GlobalStatic.Double_pts = false;
        GlobalStatic.moretap_B = 0;
        GlobalStatic.buildallow = true;
        GlobalStatic.Current_lvl_AutoBuild = 0;
        System.Array.Clear(GlobalStatic.SuplierList);
        Host.RegisterScene(0, Scene.Build);
        SceneManager.LoadScene(0);
        Host.Frame(1f / 60f);
    }

    // A new player signs up, goes through the tutorial and is in the game.
    public static void NewPlayer(string name)
    {
        Launch();
        Until(() => Gui.gui.UserName_Windows.activeSelf);
        Type("Username", name);
        Press("OK");
        Until(() => Gui.gui.Tuto[0].activeSelf);
        for (int i = 0; i <= Gui.gui.Tuto.Length; i++)
        {
            Press("Next");
        }
        Press("Play");
        Until(() => !GlobalStatic.isPause);
    }

    public static void Until(Func<bool> condition, float seconds = 10f)
    {
        Assert.True(Host.RunUntil(condition, seconds), "not reached in " + seconds + " s of game time");
    }

    // Waits for the service's wall clock (its party length), the game running on meanwhile.
    public static void UntilReal(Func<bool> condition, int seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!condition() && DateTime.Now < end)
        {
            Host.Advance(0.5f);
            System.Threading.Thread.Sleep(20);
        }
        Assert.True(condition(), "not reached in " + seconds + " s");
    }

    // What the service keeps for the player of this data folder.
    public static string Stored(WebService service, string field)
    {
        object players = typeof(WebService).GetField("players", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);
        object player = ((IDictionary)players)[Server.Player_Key];
        return (string)player.GetType().GetField(field).GetValue(player);
    }

    public static GameObject Find(string name)
    {
        return Host.SceneObjects.First(o => o.name == name);
    }

    public static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    public static void Type(string name, string text)
    {
        Find(name).GetComponent<Text>().text = text;
    }

    // Presses the named button as a touch does: only when it is shown and enabled.
    public static void Press(string name)
    {
        Button button = Host.SceneObjects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Button>()).First(b => b.interactable);
        button.onClick.Invoke();
        Host.Frame(1f / 60f);
    }

    public static bool CanPress(string name)
    {
        return Host.SceneObjects.Any(o => o.name == name && o.activeInHierarchy && o.GetComponent<Button>().interactable);
    }

    // A touch on the screen where the object is seen.
    public static void Click(GameObject target)
    {
        Host.Touch(Camera.main.WorldToScreenPoint(target.transform.position));
        Host.Frame(1f / 60f);
    }

    // Drops a copy of an item prefab in front of the camera, as Gen_bonus does.
    public static Coffre Drop(string item)
    {
        GameObject prefab = Camera.main.GetComponent<Gen_bonus>().Items.Concat(Camera.main.GetComponent<Gen_bonus>().Rare_Items).Concat(Camera.main.GetComponent<Gen_bonus>().Malus_Items).First(p => p.name == item + " item");
        GameObject copy = UnityEngine.Object.Instantiate(prefab, new Vector3(-0.5f, GlobalStatic.Taille + 1, -0.5f), Quaternion.identity);
        Host.Frame(1f / 60f);
        return copy.GetComponentsInChildren<Coffre>()[0];
    }

    // Asks the service as the game does, for the player of this data folder.
    public static string Ask(string data)
    {
        WWWForm form = new WWWForm();
        form.AddField("UniqueKey", Server.Player_Key);
        form.AddField("Data", Server.Encrypt(data));
        WWW www = new WWW(Server.ServiceURL + "/Interact", form);
        return Server.XmlDeserializeObject<string>(www.text);
    }

    // Reaches the next stage and clears it through the first ready network.
    public static void ClearStage()
    {
        int stage = GlobalStatic.LEVEL_Stage;
        GlobalStatic.Taille = 200 * (stage + 1);
        Until(() => CanPress("Next stage"), 3f);
        Press("Next stage");
        Until(() => GlobalStatic.LEVEL_Stage == stage + 1 && !Gui.gui.LoadAd.activeSelf);
    }
}
