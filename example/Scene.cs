// The start's part of the host: scene 0 built in code, as the Unity scene would hold it (the objects,
// the components, the prefabs and the values the Inspector sets, each button's onClick wired to the
// script method it calls in the game). Art is blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build runs on every load of scene 0: the scene objects are made anew each time, while the
/// prefabs are made only on the first load and kept for every later load.
/// </summary>
public static class Scene
{
    // The windows that "show" lists when they are open.
    public static readonly List<GameObject> Windows = new List<GameObject>();

    /// <summary>
    /// Prefabs by name, kept across calls to Build; a name asked for again returns the same object
    /// without running its setup again.
    /// </summary>
    static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    public static void Build()
    {
        // Without this, a second load of the scene would keep the previous load's windows in the
        // list, and "show" would report them.
        Windows.Clear();
        // Every entry holds a blank sprite, so GlobalStatic reads a Sprite at any index from 0 to
        // 42, never null.
        Sprite[] shop = new Sprite[43];
        for (int i = 0; i < shop.Length; i++)
        {
            shop[i] = new Sprite();
        }

        GameObject camera = Obj("Main Camera", null);
        // The tag is what lets Camera.main, and so Program's click by name, find this camera.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(-0.5f, 0f, -12f);
        camera.AddComponent<Camera>();
        // The camera object also carries the bonus spawner, the pickup script and the ad scripts,
        // so all of them share its transform.
        CamFollow cam = camera.AddComponent<CamFollow>();
        Gen_bonus genbonus = camera.AddComponent<Gen_bonus>();
        Pickup_bonus pickup = camera.AddComponent<Pickup_bonus>();
        camera.AddComponent<Applovin_Ads>();
        camera.AddComponent<ChartBoost_Ads>();
        camera.AddComponent<Heyzap_Ads>();
        camera.AddComponent<Adcolony_Ad>();
        camera.AddComponent<StartApp_Ad>();

        // The tower and its blocks.
        GameObject towerObj = Obj("Tower", null);
        Tower tower = towerObj.AddComponent<Tower>();
        // The tower plays its sounds through an AudioSource on its own object.
        tower.Audio_source = towerObj.AddComponent<AudioSource>();
        tower.Origin = towerObj.transform;
        GameObject gui3d = Obj("GUI3d", null);
        tower.GUI_3d = gui3d.AddComponent<RectTransform>();
        gui3d.AddComponent<gui3dlook>();
        // Twenty-nine block prefabs, numbered 0 to 28, share the "Dust", "Points label" and "Gold
        // label" prefabs: these are built once, by Block 0, and every other block gets the same
        // objects back from the cache.
        tower.PrefabsBlock = new GameObject[29];
        for (int i = 0; i < 29; i++)
        {
            tower.PrefabsBlock[i] = Prefab("Block " + i, p =>
            {
                p.AddComponent<MeshRenderer>();
                Block b = p.AddComponent<Block>();
                b.particle = Prefab("Dust", Effect);
                b.Pts_txt = Prefab("Points label", Label3d);
                b.Gold_txt = Prefab("Gold label", Label3d);
                b.Sound = new AudioClip();
            });
        }
        cam.tower = tower;
        // The old tower starts inactive; only the server holds a reference to it.
        GameObject towerOld = Obj("Old tower", null, false);
        towerOld.AddComponent<MeshRenderer>();

        // Falling items: a parent holding the tagged child that carries Coffre and a Collider.
        genbonus.Items = new GameObject[] { Item("Gold bonus", Item_.Gold_B, "Coffre"), Item("Points bonus", Item_.pts_B, "Coffre"), Item("Wooden chest", Item_.wooden_chest, "Coffre"), Item("Iron chest", Item_.Iron_chest, "Coffre"), Item("Glass gold", Item_.Gold_B, "Bonus") };
        genbonus.Rare_Items = new GameObject[] { Item("Gold chest", Item_.Gold_chest, "Coffre"), Item("Diamond chest", Item_.Diamond_chest, "Coffre"), Item("Diamond bonus", Item_.Diamonds_B, "Coffre"), Item("Glass diamonds", Item_.Diamonds_B, "Bonus"), Item("Gold rain potion", Item_.Potion_Rain_Gold, "Coffre"), Item("Rage potion", Item_.Potion_Rage, "Coffre"), Item("Double points potion", Item_.Potion_double_pts, "Coffre"), Item("Double tap potion", Item_.Potion_double_tap, "Coffre") };
        genbonus.Malus_Items = new GameObject[] { Item("TNT", Item_.TNT, "Coffre") };
        // Five slash prefabs, each a particle effect with a child light that carries lightScript.
        pickup.Slach = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            pickup.Slach[i] = Prefab("Slash " + i, p =>
            {
                Effect(p);
                GameObject light = Obj("Slash light", p.transform);
                light.AddComponent<Light>();
                light.AddComponent<lightScript>();
            });
        }

