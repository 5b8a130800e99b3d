/*
 * Exercises a first-person zombie game's scripts inside a simulated engine host: each test builds
 * a GameObject tree with the factory helpers, activates the root, advances time with Frame or Run,
 * then asserts on panel visibility, health, saved PlayerPrefs and Time.timeScale. Scene tests
 * register builders with EngineHost.AddScene before Application.LoadLevel, and those builders
 * store their new managers in instance fields so assertions reach the currently loaded scene. Many
 * checks fold several booleans into one 0/1 string so a single assert covers a whole panel set.
 * The coroutine count is compared before and after an extra second to prove no waiting loop
 * survives a finished result.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class FirstPersonTests : EngineTest
{
    /// <summary>
    /// builds counts scene-builder calls, so a test can prove a restart really rebuilt the scene;
    /// the other fields are overwritten on each build and so always point at the newest scene's
    /// objects.
    /// </summary>
    int builds; gameover over; Levelcomplete done; TTM_Manager ttm; SM_Manager sm;

    /// <summary>
    /// Panels start inactive unless on is true, which lets a test pass on=true for the ones
    /// expected visible at start.
    /// </summary>
    static GameObject Panel(GameObject root, bool on = false) { GameObject g = Obj("Panel", root); g.SetActive(on); return g; }
    /// <summary>
    /// Maps each item through test to '1' or '0' in array order; three items where only the middle
    /// passes give "010".
    /// </summary>
    static string Bits<T>(T[] items, System.Converter<T, bool> test) { return string.Concat(System.Array.ConvertAll(items, x => test(x) ? 1 : 0)); }
    /// <summary>
    /// Reads activeSelf, the object's own flag, so a panel counts as shown even if a parent is
    /// inactive.
    /// </summary>
    static string Shown(params GameObject[] panels) { return Bits(panels, p => p.activeSelf); }
    /// <summary>
    /// 1000 samples at 1000 Hz on one channel, so the clip is one second long.
    /// </summary>
    static AudioClip Clip() { return AudioClip.Create("die", 1000, 1, 1000, false); }

    /// <summary>
    /// y is always zero, so every placed point lies on one ground plane.
    /// </summary>
    static Transform Point(GameObject root, float x, float z, string name = "Point", string tag = "Untagged")
    {
        Transform t = Obj(name, root, tag).transform; t.position = new Vector3(x, 0, z); return t;
    }

    /// <summary>
    /// The int array only fixes the count at five; its values are ignored.
    /// </summary>
    static WeaponBehavior[] Guns(GameObject root) { return System.Array.ConvertAll(new int[5], i => Add<WeaponBehavior>(root)); }

    static Cash CashHud(GameObject root)
    {
        Cash cash = Add<Cash>(root);
        // grenadeAmmo is a separate WeaponBehavior; the bonus test hands this same object to
        // gunmanager.grenade so both grenade labels read one counter.
        cash.cashCount = Label(root); cash.Zombiekill = Label(root); cash.grenade = Label(root); cash.grenadeAmmo = Add<WeaponBehavior>(root);
        return cash;
    }

    // Tagged Girl, and named as dogAttack finds it.
    static PlayerHealth Hostage(GameObject root, int health = 100)
    {
        Sound(root); Admob(root);
        PlayerHealth girl = Obj("mixamorig:Hips", root, "Girl").AddComponent<PlayerHealth>();
        // gameover starts hidden and playerpanel shown; a death is asserted as these two flipping
        // to "10".
        girl.maximumhealth = health; girl.healthImg = Add<Image>(root); girl.gameover = Panel(root); girl.playerpanel = Panel(root, true);
        return girl;
    }

    /// <summary>
    /// The agent, Animation and audio source are added before T, so they already exist when T's own
    /// component is attached.
    /// </summary>
    static T Chaser<T>(GameObject root, float z) where T : Component
    {
        GameObject g = Point(root, 0, z).gameObject;
        Source(g); g.AddComponent<NavMeshAgent>(); g.AddComponent<Animation>();
        return g.AddComponent<T>();
    }

    /// <summary>
    /// PainFade sits on an inactive panel; the returned object is what attackers receive as blood.
    /// </summary>
    static GameObject Blood(GameObject root) { return Add<PainFade>(Panel(root)).gameObject; }

    static ZombieAI Biter(GameObject root, float z, float damage)
    {
        ZombieAI zombie = Chaser<ZombieAI>(root, z);
        // Speed 1 and the given damage; z sets how far along the z axis the zombie starts.
        zombie.ZombieSpeed = 1; zombie.damage = damage; zombie.blood = Blood(root);
        return zombie;
    }

    static GameObject Male(GameObject root)
    {
        MalezombieAttack attack = Chaser<MalezombieAttack>(root, -3);
        // An empty footSteps array by default; the Mecanim test swaps in one clip to check steps
        // become audible.
        attack.gameObject.AddComponent<MaleZombiemove>().footSteps = new AudioClip[0];
        attack.damage = 60; attack.blood = Blood(root);
        return attack.gameObject;
    }

    static GameObject Dog(GameObject root)
    {
        dogMovement dog = Point(root, 0, -3).gameObject.AddComponent<dogMovement>();
        dog.objectWithAnims = Add<Animation>(dog.gameObject).transform; dog.girl = true;
        dogAttack bite = dog.gameObject.AddComponent<dogAttack>();
        // The bite shares the movement's animation transform and starts disabled, with the same 60
        // damage as the other attackers.
        bite.objectWithAnims = dog.objectWithAnims; bite.damage = 60; bite.enabled = false;
        return dog.gameObject;
    }

    static enemyhealth Enemy(GameObject root, AudioClip die)
    {
        enemyhealth e = Add<enemyhealth>(root);
        // deadReplacement is a template under an inactive panel, so what the kill test finds by
        // its "(Clone)" name is the spawned body, not the template.
        e.maximum_AH = 50; e.dieSound = die; e.deadReplacement = Obj("EnemyBody", Panel(root)).transform;
        return e;
    }

    void LevelMenus()
    {
        // Increments builds and replaces over and done, so after a "playagain" reload these fields
        // refer to the fresh scene.
        builds++; GameObject root = Root();
        Sound(root); Admob(root); over = Add<gameover>(root);
        over.pausepanel = Panel(root); over.settigspanel = Panel(root); over.playerpanel = Panel(root, true);
        done = Add<Levelcomplete>(root);
        GameManager manager = Add<GameManager>(root); manager.levels = new[] { Panel(root) }; manager.exitpanel = Panel(root);
        root.SetActive(true);
    }

    void TrialScene()
    {
        builds++; GameObject root = Root(); ttm = Add<TTM_Manager>(root);
        ttm.Objective = Panel(root); ttm.Success = Panel(root); ttm.Failure = Panel(root); ttm.Pause = Panel(root);
        ttm.DamageHanlder = Add<vp_FPPlayerDamageHandler>(root).gameObject;
        // The Timer sits on the DisplayTime panel; its TimeText label is what the trial test reads
        // as the clock.
        ttm.DisplayTime = Panel(root); ttm.DisplayTime.AddComponent<Timer>().TimeText = Label(root); root.SetActive(true);
    }

    void SurvivalScene()
    {
        // Like TrialScene but with no Failure or clock panel; survival results go through Success.
        builds++; GameObject root = Root(); sm = Add<SM_Manager>(root);
        sm.Objective = Panel(root); sm.Success = Panel(root); sm.Pause = Panel(root);
        sm.DamageHanlder = Add<vp_FPPlayerDamageHandler>(root).gameObject; root.SetActive(true);
    }

    void Open(string scene, System.Action build)
    {
        // MainMenu is registered with no builder so manager MainMenu() calls have somewhere to
        // load; two frames let the requested scene load and its builder run before any assertion.
        EngineHost.AddScene("MainMenu", null); EngineHost.AddScene(scene, build);
        Application.LoadLevel(scene); Frame(); Frame();
    }

    static void Frame() { EngineHost.Frame(); }
    /// <summary>
    /// One frame must pass before a requested scene counts as loaded.
    /// </summary>
    static void Load(string scene) { Frame(); Assert.Equal(scene, Application.loadedLevelName); }

    static MenuHandler Menu(GameObject root, out GameObject[] p)
    {
        MenuHandler m = Add<MenuHandler>(root); p = new GameObject[11];
        // Only the first two panels (MainMenu and LiveEnvironment) start visible, so the home
        // state reads "11000000000"; the first primary and first secondary preview also start
        // shown.
        for (int i = 0; i < 11; i++) p[i] = Panel(root, i < 2);
        m.MainMenu = p[0]; m.LiveEnvironment = p[1]; m.ModeSel = p[2]; m.TTM_EnvironmentSel = p[3]; m.SurvivalMode_EnvironmentSel = p[4];
        m.PS_WeaponSel = p[5]; m.PrimaryWeapon_panel = p[6]; m.PriGunsFolder = p[7]; m.SecondaryWeapon_panel = p[8]; m.SecGunsFolder = p[9];
        m.Loading = p[10];
        m.PriGUNS = new[] { Panel(root, true), Panel(root), Panel(root) };
        m.SecGUNS = new[] { Panel(root, true), Panel(root) };
        root.SetActive(true);
        return m;
    }

    static WeaponCaches Shop(int coins)
    {
        // Coins are saved before the shop activates, so its first frame already sees them; prices
        // run 0, 100, 200, 300 for indexes 0 to 3.
        PlayerPrefs.SetInt("TotalCoins", coins);
        GameObject root = Root(); Add<EventSystem>(root);
        WeaponCaches shop = Add<WeaponCaches>(root);
        shop.buyAlert = Label(root); shop.WeaponPrice = new[] { 0, 100, 200, 300 }; shop.WeaponText = new Text[4];
        for (int i = 0; i < 4; i++) { shop.WeaponText[i] = Label(root); Add<Button>(root, "Buy" + i); }
        root.SetActive(true); Frame();
        return shop;
    }

    /// <summary>
    /// The Buy button is selected first because the shop test then expects that same button, Buy3,
    /// to become disabled after a successful purchase.
    /// </summary>
    static void Buy(WeaponCaches shop, int i) { EventSystem.current.SetSelectedGameObject(GameObject.Find("Buy" + i)); shop.PurchaseWeapons("" + i); }

    [Fact]
    public void LevelSetupGunsPatrolAndSpawns()
    {
        // level 1 should show the second of three level panels ("010"), and gunindex 3 should
        // leave only the third weapon owned in both the gunmanager and SelectGun sets.
        PlayerPrefs.SetInt("level", 1); PlayerPrefs.SetInt("gunindex", 3);
        GameObject root = Root();
        soundMain sound = Sound(root);
        GameManager manager = Add<GameManager>(root); manager.levels = new[] { Panel(root), Panel(root), Panel(root) };
        WeaponBehavior[] g = Guns(root), s = Guns(root);
        gunmanager guns = Add<gunmanager>(root);
        guns.M4 = g[0]; guns.M5 = g[1]; guns.Ak47 = g[2]; guns.sniper = g[3]; guns.grenade = g[4]; guns.grnadeText = Label(root);
        SelectGun select = Add<SelectGun>(root);
        select.M4 = s[0]; select.M5 = s[1]; select.Ak47 = s[2]; select.sniper = s[3];
        Transform[] p = { Point(root, 0, 10, "point1"), Point(root, 10, 10, "point2"), Point(root, 10, 0, "point3") };
        halicontrol heli = Add<halicontrol>(root);
        heli.speed = 10; heli.target = Point(root, 0, -20);
        ZombieSpawner spawner = Add<ZombieSpawner>(root);
        spawner.Zombie = Obj("Zombie", Panel(root), "Zombie").transform; spawner.SpawnPoints = new[] { Point(root, 0, 5) };
        root.SetActive(true); Frame(); Assert.Equal("010", Shown(manager.levels));
        Assert.True(sound.bgMusic.isPlaying);
        Assert.Equal("0010000100", Bits(g, w => w.haveWeapon) + Bits(s, w => w.haveWeapon));
        // Nothing spawns before about 2 s; one zombie appears exactly at the spawn point by 2.1 s
        // and a second by 10.1 s.
        Run(1.9f); Assert.Empty(GameObject.FindGameObjectsWithTag("Zombie"));
        Run(0.2f); Assert.Equal(new Vector3(0, 0, 5), Assert.Single(GameObject.FindGameObjectsWithTag("Zombie")).transform.position);
        Run(8); Assert.Equal(2, GameObject.FindGameObjectsWithTag("Zombie").Length);
        // The helicopter visits point1, point2, point3 and returns to point1; the longer wait
        // after point3 covers the diagonal leg back, about 14.1 units against 10 for the sides.
        foreach (int i in new[] { 0, 1, 2, 0 })
        {
            Assert.Equal(p[i].position, heli.transform.position);
            Run(i == 2 ? 16 : 12);
        }
    }

    [Fact]
    public void AttackersChaseAndKillTheHostage()
    {
        System.Func<GameObject, GameObject>[] attackers = { r => Biter(r, -3, 60).gameObject, Male, Dog };
        foreach (System.Func<GameObject, GameObject> attacker in attackers)
        {
            // Each attacker gets a reset host and a fresh scene so damage and ad counts don't
            // carry over.
            EngineHost.Reset(); GameObject root = Root();
            PlayerHealth girl = Hostage(root);
            attacker(root);
            Transform player = Point(root, 20, -20, "Player", "Player");
            EnemyAI gunman = Chaser<EnemyAI>(root, -20);
            root.SetActive(true);
            // One 60-point hit by 2.5 s leaves 40 of 100, and the bar fill matches 40/100 = 0.4.
            Run(2.5f); Assert.Equal(40, girl.currenthealth);
            Assert.Equal(0.4f, girl.healthImg.fillAmount, 4);
            // A second hit by 10.5 s kills her: gameover shown, playerpanel hidden, time frozen,
            // and exactly one interstitial shown.
            Run(8); Assert.Equal("10 0", Shown(girl.gameover, girl.playerpanel) + " " + Time.timeScale);
            Assert.Equal(1, Object.FindObjectOfType<AdmobInterstitial>().shownCount);
            // The gunman starts 20 units from the player along x and must end 4 to 5 units away,
            // stopping short of it.
            Assert.InRange(Vector3.Distance(gunman.transform.position, player.position), 4f, 5f);
        }
    }

    [Fact]
    public void EnemiesDieIntoBodiesThatGoAndPayKillsAndCash()
    {
        GameObject root = Root();
        Cash cash = CashHud(root);
        PlayerHealth girl = Hostage(root);
        headhit head = Add<headhit>(root); Source(head.gameObject);
        enemyhealth enemy = Enemy(root, Clip()), silent = Enemy(root, null);
        MaleEnemyhealth male = Add<MaleEnemyhealth>(root);
        male.maximum_AH = 50; male.dieSound = Clip(); male.deadReplacement = Obj("MaleBody", Panel(root)).transform;
        ZombieHealth zombie = Add<ZombieHealth>(root);
        ZombieDeadBody corpse = Add<ZombieDeadBody>(Panel(root), "ZombieBody"); corpse.DeadBodyTime = 1;
        zombie.health = 50; zombie.destroyzombie = zombie.gameObject; zombie.DeathAnim = new[] { corpse.gameObject };
        Doghealth dog = Add<Doghealth>(root);
        dog.maximum_AH = 50; dog.objectWithAnims = Add<Animation>(dog.gameObject).transform; dog.deadbody = dog.gameObject;
        root.SetActive(true); Frame();
        enemy.changeAH(50);
        // A 50 hit on 50 maximum health leaves the enemy alive with no kill counted; the later
        // 1-point hit is what kills it.
        Frame(); Assert.True(enemy && cash.Zombiekill.text == "0");
        enemy.changeAH(1); silent.changeAH(100); male.changeAH(60); zombie.Damage(60); dog.changeAH(60); head.headshot(10);
        // These calls add up to five kills and 25 cash; the silent enemy dies too despite having
        // no death sound.
        Frame(); Assert.Equal("25 5", cash.cashCount.text + " " + cash.Zombiekill.text);
        string[] bodies = { "EnemyBody(Clone)", "MaleBody(Clone)", "ZombieBody(Clone)" };
        // Each death spawns its body clone; the dog is still present, since it lingers after
        // death.
        Assert.Equal("111", Bits(bodies, b => GameObject.Find(b)));
        Assert.True(!enemy && !male && !zombie && dog && !silent);
        Assert.Equal(90, girl.currenthealth); Assert.Equal(0.97f, girl.healthImg.fillAmount, 4);
        // All three bodies are gone 1.1 s later, and the dog object is removed within 2 s more.
        Run(1.1f); Assert.Equal("000", Bits(bodies, b => GameObject.Find(b)));
        Run(2); Assert.False(dog);
    }

    [Fact]
    public void GameOverAndLevelCompleteButtons()
    {
        // 3dMenu is registered so both Menu buttons have a scene to load.
        EngineHost.AddScene("3dMenu", null);
        Open("GamePlay", LevelMenus);
        string[] clicks = { "pause", "resume", "setings", "resumeSettings" }, shown = { "100", "001", "010", "001" };
        for (int i = 0; i < 4; i++)
        {
            over.onclick(clicks[i]);
            Assert.Equal(shown[i], Shown(over.pausepanel, over.settigspanel, over.playerpanel));
            // timeScale alternates 0, 1, 0, 1 with i, and the background music plays without pause
            // music only in the resumed states.
            Assert.Equal(i % 2, Time.timeScale);
            Assert.Equal(i % 2 == 1, soundMain.sound.bgMusic.isPlaying && !soundMain.sound.pauseMusic.isPlaying);
        }
        Assert.Equal(1, Object.FindObjectOfType<AdmobInterstitial>().shownCount);
        over.onclick("pause"); over.onclick("playagain"); Frame(); Frame();
        Assert.Equal(1, Time.timeScale);
        done.onclick("playagain"); Frame();
        // Three builds: the first load plus the gameover and Levelcomplete "playagain" reloads.
        Assert.Equal(3, builds);
        done.onclick("Menu"); Load("3dMenu");
        // GamePlay is reloaded before the gameover Menu click so over refers to a live scene.
        Application.LoadLevel("GamePlay"); Load("GamePlay");
        over.onclick("Menu"); Load("3dMenu");
    }

    [Fact]
    public void MenuPanelsSceneLoadsAndGunPreviews()
    {
        MenuHandler m = Menu(Root(), out GameObject[] panels);
        m.Play(); m.TTM_EnvironmentSelect();
        Assert.Equal("00010000000", Shown(panels));
        m.TTM_EnvironmentSelBack(); m.SM_EnvironmentSelect();
        Assert.Equal("00001000000", Shown(panels));
        m.SM_EnvironmentSelBack(); m.ModeSelBack();
        Assert.Equal("11000000000", Shown(panels));
        m.Shop_Pnl(); m.PrimaryyWeaponpnl();
        Assert.Equal("00000011000", Shown(panels));
        // Three Next presses from the first of three previews, then one Previous, must leave the
        // middle shown, so Next stops at the last preview.
        for (int i = 0; i < 3; i++) m.P_NextGun();
        m.P_PreviousGun();
        Assert.Equal("010", Shown(m.PriGUNS));
        m.P_GunSelBack();
        // Backing out of gun selection resets the preview to the first gun.
        Assert.Equal("01000100000 100", Shown(panels) + " " + Shown(m.PriGUNS));
        m.SecondaryWeaponpnl();
        m.S_PreviousGun(); m.S_NextGun(); m.S_NextGun();
        Assert.Equal("00000000110 01", Shown(panels) + " " + Shown(m.SecGUNS));
        m.S_GunSelBack(); m.Shop_PnlBack();
        Assert.Equal("11000000000 10", Shown(panels) + " " + Shown(m.SecGUNS));
        m.TTM_Environment01();
        // Choosing an environment first shows the Loading panel; the scene change is checked on
        // the next frame.
        Assert.Equal("11000000001", Shown(panels));
        Load("TimeTrialMode1");
        Menu(Root(), out panels).SM_Environment02();
        Load("SurvivalMode2");
    }

    [Fact]
    public void TimeTrialCountdownToSuccess_FailureWaitsWhilePaused()
    {
        // The countdown start is set before the scene builds so the Timer begins from 65.
        Timer.TimeCount = 65;
        Open("TimeTrialMode1", TrialScene);
        Assert.True(ttm.Objective.activeSelf);
        Run(3.1f);
        Text clock = ttm.DisplayTime.GetComponent<Timer>().TimeText;
        Assert.Equal("011 :4", Shown(ttm.Objective, ttm.DisplayTime) + clock.text);
        ttm.DamageHanlder.GetComponent<vp_FPPlayerDamageHandler>().CurrentHealth = 0;
        // Zero health while paused must not raise Failure; the clock also stays frozen across the
        // 5 paused seconds.
        ttm.Paused();
        Run(5); Assert.Equal("1 :4 10", clock.text + " " + Shown(ttm.Pause, ttm.Failure));
        ttm.Resume();
        Run(2.9f); Assert.Equal("00", Shown(ttm.Pause, ttm.Failure));
        // Failure appears between 2.9 and 3.1 s after resuming and freezes time.
        Run(0.2f); Assert.True(ttm.Failure.activeSelf && Time.timeScale == 0);
        int waits = Coroutines(); Run(1); Assert.Equal(waits, Coroutines());
        ttm.RestartGame(); Frame();
        Assert.Equal(2, builds);
        // After the restart, Success is still hidden at 63 s and shown with time frozen by 69 s.
        Run(63); Assert.False(ttm.Success.activeSelf);
        Run(6); Assert.True(ttm.Success.activeSelf && Time.timeScale == 0);
        ttm.MainMenu(); Load("MainMenu");
    }

    [Fact]
    public void SurvivalObjectiveAndPause_ResultWaitsWhilePaused()
    {
        Open("SurvivalMode1", SurvivalScene);
        Assert.True(sm.Objective.activeSelf);
        Run(3.1f);
        sm.DamageHanlder.GetComponent<vp_FPPlayerDamageHandler>().CurrentHealth = 0;
        sm.Paused();
        // While paused, the objective is hidden, only Pause is shown, and time is stopped.
        Run(5); Assert.Equal("010 0", Shown(sm.Objective, sm.Pause, sm.Success) + " " + Time.timeScale);
        sm.Resume();
        Run(2.9f); Assert.Equal("00", Shown(sm.Pause, sm.Success));
        // Zero health in survival ends with Success, again 2.9 to 3.1 s after resuming.
        Run(0.2f); Assert.True(sm.Success.activeSelf && Time.timeScale == 0);
        int waits = Coroutines(); Run(1); Assert.Equal(waits, Coroutines());
        sm.RestartGame(); Frame();
        Assert.Equal(2, builds);
        sm.MainMenu(); Load("MainMenu");
    }

    [Fact]
    public void WeaponShopChargesACoveredPriceOnce_AlertWaitsWhilePaused()
    {
        PlayerPrefs.SetInt("isWeapon2Purchased", 1);
        WeaponCaches shop = Shop(299);
        // Index 0 is free, index 2 reads Purchased from the preset flag, and the rest show their
        // prices.
        Assert.Equal("Free 100 Purchased 300", string.Join(" ", System.Array.ConvertAll(shop.WeaponText, t => t.text)));
        Buy(shop, 3);
        Assert.Equal("Not Enough Cash! 299 300", shop.buyAlert.text + " " + PlayerPrefs.GetInt("TotalCoins") + " " + shop.WeaponText[3].text);
        // The alert persists through 2 frozen seconds and clears within 1.1 s of resuming, so its
        // delay runs on scaled time.
        Time.timeScale = 0; Run(2);
        Assert.Equal("Not Enough Cash!", shop.buyAlert.text);
        Time.timeScale = 1; Run(1.1f);
        Assert.Equal("", shop.buyAlert.text);
        Button button = GameObject.Find("Buy3").GetComponent<Button>(); Assert.True(button.enabled);
        PlayerPrefs.SetInt("TotalCoins", 300); Buy(shop, 3);
        // Exactly 300 is enough: coins drop to 0, Gun is saved as 3 and the button is disabled.
        Assert.Equal("Purchased Buy Successfully! 0 3", shop.WeaponText[3].text + " " + shop.buyAlert.text + " " + PlayerPrefs.GetInt("TotalCoins") + " " + PlayerPrefs.GetInt("Gun"));
        Assert.False(button.enabled);
        Application.LoadLevel("MainMenu"); Load("MainMenu");
        // After a reload the purchase persists, so buying again charges nothing and shows no
        // alert.
        shop = Shop(300); Buy(shop, 3);
        Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("Purchased", shop.WeaponText[3].text + shop.buyAlert.text);
    }

    [Fact]
    public void ZombieBitesOnContactEveryTwoSeconds_DeathPanelAndFreezeWaitWhilePaused()
    {
        GameObject root = Root();
        PlayerHealth girl = Hostage(root, 20);
        Biter(root, -1.5f, 10);
        gameover menu = Add<gameover>(root);
        menu.pausepanel = Panel(root); menu.settigspanel = Panel(root); menu.playerpanel = girl.playerpanel;
        root.SetActive(true);
        // First bite lands between 0.4 and 0.7 s; the next waits until between 2.5 and 2.8 s, a
        // two-second interval.
        Run(0.4f); Assert.Equal(20, girl.currenthealth);
        Run(0.3f); Assert.Equal(10, girl.currenthealth);
        Run(1.8f); Assert.Equal(10, girl.currenthealth);
        Run(0.3f); Assert.Equal(0, girl.currenthealth);
        // Three paused seconds at zero health must not show the death panel.
        menu.onclick("pause"); Run(3);
        Assert.False(girl.gameover.activeSelf);
        menu.onclick("resume");
        // The panels swap between 0.6 and 0.9 s after resuming; time then freezes between 2.5 and
        // 2.9 s.
        Run(0.6f); Assert.Equal("01", Shown(girl.gameover, girl.playerpanel));
        Run(0.3f); Assert.Equal("10", Shown(girl.gameover, girl.playerpanel));
        Run(1.6f); Assert.Equal(1f, Time.timeScale);
        Run(0.4f); Assert.Equal(0f, Time.timeScale);
        int waits = Coroutines(); Run(1); Assert.Equal(waits, Coroutines());
    }

    [Fact]
    public void MaleZombieStepsAudiblyAndKillsInMecanimMode()
    {
        GameObject root = Root();
        PlayerHealth girl = Hostage(root);
        GameObject male = Male(root);
        male.AddComponent<Animator>();
        MaleZombiemove move = male.GetComponent<MaleZombiemove>();
        move.footSteps = new[] { Clip() };
        // Mecanim mode is set on both the mover and the attacker, each of which has the Animator
        // added above.
        move.useMecanim = male.GetComponent<MalezombieAttack>().useMecanim = true;
        root.SetActive(true);
        Frame(); Assert.True(male.GetComponent<AudioSource>().isPlaying);
        Run(6); Assert.Equal("10", Shown(girl.gameover, girl.playerpanel));
    }

    [Fact]
    public void BonusGrenadeOnlyOnTheThirdCall_EndgameAddsRoundCashToSavedCoins()
    {
        PlayerPrefs.SetInt("TotalCoins", 100); GameObject root = Root();
        Cash cash = CashHud(root);
        Obj("Camera", root, "MainCamera").AddComponent<Camera>();
        gunmanager guns = Add<gunmanager>(root); Source(guns.gameObject);
        guns.grenade = cash.grenadeAmmo; guns.grnadeText = Label(root); guns.bonus = Obj("Bonus", Panel(root), "Bonus");
        GameObject panel = Panel(root); Endgamepanel end = Add<Endgamepanel>(panel);
        end.textcash = Label(panel); end.texttotalkill = Label(panel);
        root.SetActive(true); Frame();
        for (int call = 1; call <= 4; call++)
        {
            // The first two calls produce nothing; the third gives one grenade and one Bonus
            // object, and the fourth adds no more.
            guns.InstantiateBonus(); Frame();
            int n = call >= 3 ? 1 : 0;
            Assert.Equal(n + " " + n + " " + n, guns.grnadeText.text + " " + cash.grenade.text + " " + GameObject.FindGameObjectsWithTag("Bonus").Length);
        }
        panel.SetActive(true);
        // Activating the end panel adds the round's 20 cash to the saved 100 coins.
        Frame(); Assert.Equal(120, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("20 0", end.textcash.text + " " + end.texttotalkill.text);
    }
}
