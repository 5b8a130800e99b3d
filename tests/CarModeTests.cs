/*
 * Drives the CarPlay scene through the stub engine and checks the game scripts' rules: the start
 * delay, steering, spawning, smart and normal zombies, guns, nitro, the HUD counters, pause and
 * menus, level completion, game over and sounds, plus a set of camera and effect scripts built by
 * hand. Each test loads the scene through StartCarPlay; Play and Parked add the button mode, the
 * start delay and a standing car. Spawn places zombies as the game does and keeps the side counts
 * in step. The asserts fit frames of 1/30 s: FramePerSecond reads 30, and Run(13 / 30f) moves the
 * curve scripts by whole frames.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityStandardAssets.ImageEffects;
using Xunit;
using static GameController.ZombieCreateStates;

// The CarPlay scene as the start builds it; PlayerPrefs set before the load are the menus' choices.
public class CarModeTests : EngineTest
{
    static Ace_IngameUiControl StartCarPlay()
    {
        // EngineHost.scenes outlives a single load, so the scene is registered only on the first
        // call and later calls just reload it.
        if (EngineHost.scenes.Count == 0) CarPlayScene.Register();
        Application.LoadLevel("CarPlay");
        // Two frames let the newly loaded objects start before the HUD's Static is read; with
        // Infocount 5 or more, play is already running after them.
        EngineHost.Frame();
        EngineHost.Frame();
        return Ace_IngameUiControl.Static;
    }

    /// <summary>Button steering, run past the 2.5 s start.</summary>
    static Ace_IngameUiControl Play()
    {
        PlayerPrefs.SetInt("control", 2);
        Ace_IngameUiControl hud = StartCarPlay();
        Run(2.5f);
        return hud;
    }

    /// <summary>Started with the car standing, so nothing spawns on its own.</summary>
    static Ace_IngameUiControl Parked()
    {
        Ace_IngameUiControl hud = Play();
        // Speed is set after the start, so the car stands from here on; the HUD distance still
        // counts one per game second, as HudCountsMetresPerGameSecondAndShowsTheBest shows.
        playerCarControl.Static.speed = 0;
        return hud;
    }

    static Transform Car { get { return playerCarControl.Static.transform; } }

    /// <summary>A copy placed as GameController.ZombieCreating places one, dz ahead of the car.</summary>
    static GameObject Spawn(GameObject prefab, GameController.ZombieCreateStates side, float x, float dz)
    {
        GameController game = GameController.Static;
        // presentstate tells the new zombie which side it came from; it is read when the copy is
        // made, so it is set first.
        game.presentstate = side;
        // The side count goes up before the copy exists, because a zombie placed while its side
        // counts none takes no slot and gives none back
        // (ZombieSlotsAreHeldUntilTheZombieIsDestroyed).
        if (side == left) game.numberofzombiesleft++;
        if (side == right) game.numberofzombiesright++;
        GameObject zombie = Object.Instantiate(prefab, new Vector3(x, -0.406f, Car.position.z + dz), Quaternion.identity);
        // One frame runs the copy's first update, so it has taken its slot, or already died on the
        // car trigger, before the caller looks.
        EngineHost.Frame();
        return zombie;
    }

    /// <summary>The Animator flag of SmartZombieController, or the clip of damageSmartZombieController.</summary>
    static bool Anim(GameObject zombie, string flag, string clip)
    {
        Animator a = zombie.GetComponent<Animator>();
        // The two smart zombie prefabs differ: one has an Animator with bool flags, the other only
        // a legacy Animation with named clips, so the helper asks whichever the copy carries.
        return a != null ? a.GetBool(flag) : zombie.GetComponent<Animation>().IsPlaying(clip);
    }

    /// <summary>Riding zombies drain the car's health; this is their call until it is used up.</summary>
    static void Die(Ace_IngameUiControl hud)
    {
        while (playerCarControl.Static.health > 0) hud.DecreasePlayerHealth();
        // DecreasePlayerHealth lowers health by a small step (100 calls take 5% of the bar); the
        // loop stops at the first call that reaches 0, and the frame lets the game over run.
        EngineHost.Frame();
    }

    /// <summary>
    /// Counts AdMob interstitials shown by the object named admob; the Unity ad has its own count
    /// on Advertisement.
    /// </summary>
    static int AdsShown { get { return GameObject.Find("admob").GetComponent<AdmobInterstitial>().shownCount; } }

    /// <summary>
    /// Rotated vectors pick up float error, so this compares within 1e-3 of length and puts the
    /// actual vector in the failure message.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, actual + ""); }

    /// <summary>
    /// Keys at times 0 and 1; the stub curve runs straight between them, so Line(0, 90) read at 0.5
    /// gives 45.
    /// </summary>
    static AnimationCurve Line(float from, float to) { return new AnimationCurve(new Keyframe(0, from), new Keyframe(1, to)); }

    [Fact]
    public void PlayStartsAfterTwoAndAHalfScaledSeconds()
    {
        Ace_IngameUiControl hud = StartCarPlay();
        TutorialButtonSequencer steps = GameObject.Find("Tutorial").GetComponent<TutorialButtonSequencer>();
        Assert.False(hud.HudMenu.activeSelf);
        // At 2.3 s, short of the 2.5 s delay, neither the game nor the tutorial's next button has
        // started; 0.3 s more passes it.
        Run(2.3f);
        Assert.False(GameController.Static.isGameStarted);
        Assert.False(steps.NextShownButton.activeSelf);
        Run(0.3f);
        Assert.True(GameController.Static.isGameStarted);
        Assert.True(hud.HudMenu.activeSelf);
        // Find sees active objects only, so the tutorial is gone or hidden, while its sequencer
        // stays reachable through the reference taken before.
        Assert.False(GameObject.Find("Tutorial"));
        Assert.True(steps.NextShownButton.activeSelf);
        Assert.False(steps.PresentButton.activeSelf);
        // Infocount counts starts: the first stores 1, and with 5 stored the next load makes 6 and
        // starts with no delay.
        Assert.Equal(1, PlayerPrefs.GetInt("Infocount"));

        // From the sixth start on, play starts at once; pressing the tutorial button swaps it early.
        PlayerPrefs.SetInt("Infocount", 5);
        hud = StartCarPlay();
        Assert.True(GameController.Static.isGameStarted);
        Assert.True(hud.HudMenu.activeSelf);
        Assert.Equal(6, PlayerPrefs.GetInt("Infocount"));
        // The tutorial can no longer be found by name, so its sequencer is reached through
        // GamePlayStarter's tutorial_info.
        steps = Object.FindObjectOfType<GamePlayStarter>().tutorial_info.GetComponent<TutorialButtonSequencer>();
        steps.Buttonenabled();
        Assert.True(steps.NextShownButton.activeSelf);
        Assert.False(steps.PresentButton.activeSelf);
    }

    [Fact]
    public void CarDrivesForwardAndSteersByKeysButtonsAndTilt()
    {
        PlayerPrefs.SetInt("control", 2);
        StartCarPlay();
        // At 2.4 s the start has not come, so the car is still at z 0.
        Run(2.4f);
        Assert.Equal(0f, Car.position.z);
        Run(0.2f);
        // z is sampled after the start, so the next second measures cruising alone: 10 m.
        float z = Car.position.z;
        Run(1f);
        Assert.Equal(10f, Car.position.z - z, 2);
        Assert.True(GameObject.Find("ButtonControls"));
        Assert.False(GameObject.Find("TiltControls"));
        EngineHost.Press(KeyCode.RightArrow);
        Run(1f);
        // x is 2.5 after one second of RightArrow and -2.5 after 1.5 s of the left button, whereas
        // a fixed rate of 2.5 per second would give -1.25; 2.5 is the furthest the car goes to
        // either side.
        Assert.Equal(2.5f, Car.position.x);
        EngineHost.Release(KeyCode.RightArrow);
        EngineHost.Frame();
        OnpointerDown leftButton = GameObject.Find("Button_left").GetComponent<OnpointerDown>();
        // The on-screen button's handlers are called directly, with no event data.
        leftButton.OnPointerDown(null);
        Run(1.5f);
        Assert.Equal(-2.5f, Car.position.x);
        leftButton.OnPointerUp(null);
        Run(1f);
        float x = Car.position.x;
        Run(0.5f);
        // After a second to settle, x holds for another half second: with no input the car does
        // not drift sideways.
        Assert.Equal(x, Car.position.x, 2);

        // Entering the gate at the start of one road piece moves the other 200 ahead.
        Transform road2 = GameObject.Find("Road2").transform;
        z = road2.position.z;
        // Setting the car on Road1 puts it in that piece's gate, and one frame runs the trigger.
        Car.position = GameObject.Find("Road1").transform.position;
        EngineHost.Frame();
        Assert.Equal(z + 200, road2.position.z);

        // Tilt mode: the tilt steers, the keys do not.
        PlayerPrefs.SetInt("control", 1);
        StartCarPlay();
        Run(2.5f);
        Assert.True(GameObject.Find("TiltControls"));
        Assert.False(GameObject.Find("ButtonControls"));
        EngineHost.SetTilt(new Vector3(-0.5f, 0, 0));
        EngineHost.Press(KeyCode.RightArrow);
        Run(0.5f);
        // A tilt of -0.5 for 0.5 s moves x to -1.25, leftward although RightArrow is held, so in
        // tilt mode the keys do nothing.
        Assert.Equal(-1.25f, Car.position.x, 3);
    }

    [Fact]
    public void TrafficAndZombiesSpawnAheadOnlyWhileTheGameRuns()
    {
        PlayerPrefs.SetInt("control", 2);
        StartCarPlay();
        GameController game = GameController.Static;
        // The car stands at 31 before the start, so the first frame of play already sees 31
        // travelled.
        Car.position = new Vector3(0, 0, 31);
        Run(2.4f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Damagecars"));
        Assert.False(GameObject.Find("NormalZombie(Clone)"));
        EngineHost.Press(KeyCode.RightArrow);
        Run(0.2f);
        // Started: 31 travelled gives a traffic car 40 ahead, then the middle zombie of this second.
        GameObject traffic = GameObject.FindGameObjectWithTag("Damagecars");
        GameObject middle = GameObject.Find("NormalZombie(Clone)");
        Assert.Equal(71f, traffic.transform.position.z);
        Assert.True(middle);
        // The middle zombie counts on neither side.
        Assert.Equal(0, game.numberofzombiesleft + game.numberofzombiesright);
        Run(1.1f);
        Assert.Equal(1, game.numberofzombiesleft);
        Assert.Equal(0, game.numberofzombiesright);
        Run(1f);
        // Left first, the right one a second later: the sides fill in turn.
        Assert.Equal(1, game.numberofzombiesright);
        int most = 0;
        // Gone 15 s after they came; at most two zombies a side (the left side fills up at 19 s).
        for (int i = 0; i < 450; i++)
        {
            EngineHost.Frame();
            most = System.Math.Max(most, game.numberofzombiesleft);
            if (i == 380) Assert.True(traffic && middle);
            if (i == 390) Assert.False(traffic || middle);
        }
        // The left side reached 2 and never 3 over the whole stretch.
        Assert.Equal(2, most);
    }

    [Fact]
    public void SmartZombiesRunJumpRideAndAreKilled()
    {
        PlayerPrefs.SetInt("gunindex", 1);
        Ace_IngameUiControl hud = Parked();
        GameController game = GameController.Static;
        // Both smart zombie prefabs go through the same stages; i = 0 is shot, i = 1 is struck by
        // traffic.
        for (int i = 0; i < 2; i++)
        {
            // 25 ahead it walks; moved 10 nearer (15 ahead) it runs; 15 nearer again (level with
            // the car) it jumps onto a slot under the car's parent and attacks.
            GameObject z = Spawn(game.Zombies[i], left, -3.5f, 25);
            Assert.True(Anim(z, "Walk", "shamble"));
            z.transform.position += new Vector3(0, 0, -10);
            Run(0.1f);
            Assert.True(Anim(z, "Run", "walk"));
            z.transform.position += new Vector3(0, 0, -15);
            Run(0.3f);
            Assert.Equal(playerCarControl.Static.parent.transform, z.transform.parent);
            Assert.True(Anim(z, "Attack", "attack2"));
            // Riding and attacking has already cost the car health.
            Assert.True(hud.playerhealthimage.fillAmount < 1);
            // Gun 1 takes half the zombie's bar a bullet; a passing traffic car takes half too.
            for (int hit = 0; hit < 2; hit++)
            {
                GameObject traffic = null;
                if (i == 0) { hud.OnButtonClick("Topleft"); hud.OnButtonClick("BottomLeft"); }
                else traffic = Object.Instantiate(game.car[0], z.transform.position + new Vector3(-1.2f, 0, 0), Quaternion.identity);
                Run(0.1f);
                Object.Destroy(traffic);
                Run(0.1f);
                // After the first hit the bar named health shows half.
                if (hit == 0) Assert.Equal(0.5f, GameObject.Find("health").GetComponent<UnityEngine.UI.Image>().fillAmount);
            }
            Assert.True(Anim(z, "death", "fallback"));
            // Two hits empty the bar: the death plays and the kill counter shows i + 1.
            Assert.Equal("" + (i + 1), hud.ZombiekillsText.text);
            // Hits while it dies count nothing more.
            hud.OnButtonClick("Topleft");
            GameObject late = Object.Instantiate(game.car[0], z.transform.position + new Vector3(-1.2f, 0, 0), Quaternion.identity);
            Run(0.1f);
            Object.Destroy(late);
            Assert.Equal("" + (i + 1), hud.ZombiekillsText.text);
            // 2.6 s after the last hit the dying zombie is destroyed.
            Run(2.6f);
            Assert.False(z);
        }
        // Two kills give 20 cash, 10 each.
        Assert.Equal("20", hud.cashCountText.text);

        // Reaching a slot during a boost kills instead, on either side.
        hud.OnButtonClick("N20");
        // Placed level with the car (dz 0), the three reach their slots at once, inside the boost.
        GameObject boosted = Spawn(game.Zombies[0], left, -3.5f, 0);
        Spawn(game.Zombies[0], right, 3.5f, 0);
        Spawn(game.Zombies[1], right, 3.5f, 0);
        Run(0.3f);
        Assert.True(Anim(boosted, "death", ""));
        Assert.Equal("5", hud.ZombiekillsText.text);
        // Three more kills, 5 in all, and 45 more cash, 65 in all.
        Assert.Equal("65", hud.cashCountText.text);
    }

    [Fact]
    public void NormalZombiesWalkAndDieOnTheCarTrigger()
    {
        Ace_IngameUiControl hud = Parked();
        GameObject normal = GameController.Static.NormalZombie[0];
        // The middle zombie walks toward the standing car: in one second its gap shrinks from 10
        // to between 9.4 and 9.6.
        GameObject walker = Spawn(normal, middle, 0, 10);
        Run(1f);
        Assert.True(walker.GetComponent<Animator>().GetBool("Walk"));
        Assert.InRange(walker.transform.position.z - Car.position.z, 9.4f, 9.6f);

        // A tap plays the death only.
        EngineHost.SetMouse(new Vector3(640, 300));
        EngineHost.Press(KeyCode.Mouse0);
        EngineHost.Frame();
        EngineHost.Release(KeyCode.Mouse0);
        Run(0.5f);
        // Half a second after the tap the death flag is set, yet the zombie still exists and no
        // kill is counted.
        Assert.True(walker.GetComponent<Animator>().GetBool("death"));
        Assert.True(walker);
        Assert.Equal("0", hud.ZombiekillsText.text);

        // 2.5 ahead is inside the car trigger, so the zombie is gone within the spawn frame: one
        // kill, 5 cash, a DeadZombie at the trigger's position and the hit sound on source 2.
        GameObject struck = Spawn(normal, middle, 0, 2.5f);
        Assert.False(struck);
        Assert.Equal("1", hud.ZombiekillsText.text);
        Assert.Equal("5", hud.cashCountText.text);
        Assert.Equal(GameObject.Find("carTrigger").transform.position, GameObject.Find("DeadZombie(Clone)").transform.position);
        Assert.True(SoundController.Static.audioSources[2].isPlaying);
        Run(1.2f);
        // The DeadZombie is gone within 1.2 s.
        Assert.False(GameObject.Find("DeadZombie(Clone)"));
    }

    [Fact]
    public void FourGunsFireFromTheirPointsWithAFlash()
    {
        Ace_IngameUiControl hud = Parked();
        playerCarControl car = playerCarControl.Static;
        carMuzzleFlash flash = carMuzzleFlash.Static;
        string[] buttons = { "Topleft", "BottomLeft", "TopRight", "BottomRight " };
        Transform[] guns = { car.gunPosition1, car.gunPosition2, car.gunPosition3, car.gunPosition4 };
        GameObject[] flashes = { flash.frontLeftFlash, flash.backLeftFlash, flash.frontRightFlash, flash.backRightFlash };
        for (int k = 0; k < 4; k++)
        {
            hud.OnButtonClick(buttons[k]);
            // Engine.objects grows in creation order and earlier bullets are still in flight, so
            // index k is the bullet just fired.
            Transform bullet = GameObject.FindGameObjectsWithTag("Bullets")[k].transform;
            Assert.Equal(guns[k].position, bullet.position);
            // Only the firing gun's flash shows.
            for (int f = 0; f < 4; f++) Assert.Equal(f == k, flashes[f].activeSelf);
            Run(0.2f);
            // Bullets move outward from their side, 10 in 0.2 s (50 a second): the left guns (k <
            // 2) toward -x, the right guns toward +x.
            Assert.Equal(guns[k].position.x + (k < 2 ? -10 : 10), bullet.position.x, 3);
            Assert.False(flashes[k].activeSelf);
        }
        Run(2f);
        // Two seconds later every bullet is gone.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Bullets"));

        // Gun 3 takes a smart zombie's whole bar; in a moving car (spawning held off) the front guns
        // hit a zombie riding a front slot.
        PlayerPrefs.SetInt("gunindex", 3);
        GameController game = GameController.Static;
        // With both at float.MaxValue no travelled distance reaches them, so the moving car spawns
        // nothing of its own.
        game.LastPosition = game.finalposition = float.MaxValue;
        car.speed = 10;
        // Removing the slots with local z below 0 leaves only front slots, so each zombie rides
        // where a front gun reaches it.
        ZombiestargetLeft.Avalabletargets.RemoveAll(slot => slot.transform.localPosition.z < 0);
        ZombiestargetRight.Avalabletargets.RemoveAll(slot => slot.transform.localPosition.z < 0);
        for (int i = 0; i < 2; i++)
        {
            // 15 ahead at car speed 10, each zombie reaches the car within the 1.5 s run.
            GameObject z = Spawn(game.Zombies[i], i == 0 ? left : right, i == 0 ? -3.5f : 3.5f, 15);
            Run(1.5f);
            Assert.Equal(car.parent.transform, z.transform.parent);
            // buttons[0] (Topleft) for the left zombie, buttons[2] (TopRight) for the right: each
            // side's front gun.
            hud.OnButtonClick(buttons[2 * i]);
            Run(0.2f);
            Assert.Equal("" + (i + 1), hud.ZombiekillsText.text);
        }
    }

    [Fact]
    public void NitroBoostsForFiveSecondsWhileChargesLast()
    {
        Ace_IngameUiControl hud = Play();
        EngineHost.Press(KeyCode.RightArrow);
        Camera cam = Camera.main;
        // Vehicle 0 starts with two charges.
        Assert.Equal("2", hud.nitrousCount_ForButtonMode.text);
        hud.OnButtonClick("N20");
        float z = Car.position.z;
        Run(1f);
        // Boosted: 15 m in a second instead of 10.
        Assert.Equal(15f, Car.position.z - z, 2);
        Assert.Equal("1", hud.nitrousCount_ForButtonMode.text);
        Assert.Equal(1f, SoundController.Static.Booster.volume);
        Assert.True(GameObject.Find("NitroLeft") && GameObject.Find("NitroRight"));
        Assert.True(playerCarControl.Static.carAnimator.GetBool("nitro"));
        // The camera widens to 85–90 during the boost and is back at 60–65 afterwards.
        Assert.InRange(cam.fieldOfView, 85f, 90f);
        Run(3f);
        // A press during the boost neither starts nor schedules anything.
        hud.OnButtonClick("N20");
        Run(1.1f);
        z = Car.position.z;
        Run(1f);
        // Back to 10 m a second, with the booster volume at 0.
        Assert.Equal(10f, Car.position.z - z, 2);
        Assert.Equal(0f, SoundController.Static.Booster.volume);
        Assert.False(GameObject.Find("NitroLeft"));
        Assert.InRange(cam.fieldOfView, 60f, 65f);
        hud.OnButtonClick("N20");
        // The last charge: 4.9 s later its effects still show, so the boost lasts the full 5 s.
        Run(4.9f);
        Assert.True(GameObject.Find("NitroLeft"));
    }

    [Fact]
    public void HudCountsMetresPerGameSecondAndShowsTheBest()
    {
        PlayerPrefs.SetFloat("BestDistance", 7);
        Ace_IngameUiControl hud = Parked();
        Assert.Equal("7", hud.bestDistancecount.text);
        Run(3f);
        // Three game seconds standing read 3 m: the counter follows game time, not the car's z.
        Assert.Equal("3 m", hud.distanceCountText.text);
        hud.OnButtonClick("Pause");
        Run(2f);
        hud.OnButtonClick("Resume");
        EngineHost.Frame();
        // Two seconds of pause add nothing.
        Assert.Equal("3 m", hud.distanceCountText.text);
        for (int i = 0; i < 100; i++) hud.DecreasePlayerHealth();
        // 100 calls take the bar from 1 to 0.95, 0.0005 a call.
        Assert.Equal(0.95f, hud.playerhealthimage.fillAmount, 3);
    }

    [Fact]
    public void PauseResumeExitPlayAgainAndHome()
    {
        Ace_IngameUiControl hud = Play();
        soundMain music = soundMain.sound;
        hud.OnButtonClick("Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(hud.HudMenu.activeSelf);
        Assert.True(hud.ResumeMenuParent.activeSelf);
        Assert.True(music.pauseMusic.isPlaying);
        Assert.True(SoundController.Static.bgSound.mute);
        // Pausing shows one AdMob interstitial.
        Assert.Equal(1, AdsShown);
        float z = Car.position.z;
        Run(1f);
        // With timeScale 0 the car stays put for a whole second.
        Assert.Equal(z, Car.position.z);
        hud.OnButtonClick("Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(hud.HudMenu.activeSelf);
        Assert.False(hud.ResumeMenuParent.activeSelf);
        Assert.False(music.pauseMusic.isPlaying);
        Assert.True(music.bgMusic.isPlaying);
        Assert.False(SoundController.Static.bgSound.mute);

        EngineHost.Press(KeyCode.Escape);
        EngineHost.Frame();
        EngineHost.Release(KeyCode.Escape);
        // Escape opens the exit panel and stops time; no closes it and restarts time.
        Assert.True(hud.exitpanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Exit exit = hud.exitpanel.GetComponent<Exit>();
        exit.OnButtonClick("no");
        Assert.False(hud.exitpanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        exit.OnButtonClick("yes");
        // The stub Application records the quit request instead of quitting.
        Assert.True(Application.quitRequested);

        hud.OnButtonClick("PlayAgain");
        EngineHost.Frame();
        EngineHost.Frame();
        // PlayAgain reloads CarPlay: after two frames the old HUD is destroyed and Infocount reads
        // 2, so Static now refers to the new HUD.
        Assert.False(hud);
        Assert.Equal(2, PlayerPrefs.GetInt("Infocount"));
        hud = Ace_IngameUiControl.Static;
        hud.OnButtonClick("Home");
        hud.OnButtonClick("Home");
        EngineHost.Frame();
        // After the Home clicks and one frame, the menu scene is loaded.
        Assert.Equal("3dMenu", Application.loadedLevelName);
    }

    [Fact]
    public void LevelCompletesAtTwentyMetresPerLevelAndUnlocksTheNext()
    {
        // From a fresh install, the first level button of the menu: saved level 0 completes at 20 m.
        GameObject menu = Root();
        Sound(menu);
        Cityselection levels = Add<Cityselection>(menu);
        levels.coins = Obj("Coins", menu);
        levels.loading = Obj("Loading", menu);
        menu.SetActive(true);
        levels.levels(1);
        Ace_IngameUiControl hud = Play();
        EngineHost.Press(KeyCode.RightArrow);
        Run(19.4f);
        // The distance, one per game second, reaches level 0's 20 m between 19.4 and 19.6 s of
        // play.
        Assert.False(hud.completewindow.activeSelf);
        Run(0.2f);
        Assert.True(hud.completewindow.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Carunlocks"));
        Assert.Equal(1, PlayerPrefs.GetInt("Carlocks"));
        // Completion unlocks the next car and stores 20 as the best distance.
        Assert.Equal(20f, PlayerPrefs.GetFloat("BestDistance"));
        Run(0.7f);
        Assert.Equal(1, AdsShown);
        Assert.Equal(1f, Time.timeScale);
        Run(0.3f);
        // The ad comes within 0.7 s while time still runs; by 1 s after completion timeScale is 0.
        Assert.Equal(0f, Time.timeScale);
        // next(1) saves level 1 and loads CarPlay again, destroying this HUD.
        hud.completewindow.GetComponent<Carlevelincrement>().next(1);
        EngineHost.Frame();
        Assert.False(hud);
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal("CarPlay", Application.loadedLevelName);
    }

    [Fact]
    public void CrashOrEmptyHealthEndsTheRunWithTheEndMenuAndAnAd()
    {
        Ace_IngameUiControl hud = Play();
        // With no steering the car keeps its line until it crashes; 300 frames (10 s) bound the
        // wait for the HUD to hide.
        for (int i = 0; i < 300 && hud.HudMenu.activeSelf; i++) EngineHost.Frame();
        Assert.True(GameController.Static.isgameOver);
        Assert.Equal(GameObject.FindGameObjectWithTag("Damagecars").transform.position, GameObject.Find("Explosion(Clone)").transform.position);
        Assert.True(CameraShake.Static.shake > 0);
        // The shake moves the camera away from (0, 3, -6).
        Assert.NotEqual(new Vector3(0, 3, -6), Camera.main.transform.localPosition);
        Assert.True(soundMain.sound.pauseMusic.isPlaying);
        Run(0.4f);
        Assert.False(hud.GameEndMenuParent.activeSelf);
        Run(0.2f);
        // The end menu stays hidden 0.4 s after the crash and shows by 0.6 s.
        Assert.True(hud.GameEndMenuParent.activeSelf);
        Assert.Equal(1, AdsShown);

        // Health used up; a ready Unity ad is shown instead.
        Advertisement.ready = true;
        hud = Play();
        Die(hud);
        Assert.False(hud.HudMenu.activeSelf);
        Assert.Equal(0f, hud.playerhealthimage.fillAmount);
        Run(0.6f);
        Assert.True(hud.GameEndMenuParent.activeSelf);
        Assert.Equal(1, Advertisement.shownCount);
        Assert.Equal(0, AdsShown);
    }

    [Fact]
    public void CameraAndEffectScriptsFollowTheirRules()
    {
        GameObject root = Root();
        GameObject cam = Obj("Camera", root, "MainCamera");
        cam.AddComponent<Camera>();
        Antialiasing aa = cam.AddComponent<Antialiasing>();
        CameraFieldOfViewChange fov = cam.AddComponent<CameraFieldOfViewChange>();
        // From 60, one frame at SpeedtoChange 3 moves the view 3 × 1/30 = 0.1 of the 30 degrees
        // toward 90: 63.
        fov.SpeedtoChange = 3;
        CameraShake shake = cam.AddComponent<CameraShake>();
        Add<AntiAliasDisable>(root);
        Add<FramePerSecond>(root);
        curveLightIntensityChange glow = Add<Light>(root).gameObject.AddComponent<curveLightIntensityChange>();
        glow.curve = Line(0, 2);
        glow.speed = 0.5f;
        curveRotation turn = Add<curveRotation>(root);
        turn.curve = Line(0, 90);
        turn.speed = 1;
        curveScale grow = Add<curveScale>(root);
        grow.curve = Line(1, 2);
        grow.speed = 1;
        Add<haliblades>(root).rotationspeed = 90;
        GameObject tilted = Obj("Tilted", root);
        tilted.transform.rotation = Quaternion.Euler(0, 45, 0);
        Transform held = Add<RotationController>(tilted).transform;
        Bombscript bomb = Add<Bombscript>(root);
        bomb.time = 1;
        SkidTrail trail = Add<SkidTrail>(tilted);
        Renderer trailLook = trail.gameObject.AddComponent<Renderer>();
        // fadeDuration is a private field, so reflection sets it to 1 s.
        typeof(SkidTrail).GetField("fadeDuration", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(trail, 1f);
        Animator camAnim = Add<Animator>(root);
        StopCamerAnimation stop = Add<StopCamerAnimation>(root);
        stop.cameraAnimator = camAnim;

        // Ace_Event: Trigger relays to an Activate event; Replace, Enable, Animate, Deactivate act at once.
        GameObject shown = Obj("Shown", root), victim = Obj("Victim", root), boom = Obj("Boom", root), gone = Obj("Gone", root);
        shown.SetActive(false);
        victim.transform.position = new Vector3(5, 0, 0);
        Light off = Add<Light>(root);
        off.enabled = false;
        Animation clip = Add<Animation>(root);
        Ace_Event relay = Add<Ace_Event>(root);
        relay.target = shown;
        Ace_Event alone = Add<Ace_Event>(root);
        alone.action = Ace_Event.Mode.Trigger;
        // alone has no target; no assert reads it, so it runs alongside the others with nothing to
        // relay to.
        alone.repeatTrigger = alone.RunAtOnEnable = true;
        Object[] targets = { relay.gameObject, victim, off, clip, gone };
        Ace_Event.Mode[] modes = { Ace_Event.Mode.Trigger, Ace_Event.Mode.Replace, Ace_Event.Mode.Enable, Ace_Event.Mode.Animate, Ace_Event.Mode.Deactivate };
        for (int i = 0; i < 5; i++)
        {
            Ace_Event e = Add<Ace_Event>(root);
            e.action = modes[i];
            e.target = targets[i];
            e.source = boom;
            // RunAtOnEnable makes each event act when root is activated, in the order they were
            // added.
            e.RunAtOnEnable = true;
        }
        // Root is activated only after every component is added, so they all start together here.
        root.SetActive(true);
        Assert.True(shown.activeSelf);
        Assert.True(off.enabled);
        Assert.True(clip.IsPlaying(""));
        Assert.False(gone.activeSelf);
        Assert.False(camAnim.enabled);
        // Enabling StopCamerAnimation stops the camera animator and sets this fixed pose;
        // disabling it turns the animator back on.
        Assert.Equal(new Vector3(20f, 197.3f, -99f), camAnim.transform.position);
        EngineHost.Frame();
        // Replace destroys its target at the frame's end and leaves a copy of source where the
        // target stood.
        Assert.False(victim);
        Assert.Equal(new Vector3(5, 0, 0), GameObject.Find("Boom(Clone)").transform.position);
        // AntiAliasDisable turns the Antialiasing effect off within the first frame.
        Assert.False(aa.enabled);
        // The first drawn label, after its six-character prefix, reads 30 frames a second.
        Assert.Equal(30f, float.Parse(GUI.drawnLabels[0].Substring(6)), 3);
        stop.enabled = false;
        Assert.True(camAnim.enabled);

        fov.SmoothChangeFov(90);
        shake.shake = 0.5f;
        EngineHost.Frame();
        Assert.Equal(63f, cam.GetComponent<Camera>().fieldOfView, 3);
        Assert.NotEqual(Vector3.zero, cam.transform.localPosition);
        Run(13 / 30f);
        // 15 frames have run since activation (1 + 1 + 13), half a second: Line(0, 90) gives 45
        // degrees about z, Line(1, 2) gives scale 1.5, and haliblades at 90 a second has turned 45
        // about y.
        Near(Quaternion.Euler(0, 0, 45) * Vector3.right, turn.transform.rotation * Vector3.right);
        Near(new Vector3(1.5f, 1.5f, 1), grow.transform.localScale);
        // 0.4667 is Line(0, 2) read at 0.2333.
        Assert.Equal(0.4667f, glow.GetComponent<Light>().intensity, 3);
        Near(Quaternion.Euler(0, 45, 0) * Vector3.forward, GameObject.Find("haliblades").transform.rotation * Vector3.forward);
        // RotationController keeps its own forward on world forward although its parent is turned
        // 45 degrees.
        Near(Vector3.forward, held.forward);
        // After half a second the bomb stands at y 0.5; the later check finds it gone.
        Assert.Equal(0.5f, bomb.transform.position.y, 3);
        Run(0.2f);
        // The 0.5 shake has worn off within about two thirds of a second (20 frames), leaving the
        // camera at local zero.
        Assert.Equal(Vector3.zero, cam.transform.localPosition);
        Run(1f);
        Assert.False(bomb);
        // While parented, the trail stays opaque; once detached it fades over fadeDuration and is
        // destroyed after about 1.5 s.
        Assert.Equal(1f, trailLook.material.color.a);
        trail.transform.parent = null;
        Run(0.8f);
        Assert.InRange(trailLook.material.color.a, 0.2f, 0.8f);
        Run(0.7f);
        Assert.False(trail);
    }

    [Fact]
    public void SoundsTakeTheFreeSourceAndMusicPlaysAndStops()
    {
        StartCarPlay();
        SoundController sound = SoundController.Static;
        AudioSource[] s = sound.audioSources;
        sound.playSoundFromName("ZomieHit");
        // Each sound takes the highest free source: ZomieHit gets 2, ZomieRoar 1, the click 0.
        Assert.True(s[2].isPlaying && !s[1].isPlaying);
        sound.playSoundFromName("ZomieRoar");
        Assert.True(s[1].isPlaying && !s[0].isPlaying);
        sound.PlayClickSound();
        Assert.True(s[0].isPlaying);
        Run(0.6f);
        // All three have ended 0.6 s later.
        Assert.False(s[0].isPlaying || s[1].isPlaying || s[2].isPlaying);
        sound.changePitchEngine(0.2f);
        // changePitchEngine(0.2) gives the engine sound a pitch of 1.48.
        Assert.Equal(1.48f, sound.bgSound.pitch, 3);
        sound.ToggleMute();
        // ToggleMute switches the audio listener off and on again.
        Assert.False(sound.thisListner.enabled);
        sound.ToggleMute();
        Assert.True(sound.thisListner.enabled);

        soundMain music = soundMain.sound;
        music.buttonClick();
        Assert.True(music.clickSound.isPlaying);
        music.BgSound();
        Assert.True(music.bgMusic.isPlaying);
        music.stopbgsound();
        Assert.False(music.bgMusic.isPlaying);
        music.pausesound();
        Assert.True(music.pauseMusic.isPlaying);
        music.stopPausesound();
        Assert.False(music.pauseMusic.isPlaying);
    }

    [Fact]
    public void NitroChargesPerVehicleAndTheShutdownWaitsOutAPause()
    {
        PlayerPrefs.SetInt("Nitrous2", 1);
        PlayerPrefs.SetInt("Nitrous3", 2);
        Ace_IngameUiControl hud = null;
        // Vehicles 0, 1 and 2 get 2, 4 and 6 charges; the loop runs downward so the last load,
        // which the rest uses, is vehicle 0 with 2.
        for (int v = 2; v >= 0; v--)
        {
            PlayerPrefs.SetInt("VehicleIndex", v);
            hud = Parked();
            Assert.Equal("" + (2 + 2 * v), hud.nitrousCount_ForButtonMode.text);
        }
        hud.OnButtonClick("N20");
        Run(2f);
        hud.OnButtonClick("Pause");
        Run(10f);
        hud.OnButtonClick("Resume");
        Run(2.8f);
        Assert.True(GameObject.Find("NitroLeft"));
        Run(0.4f);
        // Two game seconds before the pause and 2.8 after it make 4.8 s, effects still on; at 5.2
        // s they are off. The 10 s of pause count for nothing.
        Assert.False(GameObject.Find("NitroLeft"));

        // The second charge, then none left: no boost and the count stays at 0.
        hud.OnButtonClick("N20");
        // Second charge: 5.1 s later it is over, and the next press finds none left.
        Run(5.1f);
        hud.OnButtonClick("N20");
        EngineHost.Frame();
        Assert.Equal("0", hud.nitrousCount_ForButtonMode.text);
        Assert.False(GameObject.Find("NitroLeft"));
        Assert.Equal(0f, SoundController.Static.Booster.volume);
    }

    [Fact]
    public void ZombieSlotsAreHeldUntilTheZombieIsDestroyed()
    {
        Ace_IngameUiControl hud = Parked();
        GameController game = GameController.Static;
        // Avalabletargets is a shared list of free slots; two left zombies take both left slots
        // and leave it empty.
        System.Collections.Generic.List<GameObject> slots = ZombiestargetLeft.Avalabletargets;
        GameObject a = Spawn(game.Zombies[0], left, -3.5f, 25);
        GameObject b = Spawn(game.Zombies[1], left, -3.5f, 30);
        GameObject slotOfA = a.GetComponent<SmartZombieController>().zombiepositionLeft;
        Assert.Empty(slots);

        // Out of the camera's view: gone, its slot back and the side count down.
        a.transform.position = Car.position - new Vector3(0, 0, 10);
        EngineHost.Frame();
        Assert.False(a);
        // Its slot returns and the left count drops in the very frame it is destroyed.
        Assert.Equal(new[] { slotOfA }, slots);
        Assert.Equal(1, game.numberofzombiesleft);

        // Into the car trigger: the kill and cash count in the frame whose end destroys it.
        b.transform.position = GameObject.Find("carTrigger").transform.position;
        EngineHost.Frame();
        Assert.False(b);
        Assert.Equal("1", hud.ZombiekillsText.text);
        Assert.Equal("5", hud.cashCountText.text);
        Assert.True(GameObject.Find("DeadZombie(Clone)"));
        // b's slot comes back too, so both left slots are free again.
        Assert.Equal(2, slots.Count);
        Assert.Equal(0, game.numberofzombiesleft);

        GameObject r = Spawn(game.Zombies[0], right, 3.5f, 25);
        // One right zombie leaves one of the two right slots free.
        Assert.Single(ZombiestargetRight.Avalabletargets);
        // a's last position, 10 behind the car, is out of view again; the right slot comes back
        // and the right count returns to 0.
        r.transform.position = a.transform.position;
        EngineHost.Frame();
        Assert.Equal(2, ZombiestargetRight.Avalabletargets.Count);
        Assert.Equal(0, game.numberofzombiesright);

        // One placed while its side counts none takes no slot and gives none back.
        foreach (GameObject prefab in game.Zombies)
        {
            game.presentstate = left;
            // Each copy is destroyed 0.1 s after placement, while the left count is 0.
            Object.Destroy(Object.Instantiate(prefab, new Vector3(-3.5f, -0.406f, Car.position.z + 25), Quaternion.identity), 0.1f);
            Run(0.2f);
        }
        Assert.Equal(0, game.numberofzombiesleft);
        Assert.Equal(2, slots.Count);
    }

    [Fact]
    public void GameOverRunsOnceFreezesTheRunAndKeepsOnlyALongerBest()
    {
        Ace_IngameUiControl hud = Play();
        GameController game = GameController.Static;
        Run(1.5f);
        Die(hud);
        // The run's best shows on the HUD at once.
        Assert.Equal("2", hud.bestDistancecount.text);
        float z = Car.position.z;
        Object.Instantiate(game.car[0], Car.position, Quaternion.identity);
        Spawn(game.NormalZombie[0], middle, 0, 2.5f);
        Run(1f);
        Assert.Equal(1, AdsShown);
        // After the game over a traffic car on the car and a zombie in its trigger change nothing:
        // no second ad, no movement, no kill, and the distance stays at 2 m.
        Assert.Equal(z, Car.position.z);
        Assert.Equal("2 m", hud.distanceCountText.text);
        Assert.Equal("0", hud.ZombiekillsText.text);
        Car.position += new Vector3(0, 0, 50);
        Run(1f);
        // 50 further on, no new traffic spawns; the copy placed above is the only one with the
        // tag.
        Assert.Single(GameObject.FindGameObjectsWithTag("Damagecars"));

        // A shorter next run leaves the best as it was.
        hud.OnButtonClick("PlayAgain");
        EngineHost.Frame();
        EngineHost.Frame();
        hud = Ace_IngameUiControl.Static;
        Assert.Equal("2", hud.bestDistancecount.text);
        // The 2.5 s start delay falls inside these 3.5 s, leaving about a second of play, short of
        // the saved 2.
        Run(3.5f);
        Die(hud);
        // The shorter run leaves the saved best at 2.
        Assert.Equal(2f, PlayerPrefs.GetFloat("BestDistance"));
    }
}