        // The world around the tower.
        GameObject sky = Obj("Sky", null);
        sky.transform.position = new Vector3(-0.5f, 0f, 40f);
        Sky s = sky.AddComponent<Sky>();
        s.rend = sky.AddComponent<MeshRenderer>();
        s.moon = Obj("Moon", sky.transform).AddComponent<MeshRenderer>();
        s.Star01 = Obj("Stars 1", sky.transform).AddComponent<MeshRenderer>();
        s.Star02 = Obj("Stars 2", sky.transform).AddComponent<MeshRenderer>();
        s.Planet01 = Obj("Planet 1", sky.transform).AddComponent<MeshRenderer>();
        s.Planet02 = Obj("Planet 2", sky.transform).AddComponent<MeshRenderer>();
        Obj("Clouds", null).AddComponent<Clouds>();
        // The firework starts inactive; its loopScript is given the burst prefab as the effect it
        // uses.
        GameObject firework = Obj("Firework", null, false);
        firework.AddComponent<loopScript>().chosenEffect = Prefab("Firework burst", Effect);

        GameObject globalObj = Obj("GlobalStatic", null);
        GlobalStatic global = globalObj.AddComponent<GlobalStatic>();
        global.Img_Shop = shop;
        // The server gets its references to the camera script, the old tower, the bonus spawner,
        // the firework and, further down, the Gui, all of them set here and not looked up at run
        // time.
        Server server = Obj("Server", null).AddComponent<Server>();
        global.server_ = server;
        server.Cam = cam;
        server.tower_old = towerOld;
        server.genbonus = genbonus;
        server.Firework = firework;

        // The canvas.
        GameObject canvas = Obj("Gui", null);
        canvas.AddComponent<RectTransform>();
        Gui gui = canvas.AddComponent<Gui>();
        server.gui = gui;
        Transform c = canvas.transform;
        // Mid grey, kept by Gui as Gris.
        gui.Gris = new Color(0.5f, 0.5f, 0.5f);
        gui.button = new AudioClip();
        gui.Step_Audio = new AudioClip();
        gui.Wodeen_coffre = new Sprite();
        gui.Iron_coffre = new Sprite();
        gui.Gold_coffre = new Sprite();
        gui.Diamond_coffre = new Sprite();
        gui.book = new Sprite();

