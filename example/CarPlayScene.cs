// The host's part for the CarPlay scene: builds, through the engine stand-in, the objects the scene
// holds, with the game's own scripts joined as the scene joins them. Art and sounds are blank.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class CarPlayScene
{
    /// <summary>"CarPlay" builds this scene again on every load; "3dMenu" loads as an empty scene.</summary>
    public static void Register()
    {
        // With a null builder, a load of this name only clears the world and builds nothing.
        EngineHost.AddScene("3dMenu", null);
        EngineHost.AddScene("CarPlay", Build);
    }

    /// <summary>
    /// Sets the tag, then parents the object before placing it, so localPosition is relative to the
    /// parent. For example, a child made at (0,1,0) under Road1 at (0,-1,-50) lands at world
    /// (0,0,-50). The parent must not be null, so Build creates its root with new GameObject
    /// instead.
    /// </summary>
    static GameObject Make(string name, GameObject parent, Vector3 localPosition = default(Vector3), string tag = "Untagged")
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        g.transform.parent = parent.transform;
        g.transform.localPosition = localPosition;
        return g;
    }

    /// <summary>
    /// size is the full extent around the object's position plus center: (2,2,4) spans one unit
    /// either side in x and y, and two in z.
    /// </summary>
    static BoxCollider Box(GameObject g, Vector3 size, bool trigger)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    static Text Label(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// The clip has seconds × 44100 samples at 44100 Hz, so its length comes back as the given
    /// seconds: 0.2 gives 8820 samples, or 0.2 s. The source only holds the silent clip and is not
    /// played here.
    /// </summary>
    static AudioSource Source(GameObject g, string clip, float seconds)
    {
        AudioSource source = g.AddComponent<AudioSource>();
        source.clip = AudioClip.Create(clip, (int)(seconds * 44100), 1, 44100, false);
        return source;
    }

    /// <summary>A field the scene sets, public or serialized private.</summary>
    static void SetField(object target, string field, object value)
    {
        // GetField searches the target's runtime type, so a private field declared on a base class
        // is not found. An unknown name gives null and the SetValue call then throws. A value
        // whose type does not fit the field makes SetValue throw too.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Builds an active smart-zombie template under the Prefabs holder. Both controller classes
    /// receive the same seven field names through SetField, so each must declare all of them.
    /// </summary>
    static GameObject Zombie(string name, GameObject prefabs, GameObject blood, GameObject deadZombie, bool legacyAnimation)
    {
        GameObject zombie = Make(name, prefabs);
        zombie.AddComponent<Rigidbody>();
        // The 1×2×1 body is lifted by center (0,1,0), so it spans y 0 to 2 above the object rather
        // than −1 to 1.
        Box(zombie, new Vector3(1, 2, 1), false).center = new Vector3(0, 1, 0);
        zombie.AddComponent<Renderer>();
        // The health object sits at (0,2.2,0), just above the top of that box, and carries the
        // Image passed as healthimage.
        GameObject health = Make("health", zombie, new Vector3(0, 2.2f, 0));
        Image bar = health.AddComponent<Image>();
        // legacyAnimation picks damageSmartZombieController with an Animation, otherwise
        // SmartZombieController with an Animator. The pairing matters because ZombieAnim receives
        // whichever component was added, and SetValue throws if its type does not fit the field.
        MonoBehaviour z = legacyAnimation ? (MonoBehaviour)zombie.AddComponent<damageSmartZombieController>() : zombie.AddComponent<SmartZombieController>();
        Behaviour animation = legacyAnimation ? (Behaviour)zombie.AddComponent<Animation>() : zombie.AddComponent<Animator>();
        // Names sit at even indexes, each followed by its value: fourteen entries give seven
        // SetField calls. The boxed floats must land in float fields.
        object[] fields = { "ZombieAnim", animation, "speed", 20f, "moveSpeed", 0.3f, "bloodEffect", blood, "DeadZombie", deadZombie, "health", health, "healthimage", bar };
        for (int i = 0; i < fields.Length; i += 2) SetField(z, (string)fields[i], fields[i + 1]);
        return zombie;
    }

    /// <summary>A vehicle tagged Player, with everything the car-mode scripts reach on it.</summary>
    static GameObject Vehicle(string name, GameObject prefabs, GameObject bullet, float speed)
    {
        GameObject car = Make(name, prefabs, Vector3.zero, "Player");
        Box(car, new Vector3(2, 2, 4), false);
        car.AddComponent<Rigidbody>().isKinematic = true;
        playerCarControl control = car.AddComponent<playerCarControl>();
        control.speed = speed;
        control.bullet = bullet;
        control.carAnimator = car.AddComponent<Animator>();
        control.parent = Make("ZombieRiders", car);
        // The trigger spans z 2 to 3, just ahead of the car's own box, which spans z −2 to 2.
        Box(Make("carTrigger", car, new Vector3(0, 0, 2.5f)), new Vector3(2, 2, 1), true);

        // Two attach slots a side, above the zombies' forward ray.
        foreach (float z in new[] { -1f, 1f })
        {
            // Each slot spans x 1.25 to 1.75 on its side, clear of the car box (x −1 to 1), at z
            // −1 and 1. The ZombiePositionLeft and ZombiePositionRight tags tell the sides apart.
            Box(Make("SlotLeft", car, new Vector3(-1.5f, 0.5f, z), "ZombiePositionLeft"), new Vector3(0.5f, 0.5f, 0.5f), true);
            Box(Make("SlotRight", car, new Vector3(1.5f, 0.5f, z), "ZombiePositionRight"), new Vector3(0.5f, 0.5f, 0.5f), true);
        }
        // Like everything under Prefabs, these scripts stay asleep in the template. Only an active
        // copy runs their Awake, and by then the copied slots already exist in the same tree.
        car.AddComponent<ZombiestargetLeft>();
        car.AddComponent<ZombiestargetRight>();

        // Gun points 1 front left, 2 back left, 3 front right, 4 back right, level with the slots,
        // each with its flash.
        control.gunPosition1 = Make("GunFrontLeft", car, new Vector3(-1.2f, 1, 1)).transform;
        control.gunPosition2 = Make("GunBackLeft", car, new Vector3(-1.2f, 1, -1)).transform;
        control.gunPosition3 = Make("GunFrontRight", car, new Vector3(1.2f, 1, 1)).transform;
        control.gunPosition4 = Make("GunBackRight", car, new Vector3(1.2f, 1, -1)).transform;
        // Each flash is a child of its gun point. When a car is copied, Instantiate remaps these
        // flash fields to the copy's own children.
        carMuzzleFlash flash = car.AddComponent<carMuzzleFlash>();
        flash.frontLeftFlash = Make("FlashFrontLeft", control.gunPosition1.gameObject);
        flash.backLeftFlash = Make("FlashBackLeft", control.gunPosition2.gameObject);
        flash.frontRightFlash = Make("FlashFrontRight", control.gunPosition3.gameObject);
        flash.backRightFlash = Make("FlashBackRight", control.gunPosition4.gameObject);
        // All four flashes start hidden; carMuzzleFlash shows one and later hides all four.
        foreach (GameObject f in new[] { flash.frontLeftFlash, flash.backLeftFlash, flash.frontRightFlash, flash.backRightFlash }) f.SetActive(false);

        carParticleController particles = car.AddComponent<carParticleController>();
        // Two nitro objects sit at z −2, the rear face of the car box, and start hidden.
        particles.nitrousEffects = new[] { Make("NitroLeft", car, new Vector3(-0.5f, 0, -2)), Make("NitroRight", car, new Vector3(0.5f, 0, -2)) };
        foreach (GameObject effect in particles.nitrousEffects) effect.SetActive(false);

        // The camera rides 3 units up and 6 behind. Although it is tagged MainCamera, Camera.main
        // can only pick it in an active copy, since the templates sit under the inactive Prefabs
        // holder.
        GameObject cam = Make("Main Camera", car, new Vector3(0, 3, -6), "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraFieldOfViewChange>().SpeedtoChange = 2f;
        cam.AddComponent<CameraShake>();
        return car;
    }

    public static void Build()
    {
        // The root is made with new GameObject because Make needs a parent.
        GameObject scene = new GameObject("CarPlay");
        // The root is kept inactive while it fills, so no script's Awake or OnEnable runs before
        // the fields below are set. The final step of Build turns it on.
        scene.SetActive(false);

        // Prefabs: active objects under an inactive holder, copied by the scripts.
        GameObject prefabs = Make("Prefabs", scene);
        // Children keep their own active flag, so each template is inactive only through its
        // holder. A copy takes the template's own flag and comes out active.
        prefabs.SetActive(false);
        GameObject blood = Make("Blood", prefabs);
        GameObject deadZombie = Make("DeadZombie", prefabs);
        GameObject explosion = Make("Explosion", prefabs);
        // The bullet is a 0.3-unit cube trigger tagged Bullets, with BulletController's Speed set
        // to 5.
        GameObject bullet = Make("Bullet", prefabs, Vector3.zero, "Bullets");
        Box(bullet, new Vector3(0.3f, 0.3f, 0.3f), true);
        bullet.AddComponent<BulletController>().Speed = 5f;
        // Traffic cars are triggers tagged Damagecars. Their Renderer makes them subject to the
        // OnBecameInvisible check.
        GameObject trafficCar = Make("TrafficCar", prefabs, Vector3.zero, "Damagecars");
        Box(trafficCar, new Vector3(2, 2, 4), true);
        trafficCar.AddComponent<Renderer>();
        // The plain zombie is built here rather than by Zombie. It has no health bar or blood
        // effect, a fixed Animator, and moveSpeed 0.5.
        GameObject normalZombie = Make("NormalZombie", prefabs);
        normalZombie.AddComponent<Rigidbody>();
        Box(normalZombie, new Vector3(1, 2, 1), false).center = new Vector3(0, 1, 0);
        NormalZombieController normal = normalZombie.AddComponent<NormalZombieController>();
        normal.ZombieAnim = normalZombie.AddComponent<Animator>();
        normal.moveSpeed = 0.5f;
        normal.DeadZombie = deadZombie;

        GameController game = Make("GameController", scene).AddComponent<GameController>();
        // Index 0 is the Animator-driven zombie and index 1 the Animation-driven one; both share
        // the blood and dead-zombie templates.
        game.Zombies = new[] { Zombie("SmartZombie", prefabs, blood, deadZombie, false), Zombie("DamageSmartZombie", prefabs, blood, deadZombie, true) };
        game.NormalZombie = new[] { normalZombie };
        game.car = new[] { trafficCar };
        game.explosionPrefab = explosion;
        // Three player-car templates that differ only in name and speed: 10, 12 and 14 for indexes
        // 0 to 2.
        game.playerCars = new[] { Vehicle("Car0", prefabs, bullet, 10f), Vehicle("Car1", prefabs, bullet, 12f), Vehicle("Car2", prefabs, bullet, 14f) };

        // The road: crossing the start of one piece moves the piece behind it ahead. The car starts
        // halfway along the first piece.
        GameObject road1 = Make("Road1", scene, new Vector3(0, -1, -50));
        GameObject road2 = Make("Road2", scene, new Vector3(0, -1, 50));
        // Each pair puts a gate on its first road and points Way at the other road. Distance 100
        // equals the spacing between the two pieces, which sit at z −50 and 50.
        foreach (GameObject[] pair in new[] { new[] { road1, road2 }, new[] { road2, road1 } })
        {
            // Local y 1 on a road at y −1 puts the gate at world y 0, at its road's centre. The
            // gate is 20 wide, 4 tall and 1 deep.
            GameObject gate = Make("WayTrigger", pair[0], new Vector3(0, 1, 0));
            Box(gate, new Vector3(20, 4, 1), true);
            Waygenerator way = gate.AddComponent<Waygenerator>();
            way.Distance = 100f;
            way.Way = pair[1];
        }

        Make("admob", scene).AddComponent<AdmobInterstitial>();

        GameObject music = Make("soundMain", scene);
        soundMain main = music.AddComponent<soundMain>();
        // Three sources share one object: a 0.2 s click, 60 s background music and 30 s pause
        // music.
        main.clickSound = Source(music, "click", 0.2f);
        main.bgMusic = Source(music, "background", 60f);
        main.pauseMusic = Source(music, "pause", 30f);

        GameObject sounds = Make("SoundController", scene);
        SoundController sound = sounds.AddComponent<SoundController>();
        // Three sources serve ClipsName's three names. Clips is sized from ClipsName so that the
        // two arrays stay parallel.
        sound.audioSources = new[] { sounds.AddComponent<AudioSource>(), sounds.AddComponent<AudioSource>(), sounds.AddComponent<AudioSource>() };
        sound.ClipsName = new[] { "ZomieHit", "ZomieRoar", "ZomieRoar2" };
        sound.Clips = new AudioClip[sound.ClipsName.Length];
        // Each clip is 22050 samples at 44100 Hz, which is half a second.
        for (int i = 0; i < sound.Clips.Length; i++) sound.Clips[i] = AudioClip.Create(sound.ClipsName[i], 22050, 1, 44100, false);
        // 4410 samples at 44100 Hz, a tenth of a second.
        sound.ClickSound = AudioClip.Create("click", 4410, 1, 44100, false);
        sound.bgSound = Source(sounds, "engine", 60f);
        sound.Booster = Source(sounds, "booster", 5f);
        // The booster source starts silent at volume zero.
        sound.Booster.volume = 0f;
        sound.thisListner = sounds.AddComponent<AudioListener>();

        // The HUD and its menus.
        GameObject ui = Make("UI", scene);
        Ace_IngameUiControl hud = ui.AddComponent<Ace_IngameUiControl>();
        hud.HudMenu = Make("HUD", ui);
        // Every label and the health bar sit under HudMenu, so they show and hide with it.
        hud.cashCountText = Label("Cash", hud.HudMenu);
        hud.ZombiekillsText = Label("Kills", hud.HudMenu);
        hud.distanceCountText = Label("Distance", hud.HudMenu);
        hud.bestDistancecount = Label("BestDistance", hud.HudMenu);
        hud.nitrousCount_ForButtonMode = Label("NitroButtons", hud.HudMenu);
        hud.nitrousCount_ForAccelarationMode = Label("NitroTilt", hud.HudMenu);
        hud.playerhealthimage = Make("HealthBar", hud.HudMenu).AddComponent<Image>();
        hud.ResumeMenuParent = Make("PauseMenu", ui);
        hud.GameEndMenuParent = Make("GameEndMenu", ui);
        hud.completewindow = Make("LevelComplete", ui);
        // Carlevelincrement sits on the level-complete window, so it stays asleep until that
        // window is first shown.
        hud.completewindow.AddComponent<Carlevelincrement>();
        hud.exitpanel = Make("ExitPanel", ui);
        // Exit's exitpanel is the very object it sits on.
        hud.exitpanel.AddComponent<Exit>().exitpanel = hud.exitpanel;
        // The four panels start hidden, so only the HUD shows when the scene comes on.
        foreach (GameObject panel in new[] { hud.ResumeMenuParent, hud.GameEndMenuParent, hud.completewindow, hud.exitpanel }) panel.SetActive(false);

        InputController input = Make("InputController", scene).AddComponent<InputController>();
        // Both control sets are children of HudMenu, so hiding the HUD hides them as well.
        input.Accelaration_Mode = Make("TiltControls", hud.HudMenu);
        input.Button_mode = Make("ButtonControls", hud.HudMenu);
        Make("Button_left", input.Button_mode).AddComponent<OnpointerDown>();
        Make("Button_Right", input.Button_mode).AddComponent<OnpointerDown>();

        GameObject tutorial = Make("Tutorial", ui);
        TutorialButtonSequencer sequence = tutorial.AddComponent<TutorialButtonSequencer>();
        sequence.PresentButton = Make("TutorialStep1", tutorial);
        sequence.NextShownButton = Make("TutorialStep2", tutorial);
        // Only the first tutorial step starts visible.
        sequence.NextShownButton.SetActive(false);
        GameObject starter = Make("GamePlayStarter", scene);
        GamePlayStarter start = starter.AddComponent<GamePlayStarter>();
        start.hud = hud.HudMenu;
        start.tutorial_info = tutorial;
        // GamePlayStarter and TutorialController share one object and are handed the same hud and
        // tutorial objects.
        TutorialController skip = starter.AddComponent<TutorialController>();
        skip.hud = hud.HudMenu;
        skip.tutorial_info = tutorial;

        // Turning the root on last wakes the whole tree at once, so every Awake and OnEnable sees
        // the wiring done above. The Prefabs holder stays off.
        scene.SetActive(true);
    }
}
