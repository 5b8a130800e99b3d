/*
 * Drives the game's menu scripts (splash, main menu, equipment hub, modes, level lists, gun,
 * vehicle and nitro shops, loading screens, back key and previews) through a simulated engine,
 * with a few frames per test. The constructor gives every test a shared root holding sound, an
 * interstitial ad and a coin label. Builders such as Guns, Vehicles, Store and Levels create
 * GameObjects under that root and wire each menu's fields to them. Each test then calls Start,
 * clicks buttons by name, and checks which objects are active, what the labels show and what was
 * written to PlayerPrefs. The PlayerPrefs helpers read and write those stored values directly.
 */
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
    readonly GameObject root;
    readonly AdmobInterstitial ad;
    readonly TotalCoins coins;

    /// <summary>
    /// Runs before every test, so each test gets its own root, ad and coin label; tests read
    /// ad.shownCount and coins.coinsText from these shared instances.
    /// </summary>
    public MenuTests()
    {
        root = Root();
        Sound(root);
        ad = Admob(root);
        coins = Add<TotalCoins>(root);
        coins.coinsText = Label(root);
    }

    /// <summary>
    /// Every object made here is a child of root, so it wakes only once Start activates root; pass
    /// false to keep a panel hidden until a click opens it.
    /// </summary>
    GameObject G(string name, bool on = true) { GameObject g = Obj(name, root); g.SetActive(on); return g; }

    /// <summary>
    /// Builds n inactive children; menus switch them on by index, so Lit can later show which
    /// entries are lit.
    /// </summary>
    static GameObject[] Row(GameObject parent, int n = 5)
    {
        GameObject[] row = new GameObject[n];
        for (int i = 0; i < n; i++) { row[i] = Obj("Item" + i, parent); row[i].SetActive(false); }
        return row;
    }

    /// <summary>
    /// Encodes active state as a bit string in child order, e.g. items 0 and 1 active out of five
    /// gives "11000".
    /// </summary>
    static string Lit(GameObject[] row) { string s = ""; foreach (GameObject g in row) s += g.activeSelf ? "1" : "0"; return s; }
    static void On(params GameObject[] a) { foreach (GameObject g in a) Assert.True(g.activeSelf, g.name); }
    /// <summary>
    /// Joins the open-button row and the lock-cover row with a space, e.g. "10000 1111" for one
    /// open level and four covers showing.
    /// </summary>
    static string Lit((GameObject[] open, GameObject[] locks) l) => Lit(l.open) + " " + Lit(l.locks);
    static void Off(params GameObject[] a) { foreach (GameObject g in a) Assert.False(g.activeSelf, g.name); }
    /// <summary>
    /// Reads and writes the same "TotalCoins" key that the coin label and the shops use, so a test
    /// can set a balance before a purchase and check it afterwards.
    /// </summary>
    static int Coins { get => Pref("TotalCoins"); set => Set("TotalCoins", value); }
    /// <summary>
    /// Activates root and then runs one frame, so all wiring a test does beforehand is in place
    /// before any component gets its first update.
    /// </summary>
    void Start() { root.SetActive(true); Frame(); }
    static void Frame() => EngineHost.Frame();
    /// <summary>
    /// The key is down only for the one frame in between, so a script that polls the key each frame
    /// sees one press, not a held key.
    /// </summary>
    static void Key(KeyCode key) { EngineHost.Press(key); Frame(); EngineHost.Release(key); }
    static int Pref(string key) => PlayerPrefs.GetInt(key);
    static void Set(string key, int value) => PlayerPrefs.SetInt(key, value);

    /// <summary>
    /// Allows 0.01 of drift, enough for the float rounding of rotated and moved transforms.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f);

    /// <summary>
    /// Wires a gun shop with five guns, a buy pop-up and a "not enough coins" panel; gun 0 starts
    /// visible, matching browse index 0.
    /// </summary>
    Gunselection Guns()
    {
        GameObject menu = G("GunMenu"), mesh = G("GunMeshes"), pop = G("BuyPopUp", false), low = G("Short", false);
        var g = menu.AddComponent<Gunselection>();
        // GunIndex and PlayerCost are static, so they keep their values from earlier tests unless
        // reset here.
        Gunselection.GunIndex = buyPopUPForGun.PlayerCost = 0;
        g.GunSelectionMenu = menu; g.gunMeshObjectParent = mesh;
        g.buyButton = G("Buy", false); g.playButton = G("Select"); g.buyPopUp = pop;
        g.UnsufficentCoinsForPlayerselection = low; g.currentequpmentmenu = G("Hub", false);
        g.GunSelectionPlayer = G("GunPlayer");
        g.vehicleMeshObjectParent = G("VehicleMeshes", false);
        g.GunMeshObjs = Row(mesh);
        g.GunMeshObjs[0].SetActive(true);
        g.GunNameText = Label(menu); g.GunPriceDisplayText = Label(menu);
        g.Damage = Label(menu); g.Rate = Label(menu); g.Magazine = Label(menu);
        var info = menu.AddComponent<GunSelectionInfo>();
        // GunsInfo is a second five-item row that the info script lights to match the shown gun.
        info.Guns = g.GunMeshObjs; info.GunsInfo = Row(menu);
        var p = pop.AddComponent<buyPopUPForGun>();
        p.gunSelectionMenuParent = menu; p.buyPopUpMenuParent = pop;
        p.SelectBtn = g.playButton; p.BuyBtn = g.buyButton; p.gunMeshObjectParent = mesh;
        var s = low.AddComponent<UnsufficentCoinsMenugun>();
        s.gunselection = menu; s.UnsufficentMenu = low; s.playerguns = g.GunSelectionPlayer;
        return g;
    }

    /// <summary>
    /// Same layout as Guns for three vehicles priced 0, 1500 and 3000; index 0 is free.
    /// </summary>
    Playerselection Vehicles()
    {
        GameObject menu = G("VehicleMenu"), mesh = G("VehicleMeshes"), pop = G("VPopUp", false), low = G("VShort", false);
        var v = menu.AddComponent<Playerselection>();
        // Static state again, reset so browsing always begins at vehicle 0.
        Playerselection.vehicleIndex = buyPopUPForVehicles.PlayerCost = 0;
        v.PlayerSelectionMenu = menu; v.vehicleMeshObjectParent = mesh;
        v.buyButton = G("VBuy", false); v.playButton = G("VSelect"); v.buyPopUp = pop;
        v.UnsufficentCoinsForPlayerselection = low; v.currentequpmentmenu = G("Hub", false);
        v.VehicleMeshObjs = Row(mesh, 3);
        v.VehicleMeshObjs[0].SetActive(true);
        v.VehiclePrices = new[] { 0, 1500, 3000 };
        v.VehiclePriceDisplayText = Label(menu);
        var p = pop.AddComponent<buyPopUPForVehicles>();
        p.PlayerSelectionMenuParent = menu; p.buyPopUpMenuParent = pop;
        p.SelectBtn = v.playButton; p.BuyBtn = v.buyButton; p.vehicleMeshObjectParent = mesh;
        var s = low.AddComponent<UnsufficentCoinsForPlayerselection>();
        s.UnsufficentCoinsForPlayerselectionMenu = low; s.playerSelection = menu; s.showcase = mesh;
        return v;
    }

    /// <summary>
    /// Three nitro upgrade tracks of four steps each, each with its own cost label and one shared
    /// "not enough coins" panel.
    /// </summary>
    StoreMenu Store()
    {
        GameObject panel = G("Store");
        var s = panel.AddComponent<StoreMenu>();
        s.StoreMenuParent = panel; s.unSufficentCoinsParent = G("StoreShort", false);
        s.Nitrous1 = Row(panel, 4); s.Nitrous2 = Row(panel, 4); s.Nitrous3 = Row(panel, 4);
        s.Nitrous1cost_text = Label(panel); s.Nitrous2cost_text = Label(panel); s.Nitrous3cost_text = Label(panel);
        return s;
    }

    // Five level buttons and four lock covers; cover i is for level i+1.
    (GameObject[] open, GameObject[] locks) Levels(GameObject panel, System.Type manager)
    {
        // dynamic lets the three unrelated level-manager types share one wiring helper, because
        // they expose fields with the same names.
        dynamic m = panel.AddComponent(manager);
        GameObject[] open = Row(panel), locks = Row(panel, 4);
        m.UnlockLevels = open; m.lockLevels = locks;
        return (open, locks);
    }

    [Fact]
    public void SplashLoadsMenuAfter2sOrOnClick_EscapeQuits()
    {
        // The splash scene builds its screen script when loaded; Mainmenu needs no content, only a
        // name to load.
        EngineHost.AddScene("Splash", () => Obj("Splash", null).AddComponent<SpalshScreen>());
        EngineHost.AddScene("Mainmenu", null);
        Application.LoadLevel("Splash");
        // At 1.9 s the splash must still be showing; after a further 0.2 s (2.1 s in total) the
        // menu scene must be loaded.
        Run(1.9f);
        Assert.Equal("Splash", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("Mainmenu", Application.loadedLevelName);
        Application.LoadLevel("Splash");
        Run(0.1f);
        // Escape on the splash asks to quit; a later click still loads the main menu.
        Key(KeyCode.Escape);
        Assert.True(Application.quitRequested);
        Key(KeyCode.Mouse0);
        Assert.Equal("Mainmenu", Application.loadedLevelName);
    }

    [Fact]
    public void MainMenuPlayCreditsStoreAndExit()
    {
        GameObject main = G("Main"), credits = G("Credits", false), hub = G("Hub", false), player = G("Player"), exit = G("ExitPanel", false);
        var m = main.AddComponent<MainMenu>();
        m.MainMenuParent = main; m.CreditsMenuParent = credits; m.currentequpmentmenu = hub; m.player = player; m.exitpanel = exit;
        var c = credits.AddComponent<CreditsMenu>();
        c.CreditsMenuParent = credits; c.MainMenuParent = main;
        var sc = Add<SoundController>(root);
        sc.ClickSound = AudioClip.Create("click", 200, 1, 1000, false);
        sc.audioSources = new[] { Source(sc.gameObject), Source(sc.gameObject), Source(sc.gameObject) };
        Start();
        m.OnButtunClick("Credits");
        Off(main); On(credits);
        c.OnButtonClick("Back");
        On(main); Off(credits);
        Assert.True(sc.audioSources[2].isPlaying);
        m.OnButtunClick("More");
        // "More" is expected to open a link containing "sample-studio".
        Assert.Contains("sample-studio", Application.openedURL);
        m.OnButtunClick("Exit");
        On(exit);
        // Play hides the main menu and the preview player, opens the equipment hub, and shows
        // exactly one interstitial and loads another.
        m.OnButtunClick("Play");
        Off(main, player); On(hub);
        Assert.Equal(1, ad.shownCount);
        Assert.True(ad.loaded);
    }

    [Fact]
    public void EquipmentHubOpensEachScreen()
    {
        // Each step reopens the hub by hand, because every button closes it as it opens its own
        // screen.
        GameObject hub = G("Hub");
        var h = hub.AddComponent<CurrentEquipment>();
        h.currentequpmentmenu = hub; h.MainMenuParent = G("Main", false); h.PlayerSelectionmenuParent = G("Vehicles", false);
        h.Gunselectionparent = G("Guns", false); h.ControlSelectionMenu = G("Controls", false); h.mode = G("Mode", false);
        h.coins = G("Coins"); h.player = G("Player", false); h.gunplayer = G("GunPlayer", false);
        h.vehicleMeshObjectParent = G("VehicleMeshes", false); h.gunMeshObjectParent = G("GunMeshes", false);
        Start();
        h.OnButtunClick("mode");
        Off(hub, h.coins); On(h.mode);
        hub.SetActive(true);
        h.OnButtunClick("ControlSelectionMenu");
        Off(hub); On(h.ControlSelectionMenu);
        hub.SetActive(true);
        h.OnButtunClick("vehicle");
        // Opening vehicles shows the vehicle meshes and hides the gun meshes; the Gun button does
        // the reverse.
        Off(hub, h.gunMeshObjectParent); On(h.PlayerSelectionmenuParent, h.vehicleMeshObjectParent);
        hub.SetActive(true);
        h.OnButtunClick("Gun");
        Off(hub, h.vehicleMeshObjectParent); On(h.Gunselectionparent, h.gunMeshObjectParent, h.gunplayer);
        hub.SetActive(true);
        // Back hides both mesh parents and restores the main menu with its preview player.
        h.OnButtunClick("Back");
        Off(hub, h.vehicleMeshObjectParent, h.gunMeshObjectParent); On(h.MainMenuParent, h.player);
    }

    [Fact]
    public void ModeOpensLevelListsAndALevelIsChosen()
    {
        GameObject mode = G("Mode"), levels = G("CarLevels", false);
        var m = mode.AddComponent<Mode>();
        m.mode = mode; m.currentequpmentmenu = G("Hub", false); m.coins = G("Coins");
        m.highwaylevelselection = levels; m.citylevelselection = G("CityLevels", false); m.halilevelselection = G("HaliLevels", false);
        // With no stored unlocks, only level 1 is open and all four covers show, which the "10000
        // 1111" check after one frame confirms.
        var car = Levels(levels, typeof(CarLevelManager));
        var s = levels.AddComponent<Cityselection>();
        s.loading = G("Loading", false); s.coins = m.coins; s.Mode = mode; s.levelspanel = levels;
        Start();
        m.OnButtunClick("Drive");
        Off(mode); On(levels);
        Frame();
        Assert.Equal("10000 1111", Lit(car));
        // Level button 3 stores 2, i.e. the number minus one, then shows the loading panel and
        // hides the coins.
        s.levels(3);
        Assert.Equal(2, Pref("level"));
        On(s.loading); Off(m.coins);
        s.btn("back");
        Off(levels); On(mode);
        m.OnButtunClick("City");
        Off(mode); On(m.citylevelselection);
        mode.SetActive(true);
        m.OnButtunClick("Halicopter");
        Off(mode); On(m.halilevelselection);
        // Drive, City and Halicopter each show an interstitial, which makes three in total.
        Assert.Equal(3, ad.shownCount);
        mode.SetActive(true);
        m.OnButtunClick("Back");
        Off(mode); On(m.currentequpmentmenu, m.coins);
    }

    [Fact]
    public void ControlLayoutsSaveControlAndShowLoading()
    {
        GameObject panel = G("Controls");
        var c = panel.AddComponent<ControlSelection>();
        c.ControlSelectionParent = panel; c.LoadingMenuParent = G("Loading", false); c.TotalCoinsParent = G("Coins");
        c.carlevel = G("CarLevels", false);
        Start();
        // Tilt stores control 1 and buttons store 2; each then shows loading and hides the panel.
        c.OnButtonClick("TiltLayout");
        Assert.Equal(1, Pref("control"));
        On(c.LoadingMenuParent); Off(panel, c.TotalCoinsParent);
        panel.SetActive(true);
        // Loading is hidden again so the second assertion proves that ButtonLayout turns it on by
        // itself.
        c.LoadingMenuParent.SetActive(false);
        c.OnButtonClick("ButtonLayout");
        Assert.Equal(2, Pref("control"));
        On(c.LoadingMenuParent); Off(panel);
        panel.SetActive(true);
        c.OnButtonClick("Back");
        Off(panel); On(c.carlevel);
    }

    [Fact]
    public void LoadingScreensSpinThenLoadTheirScene()
    {
        EngineHost.AddScene("CarPlay", null);
        EngineHost.AddScene("GamePlay", null);
        GameObject bg = G("Spinner");
        Add<LoadingCar>(root).LoadinBg = bg;
        Start();
        Run(0.9f);
        // Nothing is loaded yet, so the level name is still the empty initial value.
        Assert.Equal("", Application.loadedLevelName);
        // After 0.9 s the spinner has turned so far that its right axis points more than halfway
        // down.
        Assert.True((bg.transform.rotation * Vector3.right).y < -0.5f);
        Run(0.2f);
        // LoadingCar loads CarPlay after about 1 s; LoadingRotation below loads GamePlay after
        // about 0.5 s.
        Assert.Equal("CarPlay", Application.loadedLevelName);
        bg = Obj("Spinner", null);
        // Added with no parent, so it runs at once, without Start.
        Add<LoadingRotation>(null).LoadinBg = bg;
        Run(0.4f);
        Assert.Equal("CarPlay", Application.loadedLevelName);
        Assert.True((bg.transform.rotation * Vector3.right).y < -0.5f);
        Run(0.2f);
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }

    [Fact]
    public void GunsBrowseBuyAndSelect()
    {
        // With 5000 coins, buying gun 1 at 1000 must leave 4000, which the label shows after the
        // next frame.
        Coins = 5000;
        var g = Guns();
        Start();
        g.OnButtonClick("Next");
        // Gun 1 is the M4 with damage 40 and price 1000; the price text ends with a space.
        Assert.Equal("M4 40 1000 ", g.GunNameText.text + " " + g.Damage.text + " " + g.GunPriceDisplayText.text);
        On(g.buyButton); Off(g.playButton);
        Frame();
        // The info row follows the browse index, so only entry 1 is lit.
        Assert.Equal("01000", Lit(g.GetComponent<GunSelectionInfo>().GunsInfo));
        g.OnButtonClick("Buy");
        On(g.buyPopUp); Off(g.GunSelectionMenu);
        g.buyPopUp.GetComponent<buyPopUPForGun>().OnButtonClick("YES");
        // Confirming hides the pop-up and buy button and brings back the menu, the select button
        // and the gun meshes.
        Off(g.buyPopUp, g.buyButton); On(g.GunSelectionMenu, g.playButton, g.gunMeshObjectParent);
        Frame();
        Assert.Equal("UnLocked ", g.GunPriceDisplayText.text);
        Assert.Equal("4000", coins.coinsText.text);
        g.OnButtonClick("Select");
        // Select stores the browse index 1 and returns to the hub.
        Assert.Equal(1, Pref("gunindex"));
        Off(g.GunSelectionMenu); On(g.currentequpmentmenu);

        // Vehicle 1 keeps its own flag: still for sale.
        var v = Vehicles();
        Frame();
        v.OnButtonClick("Next");
        Frame();
        On(v.buyButton); Off(v.playButton);
    }

    [Fact]
    public void VehiclesBrowseBuyAndSelect()
    {
        // 2000 coins minus the 1500 price of vehicle 1 leaves 500.
        Coins = 2000;
        var v = Vehicles();
        Start();
        v.OnButtonClick("Next");
        Frame();
        Assert.Equal("1500 ", v.VehiclePriceDisplayText.text);
        On(v.buyButton); Off(v.playButton);
        v.OnButtonClick("Buy");
        // Unlike the gun pop-up, the vehicle pop-up also hides the vehicle meshes while it is
        // open.
        On(v.buyPopUp); Off(v.PlayerSelectionMenu, v.vehicleMeshObjectParent);
        v.buyPopUp.GetComponent<buyPopUPForVehicles>().OnButtonClick("YES");
        Off(v.buyPopUp); On(v.PlayerSelectionMenu, v.vehicleMeshObjectParent);
        Frame();
        Assert.Equal("UnLocked ", v.VehiclePriceDisplayText.text);
        Assert.Equal("500", coins.coinsText.text);
        On(v.playButton); Off(v.buyButton);
        v.OnButtonClick("Select");
        Assert.Equal(1, Pref("VehicleIndex"));
        Off(v.PlayerSelectionMenu, v.vehicleMeshObjectParent); On(v.currentequpmentmenu);
    }

    [Fact]
    public void NitroStoreBuysUpgradesAndShowsSavedOnes()
    {
        // A stored Nitrous2 of 2 must light the first two steps of that track as soon as the store
        // starts.
        Set("Nitrous2", 2);
        Coins = 250;
        var s = Store();
        Start();
        Assert.Equal("1100", Lit(s.Nitrous2));
        // The first step costs 100, so 250 drops to 150; the next costs 200, which 150 can't
        // cover, so the store shows the shortage panel and keeps the coins.
        s.OnButtonClick("Nitrous1");
        Assert.Equal(150, Coins);
        Assert.Equal("1000", Lit(s.Nitrous1));
        Frame();
        Assert.Equal("200", s.Nitrous1cost_text.text);
        s.OnButtonClick("Nitrous1");
        Assert.Equal(150, Coins);
        On(s.unSufficentCoinsParent); Off(s.StoreMenuParent);
        // ok(1) closes the shortage panel and reopens the store.
        s.ok(1);
        Off(s.unSufficentCoinsParent); On(s.StoreMenuParent);
        // Pressing D must not change coins.
        Key(KeyCode.D);
        Assert.Equal(150, Coins);
    }

    [Fact]
    public void BackKeyStepsBackThenQuits()
    {
        // Guns starts open; pairs are tried in order, so the first Escape closes guns and opens
        // the hub, since hub is not yet active.
        GameObject main = G("Main", false), hub = G("Hub", false), guns = G("Guns"), back = G("BackButton");
        var h = Add<BackButtonHandler>(root);
        h.backButton = back;
        h.MenusCombinations = new[]
        {
            new ActivateAndDeactivateMenu { DeactivateMenu = hub, ActivateMenu = main, isDisable = true },
            new ActivateAndDeactivateMenu { DeactivateMenu = guns, ActivateMenu = hub },
        };
        Start();
        Key(KeyCode.Escape);
        On(hub, back); Off(guns, main);
        Key(KeyCode.Escape);
        // The pair with isDisable set also hides the back button once the main menu returns, and
        // this step must not quit.
        On(main); Off(hub, back);
        Assert.False(Application.quitRequested);
        // With no pair left to step back through, Escape requests quit.
        Key(KeyCode.Escape);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void PreviewsAnimateHoldAndTurn()
    {
        // The MainCamera tag lets preview scripts find this camera; it sits at (0, 2, -10).
        var cam = Obj("Camera", root, "MainCamera").AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 2, -10);
        Animation shooter = Add<Animation>(root), idler = Add<Animation>(root);
        Add<MenuPlayer>(root).AnimationComponentShadow = shooter;
        Add<GunPlayer>(root).AnimationComponentShadow = idler;
        var o = Add<ObjectRotator>(root);
        // z = 5 puts the model 5 units in front of the camera, at (0, 2, -5).
        o.objtransform = G("Model").transform; o.z = 5;
        var c = Add<CarRotator>(root);
        c.objtransform = G("Car").transform;
        var p = Add<manuplayer>(root);
        p.objtransform = G("Player").transform;
        var gun = Add<RotateGun>(root);
        gun.gameObject.AddComponent<BoxCollider>();
        gun.transform.position = new Vector3(0, 2, 0);
        Start();
        Near(new Vector3(0, 2, -5), o.objtransform.position);
        // The player preview is expected at the car's position, and both at (0, 2, 90).
        Near(c.objtransform.position, p.objtransform.position);
        Near(new Vector3(0, 2, 90), p.objtransform.position);
        // The shooter idles for about 4 s and then plays shootfp; the checks at 3.9 s, 4.1 s, 8.1
        // s and 12.1 s follow the switch back and forth every 4 s.
        Run(3.9f);
        Assert.True(shooter.IsPlaying("idle2"));
        Run(0.2f);
        Assert.True(shooter.IsPlaying("shootfp"));
        Run(4f);
        Assert.True(shooter.IsPlaying("idle2"));
        Assert.True(idler.IsPlaying("idle2"));
        Run(4f);
        Assert.True(shooter.IsPlaying("shootfp"));
        // The press is at screen centre, over the gun's box collider at (0, 2, 0), and holding
        // Mouse X at 10 for two frames turns the gun 20° left: sin 20° = 0.342, cos 20° = 0.94.
        EngineHost.SetMouse(new Vector3(640, 360, 0));
        EngineHost.Press(KeyCode.Mouse0);
        EngineHost.SetAxis("Mouse X", 10);
        Frame();
        Frame();
        EngineHost.Release(KeyCode.Mouse0);
        Near(new Vector3(-0.342f, 0, 0.94f), gun.transform.forward);
        // A touch at the same point moving 20 px right leaves the gun facing 20° right.
        EngineHost.SetTouches(new Touch { position = new Vector2(640, 360), deltaPosition = new Vector2(20, 0), phase = TouchPhase.Moved });
        Frame();
        Near(new Vector3(0.342f, 0, 0.94f), gun.transform.forward);
    }

    [Fact]
    public void WaypointNodeLeavesTheListOnlyWhileEditing()
    {
        var manager = Add<WaypointManager>(root);
        GameObject a = Add<WaypointNode>(root).gameObject, b = Add<WaypointNode>(root).gameObject;
        // A script without ExecuteInEditMode gets no frame while editing.
        haliblades blades = Add<haliblades>(root);
        blades.rotationspeed = 90;
        manager.waypointNodes.AddRange(new[] { a, b });
        root.SetActive(true);
        // In editor mode, destroying node a must take it out of the manager's list, and the blades
        // must not turn even though rotationspeed is 90.
        EngineHost.runAsEditor = true;
        Object.Destroy(a);
        Frame();
        Assert.Same(b, Assert.Single(manager.waypointNodes));
        Assert.Equal(Quaternion.identity, blades.transform.rotation);
        EngineHost.runAsEditor = false;
        // In play mode, destroying b leaves the list as it was, with one entry.
        Object.Destroy(b);
        Frame();
        Assert.Single(manager.waypointNodes);
    }

    [Fact]
    public void Buy_NeedsThePrice_NoKeepsTheCoins()
    {
        var g = Guns();
        var v = Vehicles();
        GameObject gs = g.UnsufficentCoinsForPlayerselection, vs = v.UnsufficentCoinsForPlayerselection;
        Start();
        // Two Nexts reach gun 2 and vehicle 2; the checks below show gun 2 costs 2000 and vehicle
        // 2 costs 3000.
        g.OnButtonClick("Next"); g.OnButtonClick("Next");
        v.OnButtonClick("Next"); v.OnButtonClick("Next");
        // One coin short opens the shortage panel and hides the gun menu and gun player, with no
        // pop-up.
        Coins = 1999;
        g.OnButtonClick("Buy");
        On(gs); Off(g.buyPopUp, g.GunSelectionMenu, g.GunSelectionPlayer);
        gs.GetComponent<UnsufficentCoinsMenugun>().OnButtonClick("ok");
        Off(gs); On(g.GunSelectionMenu, g.GunSelectionPlayer);
        Coins = 2999;
        v.OnButtonClick("Buy");
        On(vs); Off(v.buyPopUp, v.PlayerSelectionMenu);
        vs.GetComponent<UnsufficentCoinsForPlayerselection>().OnButtonClick("ok");
        Off(vs); On(v.PlayerSelectionMenu, v.vehicleMeshObjectParent);
        Coins = 2000;
        g.OnButtonClick("Buy");
        On(g.buyPopUp); Off(g.GunSelectionMenu);
        // NO only closes the pop-up, keeping the buy button and every coin.
        g.buyPopUp.GetComponent<buyPopUPForGun>().OnButtonClick("NO");
        Off(g.buyPopUp); On(g.GunSelectionMenu, g.buyButton);
        Coins = 3000;
        v.OnButtonClick("Buy");
        On(v.buyPopUp);
        v.buyPopUp.GetComponent<buyPopUPForVehicles>().OnButtonClick("NO");
        Off(v.buyPopUp); On(v.PlayerSelectionMenu, v.vehicleMeshObjectParent);
        Assert.Equal(3000, Coins);
        // Declining vehicle 2 leaves its purchase flag at 0 and the balance at 3000.
        Assert.Equal(0, Pref("isPlayer2Purchased"));
    }

    [Fact]
    public void NitroStore_PriceClimbs100To400_FourthUpgradeIsTheLast()
    {
        // 99 is below the first price of 100, so nothing is bought.
        Coins = 99;
        var s = Store();
        Start();
        s.OnButtonClick("Nitrous3");
        Assert.Equal(99, Coins);
        On(s.unSufficentCoinsParent);
        s.ok(1);
        Coins = 1000;
        // Prices 100, 200, 300 and 400 take 1000 to 900, 700, 400 and then 0.
        foreach (int left in new[] { 900, 700, 400, 0 }) { s.OnButtonClick("Nitrous3"); Assert.Equal(left, Coins); }
        Assert.Equal("1111", Lit(s.Nitrous3));
        Coins = 1000;
        // A fifth click on a full track spends nothing, leaves the step count at 4 and opens no
        // shortage panel.
        s.OnButtonClick("Nitrous3");
        Assert.Equal(1000, Coins);
        Assert.Equal(4, Pref("Nitrous3"));
        Off(s.unSufficentCoinsParent); On(s.StoreMenuParent);
    }

    [Fact]
    public void LevelLists_ShowUnlocksPlusOne_LocksFromLockCount()
    {
        // Unlocks of 2 open levels 1 to 3, i.e. unlocks plus one; locks of 2 hide covers 0 and 1,
        // so levels 4 and 5 stay covered.
        Set("Carunlocks", 2); Set("Carlocks", 2);
        Set("Cityunlocks", 9); Set("Citylocks", 9);
        Set("Haliunlocks", 1); Set("Halilocks", 1);
        var car = Levels(G("Car"), typeof(CarLevelManager));
        var city = Levels(G("City"), typeof(CityLevelManager));
        var hali = Levels(G("Hali"), typeof(HaliLevelManager));
        Start();
        Assert.Equal("11100 0011", Lit(car));
        // City's 9 exceeds the five slots: all levels open and no covers.
        Assert.Equal("11111 0000", Lit(city));
        Assert.Equal("11000 0111", Lit(hali));
    }

    [Fact]
    public void LevelComplete_UnlocksOnlyOnANewFurthestLevel_NextLoadsIt()
    {
        EngineHost.AddScene("CarPlay", null);
        EngineHost.AddScene("GamePlay", null);
        // Runs the same check for each mode's completion script, its pref prefix and the scene its
        // next button loads.
        foreach (var (script, key, scene) in new[] { (typeof(Citylevelincrement), "City", "GamePlay"),
            (typeof(Carlevelincrement), "Car", "CarPlay"), (typeof(Halilevelincrement), "Hali", "GamePlay") })
        {
            // Finishing level 2 while unlocks are 2 is a new furthest level, so activation raises
            // both counts to 3.
            Set("level", 2); Set(key + "unlocks", 2); Set(key + "locks", 2);
            GameObject window = Root("LevelComplete");
            window.AddComponent(script);
            window.SetActive(true);
            Assert.Equal("3 3", Pref(key + "unlocks") + " " + Pref(key + "locks"));

            window.SetActive(false);
            // Replaying the earlier level 1 must leave both counts at 3.
            Set("level", 1);
            window.SetActive(true);
            Assert.Equal("3 3", Pref(key + "unlocks") + " " + Pref(key + "locks"));

            // next moves level from 1 to 2 and, after a frame, loads the mode's play scene.
            window.SendMessage("next", 1);
            Frame();
            Assert.Equal(2, Pref("level"));
            Assert.Equal(scene, Application.loadedLevelName);
        }
    }

    [Fact]
    public void Browse_WrapsBothWays_SelectSavesOnlyAFreeOrBoughtItem()
    {
        // Stored indices of 3 and 2 are not where browsing starts; the statics reset in Guns and
        // Vehicles begin both at 0, so Previous wraps to the last item.
        Set("gunindex", 3);
        Set("VehicleIndex", 2);
        var g = Guns();
        var v = Vehicles();
        Start();
        g.OnButtonClick("Previous");
        v.OnButtonClick("Previous");
        Frame();
        // Wrapping back from 0 lands on gun 4, the Sniper, and on vehicle 2 at 3000.
        Assert.Equal("00001", Lit(g.GunMeshObjs));
        Assert.Equal("Sniper", g.GunNameText.text);
        Assert.Equal("001", Lit(v.VehicleMeshObjs));
        Assert.Equal("3000 ", v.VehiclePriceDisplayText.text);
        g.OnButtonClick("Select");
        v.OnButtonClick("Select");
        // Neither item is owned, so Select keeps the stored 3 and 2.
        Assert.Equal(3, Pref("gunindex"));
        Assert.Equal(2, Pref("VehicleIndex"));
        // Menus are reopened by hand in case Select closed them.
        g.GunSelectionMenu.SetActive(true);
        v.PlayerSelectionMenu.SetActive(true);
        // Next wraps from the last item to index 0, which is free, so Select stores 0 for both.
        g.OnButtonClick("Next");
        v.OnButtonClick("Next");
        Frame();
        Assert.Equal("10000", Lit(g.GunMeshObjs));
        Assert.Equal("M1911", g.GunNameText.text);
        Assert.Equal("100", Lit(v.VehicleMeshObjs));
        Assert.Equal("Free ", v.VehiclePriceDisplayText.text);
        g.OnButtonClick("Select");
        v.OnButtonClick("Select");
        Assert.Equal(0, Pref("gunindex"));
        Assert.Equal(0, Pref("VehicleIndex"));
    }
}