        // The game GUI that Hide_Game_Gui and Show_Game_Gui switch.
        GameObject hud = Obj("HUD", c);
        GameObject taps = Obj("Tap area", c);
        GameObject menu = Obj("Menu", c);
        GameObject board = Obj("Leaderboard", c);
        // The four game GUI parts in the order HUD, tap area, menu, leaderboard.
        gui.Back_Gui = new GameObject[] { hud, taps, menu, board };
        Transform h = hud.transform;
        gui.Score = Label("Score", h);
        gui.Hauteur = Label("Height", h);
        gui.Gold = Label("Gold", h);
        gui.Diamond = Label("Diamonds", h);
        gui.book_pts = Label("Lesson points bonus", h);
        gui.book_gold = Label("Lesson gold bonus", h);
        gui.Tap = Label("Tap bonus", h);
        gui.auto = Label("Auto tap", h);
        gui.Gold_B = Label("Block gold bonus", h);
        gui.Pts_B = Label("Block points bonus", h);
        gui.Gold_B_hammer = Label("Hammer gold bonus", h);
        gui.Pts_B_hammer = Label("Hammer points bonus", h);
        gui.Txt = Label("Stage", h);
        gui.level_Img = Image("Stage progress", h);
        gui.Hammer_image = Image("Hammer", h);
        gui.block_image = Image("Block", h);
        gui.chrono = Label("Time left", h);
        // Ping starts hidden under the HUD.
        gui.Ping = Obj("Ping", h, false);
        GameObject bag = Obj("Bag", h);
        bag.AddComponent<RectTransform>();
        gui.Gui_Bag = bag;
        gui.Spawn_Bag_Item = Obj("Bag spawn", h).AddComponent<RectTransform>();
        // Each bag item prefab holds an ItemInBag whose img is the Image on the same object.
        gui.Gui_inbag_prefab = Prefab("Item in bag", p =>
        {
            p.AddComponent<RectTransform>();
            p.AddComponent<ItemInBag>().img = p.AddComponent<Image>();
        });
        Button(taps.transform, "Tap", tower.Tap);
        Button(taps.transform, "Shop", gui.ShowShop);
        // The shop badge starts hidden, and its count label is its child, so the label hides and
        // shows with it.
        gui.alert_buy = Obj("Shop badge", taps.transform, false);
        gui.notif = Label("Shop badge count", gui.alert_buy.transform);
        // The three turn buttons pass -1, 1 and 0 to CamFollow.Rotate.
        Button(taps.transform, "Turn left", () => cam.Rotate(-1));
        Button(taps.transform, "Turn right", () => cam.Rotate(1));
        Button(taps.transform, "Stop turning", () => cam.Rotate(0));
        Button(taps.transform, "PayPal", gui.paypalWin);
        GameObject bonusimg = Obj("Potion", taps.transform, false);
        genbonus.bonusimg = bonusimg.AddComponent<Image>();
        genbonus.anim = bonusimg.AddComponent<Animator>();
        genbonus.Color_Gold_Rain = Color.yellow;
        genbonus.Color_Rage = Color.red;
        genbonus.Color_double = new Color(0f, 0f, 1f);
        genbonus.Color_tap = new Color(0f, 1f, 0f);
        // Timer hands back the hidden timer object, and through its out parameters gives the bar
        // Image and the Animator, so one call fills three bonus fields.
        genbonus.Timer_G_R = Timer("Gold rain timer", taps.transform, out genbonus.Timer_G_R_2, out genbonus.anim_G_R);
        genbonus.Timer_R = Timer("Rage timer", taps.transform, out genbonus.Timer_R_2, out genbonus.anim_R);
        genbonus.Timer_D = Timer("Double points timer", taps.transform, out genbonus.Timer_D_2, out genbonus.anim_D);
        genbonus.Timer_T = Timer("Double tap timer", taps.transform, out genbonus.Timer_T_2, out genbonus.anim_T);

        // The sliding menu panel, its debug buttons and the tower demo.
        menu.AddComponent<RectTransform>();
        Close_ close = menu.AddComponent<Close_>();
        // The open button sits on the canvas and not inside the menu panel, so deactivating the
        // panel does not hide it.
        GameObject open = Button(c, "Open menu", close.open).gameObject;
        close.Open_btn = open;
        Button(menu.transform, "Close menu", close.close);
        Button(menu.transform, "Cheat", global.cheat);
        Button(menu.transform, "Next block", () => gui.Debug_Select(1));
        Button(menu.transform, "Previous block", () => gui.Debug_Select(-1));
        // This button shows the simulated ad window directly, with no script call in between.
        Button(menu.transform, "Simulated ad", () => gui.SimuleADs.SetActive(true));
        Ad_poseidon poseidon = Obj("Ad_poseidon", c).AddComponent<Ad_poseidon>();
        poseidon.tower = tower;
        poseidon.Gui = gui;
        // The demo script is given its own button, the one that starts it.
        poseidon.r = Button(menu.transform, "Tower demo", poseidon.go).gameObject;

        // The leaderboard panel.
        gui.reach = Obj("Ranking", board.transform, false);
        gui.noreach = Label("Leaderboard locked", board.transform);
        gui.Jackpot = Label("Jackpot", board.transform);
        // Three arrays of ten labels, one per row; names count from 1, so index 0 is "Rank 1" and
        // index 9 is "Rank 10".
        gui.Rank_R = new Text[10];
        gui.Rank_N = new Text[10];
        gui.Rank_S = new Text[10];
        for (int i = 0; i < 10; i++)
        {
            gui.Rank_R[i] = Label("Rank " + (i + 1), gui.reach.transform);
            gui.Rank_N[i] = Label("Rank " + (i + 1) + " name", gui.reach.transform);
            gui.Rank_S[i] = Label("Rank " + (i + 1) + " points", gui.reach.transform);
        }

        // Windows.
        gui.Load = Window("Load", c);
        gui.Error_Windows = Window("Error", c);
        gui.UserName_Windows = Window("Choose username", c);
        // The OK button passes this very Text to SetUsername_, so "type Username NAME" followed by
        // "press OK" sets the name.
        Text username = Label("Username", gui.UserName_Windows.transform);
        gui.UserN = Button(gui.UserName_Windows.transform, "OK", () => server.SetUsername_(username));
        gui.AlreadyPseudo = Obj("Username taken", gui.UserName_Windows.transform, false);
        gui.Tuto = new GameObject[4];
        // Each of the four tutorial windows has a button named "Next", and all four call
        // server.Next.
        for (int i = 0; i < 4; i++)
        {
            gui.Tuto[i] = Window("Tutorial " + (i + 1), c);
            Button(gui.Tuto[i].transform, "Next", server.Next);
        }
        gui.Tuto_end = Window("Tutorial end", c);
        Button(gui.Tuto_end.transform, "Play", server.Resume_Game);
        gui.Step = Window("Stage complete", c);
        gui.Stepname = Label("Stage name", gui.Step.transform);
        gui.Step_G = Label("Stage gold", gui.Step.transform);
        gui.Step_P = Label("Stage points", gui.Step.transform);
        gui.Step_T = Label("Stage taps", gui.Step.transform);
        gui.Step_B = Button(gui.Step.transform, "Next stage", server.Valid_Step_);
        gui.LoadAd = Window("Loading ad", c);
        gui.popupgold = Window("Gold popup", c);
        gui.goldpoptxt = Label("Gold popup amount", gui.popupgold.transform);
        // The same Close_popup handler serves the gold popup, the diamond popup and the "Stay"
        // button of the close window.
        Button(gui.popupgold.transform, "Close gold popup", gui.Close_popup);
        gui.popupdim = Window("Diamond popup", c);
        gui.diampoptxt = Label("Diamond popup amount", gui.popupdim.transform);
        Obj("Diamond icon", gui.popupdim.transform).AddComponent<BetterRotationScript>();
        Button(gui.popupdim.transform, "Close diamond popup", gui.Close_popup);
        gui.Closepopup = Window("Close game", c);
        Button(gui.Closepopup.transform, "Quit", gui.quit);
        Button(gui.Closepopup.transform, "Stay", gui.Close_popup);
        gui.SimuleADs = Window("Simulated ad window", c);
        gui.SimuleADs.AddComponent<SIMULEAD>().txt = Label("Simulated ad countdown", gui.SimuleADs.transform);

        gui.Paypal_Windows = Window("PayPal", c);
        // The cash-out buttons pass indexes 0 to 2 and start disabled, so pressing one reports
        // "not interactable" until a script enables it.
        gui.buy_01 = Button(gui.Paypal_Windows.transform, "Cash out 1000", () => gui.Buy_Paypal(0));
        gui.buy_02 = Button(gui.Paypal_Windows.transform, "Cash out 2800", () => gui.Buy_Paypal(1));
        gui.buy_03 = Button(gui.Paypal_Windows.transform, "Cash out 4500", () => gui.Buy_Paypal(2));
        gui.buy_01.interactable = false;
        gui.buy_02.interactable = false;
        gui.buy_03.interactable = false;
        Button(gui.Paypal_Windows.transform, "Close PayPal", gui.Close_Paypal);
        gui.Paypal_Win_2 = Window("PayPal address", c);
        // The address is read from this label when "Send" is pressed.
        Text mail = Label("Address", gui.Paypal_Win_2.transform);
        Button(gui.Paypal_Win_2.transform, "Send", () => server.ValideMail(mail));
        Button(gui.Paypal_Win_2.transform, "Cancel", gui.Close_Paypal);

        gui.EndGame = Window("Party over", c);
        // Winner and Loser both start hidden inside the end window.
        gui.Winner = Obj("Winner", gui.EndGame.transform, false);
        gui.Winner_D = Label("Winner diamonds", gui.Winner.transform);
        gui.Loser = Obj("Loser", gui.EndGame.transform, false);
        gui.Loser_D = Label("Loser diamonds", gui.Loser.transform);
        gui.Loser_G = Label("Loser gold", gui.Loser.transform);
        gui.Rank_Content = Obj("Final ranking", gui.EndGame.transform);
        gui.Rank_Content.AddComponent<RectTransform>();
        // Each final ranking row is a prefab whose rank script points at three child labels.
        gui.Rank_ = Prefab("Final ranking row", p =>
        {
            p.AddComponent<RectTransform>();
            rank row = p.AddComponent<rank>();
            row.Rank = Label("Row rank", p.transform);
            row.Name = Label("Row name", p.transform);
            row.Score = Label("Row points", p.transform);
        });
        Button(gui.EndGame.transform, "NewParty", server.NewParty);

        // The shop: eleven upgrade slots and the video-for-gold slot.
        gui.Shop = Window("Shop", c);
        Transform sh = gui.Shop.transform;
        Button(sh, "Close shop", gui.CloseShop);
        Slot(sh, gui, "Hammer", Upgrade.Hammer, null);
        Slot(sh, gui, "Block", Upgrade.Block, null);
        Slot(sh, gui, "Architecture lesson", Upgrade.book_archi, null);
        Slot(sh, gui, "Finance lesson", Upgrade.book_gold, null);
        Slot(sh, gui, "Double Tap", Upgrade.MoreTap, null);
        Slot(sh, gui, "Auto Tap", Upgrade.AutoClick, null);
        Slot(sh, gui, "Lucky", Upgrade.Lucky, null);
        Slot(sh, gui, "More Potion time", Upgrade.MoreTime, null);
        Slot(sh, gui, "Sword", Upgrade.Sword, null);
        // Only Obsidian Sword and Armor get an Upgrade_Info; Slot writes its name, description and
        // cost into the slot's labels, while the other slots get null and keep empty labels.
        Slot(sh, gui, "Obsidian Sword", Upgrade.ObsidianSword, new Upgrade_Info { Name = "Obsidian Sword", Description = "Glass breaks" + "\n" + "at the first tap", Cost = 20, Type = Upgrade.ObsidianSword });
        Slot(sh, gui, "Armor", Upgrade.Armor, new Upgrade_Info { Name = "Armor", Description = "TNT takes" + "\n" + "half the points", Cost = 5, Type = Upgrade.Armor });
        GameObject video = Obj("Video slot", sh);
        gui.VideoGold = video.AddComponent<videoGold>();
        gui.Reward_G_T = Label("Video reward", video.transform);
        // The video reward button starts disabled.
        gui.Reward_G_B = Button(video.transform, "Video", server.Video_Coins);
        gui.Reward_G_B.interactable = false;
    }

    /// <summary>
    /// Every scene object is made here; a null parent leaves the object at the root, and active
    /// false hides the object together with everything later parented to it.
    /// </summary>
    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent);
        }
        go.SetActive(active);
        return go;
    }

    // A prefab, made once and kept across scene loads, as the project's assets are.
    static GameObject Prefab(string name, System.Action<GameObject> make = null)
    {
        // The setup delegate runs only the first time a name is asked for, and only then is the
        // prefab stored; nested calls for other names, such as "Dust" inside a block, fill the
        // cache too.
        if (!prefabs.ContainsKey(name))
        {
            // Host.Prefab supplies the object, and make adds its components.
            GameObject p = Host.Prefab(name);
            make?.Invoke(p);
            prefabs[name] = p;
        }
        return prefabs[name];
    }

    static GameObject Window(string name, Transform parent)
    {
        // Windows start inactive and are registered for "show".
        GameObject window = Obj(name, parent, false);
        window.AddComponent<RectTransform>();
        Windows.Add(window);
        return window;
    }

    static Text Label(string name, Transform parent)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<RectTransform>();
        return go.AddComponent<Text>();
    }

    static Image Image(string name, Transform parent)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<RectTransform>();
        return go.AddComponent<Image>();
    }

    /// <summary>
    /// The name comes second so the call reads like the button's label; the button sits on an
    /// object carrying an Image, with the handler added as its onClick listener.
    /// </summary>
    static Button Button(Transform parent, string name, UnityEngine.Events.UnityAction onClick)
    {
        Image image = Image(name, parent);
        Button button = image.gameObject.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// The timer starts hidden, and its bar is a child named after it with " bar" added.
    /// </summary>
    static GameObject Timer(string name, Transform parent, out Image fill, out Animator anim)
    {
        GameObject timer = Obj(name, parent, false);
        anim = timer.AddComponent<Animator>();
        fill = Image(name + " bar", timer.transform);
        return timer;
    }

    static void Effect(GameObject go)
    {
        go.AddComponent<ParticleSystem>();
        go.AddComponent<CFX3_AutoStopLoopedEffect>();
    }

    /// <summary>
    /// A floating label: an Image and a child Text named "Value".
    /// </summary>
    static void Label3d(GameObject go)
    {
        go.AddComponent<RectTransform>();
        TXT_3d label = go.AddComponent<TXT_3d>();
        label.img = go.AddComponent<Image>();
        label.txt = Label("Value", go.transform);
    }

    /// <summary>
    /// The prefab is named with " item" added, while its child keeps the plain name and carries the
    /// tag, the Collider and the Coffre.
    /// </summary>
    static GameObject Item(string name, Item_ type, string tag)
    {
        return Prefab(name + " item", p =>
        {
            GameObject child = Obj(name, p.transform);
            child.tag = tag;
            child.AddComponent<Collider>();
            child.AddComponent<MeshRenderer>();
            Coffre coffre = child.AddComponent<Coffre>();
            coffre.Chest_Type = type;
            // Every item, whatever its type, is set to one diamond.
            coffre.Diamonds = 1;
            coffre.sound = new AudioClip();
            coffre.sound_Glass = new AudioClip();
            coffre.sound_tap = new AudioClip();
            coffre.Gold_txt = Prefab("Gold label", Label3d);
            coffre.pts_txt = Prefab("Points label", Label3d);
            coffre.malus_txt = Prefab("Loss label", Label3d);
            // Six blank textures, so every index from 0 to 5 holds a Texture.
            coffre.aie = new Texture[6];
            for (int i = 0; i < coffre.aie.Length; i++)
            {
                coffre.aie[i] = new Texture();
            }
            // The sparkles are active from the start, while the pick effect starts hidden under
            // the item.
            coffre.particle = Obj("Sparkles", child.transform);
            coffre.particle.AddComponent<ParticleSystem>();
            coffre.Pick_Particle = Obj("Pick effect", child.transform, false);
            // TNT's pick effect is a "Boom" label with Txt_ano; every other item's is a light with
            // lightScriptLong.
            if (type == Item_.TNT)
            {
                Label("Boom", coffre.Pick_Particle.transform).gameObject.AddComponent<Txt_ano>();
            }
            else
            {
                GameObject light = Obj("Pick light", coffre.Pick_Particle.transform);
                light.AddComponent<Light>();
                light.AddComponent<lightScriptLong>();
            }
        });
    }

    /// <summary>
    /// One shop slot: an Item_Store holding its upgrade type, its info and five labels, an icon and
    /// a "Buy NAME" button wired to store.Buy.
    /// </summary>
    static void Slot(Transform shop, Gui gui, string name, Upgrade type, Upgrade_Info info)
    {
        GameObject slot = Obj(name + " slot", shop);
        Item_Store store = slot.AddComponent<Item_Store>();
        store.Type = type;
        store.info = info;
        store.gui = gui;
        store.buy_S = new AudioClip();
        store.title = Label(name + " name", slot.transform);
        store.description = Label(name + " description", slot.transform);
        store.Cost = Label(name + " cost", slot.transform);
        store.B1 = Label(name + " points gain", slot.transform);
        store.B2 = Label(name + " gold gain", slot.transform);
        store.Img = Image(name + " icon", slot.transform);
        store.BuyB = Button(slot.transform, "Buy " + name, store.Buy);
        // A slot without info is left with empty labels here.
        if (info != null)
        {
            store.title.text = info.Name;
            store.description.text = info.Description;
            store.Cost.text = info.Cost.ToString();
        }
    }
}
