// The six scenes of the build list, each built with the objects, names, tags, child order and field
// values that the scripts read, as the engine's scene files would hold them. Sounds and art are
// blank placeholders named after their fields.
using System.Linq;
using System.Reflection;
using Invector.CharacterController;
using Invector.CharacterController.Actions;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Keeps a second Register call from adding the six scenes again.
    /// </summary>
    static bool registered;

    public static void Register()
    {
        if (registered) return;
        registered = true;
        EngineHost.AddScene("Splash", Splash);
        EngineHost.AddScene("MainMenu", MainMenu);
        EngineHost.AddScene("BoatSelection", BoatSelection);
        EngineHost.AddScene("GamePromtion", GamePromtion);
        EngineHost.AddScene("LevelSelection", LevelSelection);
        EngineHost.AddScene("GamePlay", GamePlay);
    }

    /// <summary>
    /// The parent is set before the local position, so x, y and z are relative to the parent; a
    /// null parent leaves the object at the root. Activation comes last.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Each call makes a fresh object named name and returns the new component, not the object.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    /// <summary>Gives every unset AudioClip field a blank clip named after the field.</summary>
    static void Clips(object script)
    {
        // Every public AudioClip field is given a new clip named after the field, whether or not
        // it already held one.
        foreach (FieldInfo f in script.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(script, new AudioClip { name = f.Name });
    }

    /// <summary>
    /// adSource holds the source on AudioManager's own object at index 0 and the Music child's
    /// source, with its clip, at index 1.
    /// </summary>
    static AudioManager Audio()
    {
        GameObject go = Obj("AudioManager");
        AudioSource sounds = go.AddComponent<AudioSource>();
        AudioSource music = Add<AudioSource>("Music", go);
        music.clip = new AudioClip { name = "music" };
        var audio = go.AddComponent<AudioManager>();
        audio.adSource = new[] { sounds, music };
        Clips(audio);
        return audio;
    }

    static void Sound()
    {
        // SoundManager gets one source on its own object and a second on a ButtonSound child.
        var sound = Add<SoundManager>("SoundManager");
        sound.soundManagerAudioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.generalButtonAudioSource = Add<AudioSource>("ButtonSound", sound.gameObject);
        Clips(sound);
    }

    static GameObject LoadingObject()
    {
        // The loading screen starts hidden with its bar at fill 0, and its Loading component is
        // pointed at that bar.
        GameObject loading = Obj("Loading", active: false);
        var bar = Add<Image>("Bar", loading);
        bar.fillAmount = 0;
        loading.AddComponent<Loading>().bar = bar;
        return loading;
    }

    static GameObject Button(string name, GameObject parent = null, bool active = true)
    {
        GameObject button = Obj(name, parent, active);
        button.AddComponent<Button>();
        return button;
    }

    public static void Splash()
    {
        Add<AsynchLoading>("AsynchLoading");
        Add<AdsNetwork>("AdsNetwork");
    }

    public static void MainMenu()
    {
        Audio();
        Sound();
        Add<UserPreferences>("UserPreferences");
        Add<Purchaser>("Purchaser");
        // The exit panel starts hidden, while the main and policy panels start shown.
        GameObject main = Obj("MainPanel"), exit = Obj("ExitPanel", active: false), policy = Obj("PolicyPanel");
        foreach (string name in new[] { "Play", "More", "Rate", "Exit", "FreeCoins", "Privacy" }) Button(name, main);
        Button("Yes", exit);
        Button("No", exit);
        Button("Accept", policy);
        var mm = Add<mmManager>("mmManager");
        mm.mainPanel = main;
        mm.exitPanel = exit;
        mm.policyPanel = policy;

        GameObject panel = Obj("LevelSelectionPanel", active: false), slots = Obj("Levels", panel);
        var locks = new GameObject[10];
        var highlights = new GameObject[10];
        // Ten slot buttons named "1" to "10"; slot "3" is index 2 in locks and highlights. Each
        // lock starts shown and each highlight hidden.
        for (int i = 0; i < 10; i++)
        {
            GameObject slot = Button((i + 1).ToString(), slots);
            locks[i] = Obj("Lock", slot);
            highlights[i] = Obj("Highlight", slot, false);
        }
        Button("Back", panel);
        Button("Next", panel);
        // LevelSelection sits on the hidden panel itself, not on an object of its own.
        panel.AddComponent<LevelSelection>();

        var menu = Add<MainMenuManager>("MainMenuManager");
        menu.mainMenuPanel = main;
        menu.exitPanel = exit;
        menu.garagePanel = Obj("GaragePanel", active: false);
        menu.levelSelectionPanel = panel;
        menu.lockImgs = locks;
        menu.levelSelectors = highlights;
        menu.loading = LoadingObject();
    }

    public static void BoatSelection()
    {
        Audio();
        var shop = Add<BoatPurchase>("BoatPurchase");
        GameObject boats = Obj("BoatPanel");
        // Boats, prices, buy buttons and details are parallel arrays of five, index 0 being Boat1,
        // the only boat active at start.
        shop.Weapon = Enumerable.Range(1, 5).Select(i => Obj("Boat" + i, boats, i == 1)).ToArray();
        shop.cashtxt = Enumerable.Range(1, 5).Select(i => Add<Text>("Price" + i, boats)).ToArray();
        shop.buy = Enumerable.Range(1, 5).Select(i => Add<Button>("Buy" + i, boats)).ToArray();
        shop.wDetail = Enumerable.Range(1, 5).Select(i => Obj("Detail" + i, boats)).ToArray();
        shop.nextbutton = Button("Next");
        shop.CashBg = Obj("CashBg");
        shop._shop = Obj("ShopPanel", active: false);
        shop._boatPanel = boats;
        shop.left = Button("Left");
        shop.right = Button("Right");
        // The Cash text and cashCalculate share one object.
        Add<Text>("Cash").gameObject.AddComponent<cashCalculate>();
    }

    public static void GamePromtion()
    {
        Audio();
        Add<GamePromotion>("GamePromotion");
    }

    public static void LevelSelection()
    {
        Audio();
        GameObject[] pages = { Obj("Page1"), Obj("Page2") };
        var manager = Add<LevelManager>("LevelManager");
        // i <= 5 puts Level1 to Level5 on Page1 and Level6 to Level10 on Page2.
        manager.level = Enumerable.Range(1, 10).Select(i => Button("Level" + i, pages[i <= 5 ? 0 : 1])).ToArray();
        // Each level button gets a shown Lock child and a hidden Highlight child, in the same
        // index order as level.
        manager.lockImg = manager.level.Select(l => Obj("Lock", l)).ToArray();
        manager.replaceImage = manager.level.Select(l => Obj("Highlight", l, false)).ToArray();
        manager.levelObj = pages;
        manager._next = Button("Next");
        manager._left = Button("Left");
        manager._right = Button("Right");
        manager.loading = LoadingObject();
    }

    static GameObject Point(string name, GameObject parent, string tag, bool active = true, float x = 0, float z = 0)
    {
        // Points sit at y 0 with a trigger box collider, so Host's touch and leave can reach them.
        GameObject point = Obj(name, parent, active, tag, x, 0, z);
        point.AddComponent<BoxCollider>().isTrigger = true;
        return point;
    }

    static GameObject Victim(string name, GameObject parent, string tag = "victim", bool active = true, float x = 0, float z = 0)
    {
        GameObject victim = Obj(name, parent, active, tag, x, 0, z);
        victim.AddComponent<CapsuleCollider>().isTrigger = true;
        victim.AddComponent<Animator>();
        // Only the default "victim" tag gets RescueHuman; the "firevictim" and "Untagged" victims
        // below get a trigger and an Animator only.
        if (tag == "victim") victim.AddComponent<RescueHuman>();
        return victim;
    }

    static GameObject Fire(string name, GameObject parent, float x, float z, GameObject victim = null)
    {
        // A fire's own box collider is not a trigger, and its Victim1 stays null when no victim is
        // passed.
        GameObject fire = Obj(name, parent, tag: "fire", x: x, z: z);
        fire.AddComponent<ParicleColliderDetection>().Victim1 = victim;
        ParticleSystem.MainModule main = fire.AddComponent<ParticleSystem>().main;
        main.startSize = 0.012f;
        fire.AddComponent<BoxCollider>();
        Add<Animator>("Flames", fire);
        Add<Animator>("Smoke", fire);
        return fire;
    }

    static GameObject Player(string name, string tag)
    {
        GameObject player = Obj(name, active: false, tag: tag);
        // Players start inactive; only the "playercar" ones, the boat and the ambulance, get a
        // kinematic Rigidbody.
        player.AddComponent<Rigidbody>().isKinematic = tag == "playercar";
        player.AddComponent<BoxCollider>();
        player.AddComponent<Animator>();
        player.AddComponent<ActivityManager>();
        return player;
    }

    /// <summary>
    /// Step1 with a BoatPoint at x 5 is shown at start. Step2 is hidden, with a minimap-marked
    /// ParkPoint at z 30 and two victims at z 40. Only when thirdStep is set does a hidden Step3
    /// hold a FinalPoint at z 60.
    /// </summary>
    static void BoatLevel(GameObject level, bool thirdStep)
    {
        Point("BoatPoint", Obj("Step1", level), "pickpoint", x: 5);
        GameObject step2 = Obj("Step2", level, false);
        Point("ParkPoint", step2, "pickpoint", z: 30).AddComponent<bl_MiniMapItem>();
        Victim("girl", step2, x: 10, z: 40);
        Victim("man", step2, x: -10, z: 40);
        if (thirdStep) Point("FinalPoint", Obj("Step3", level, false), "finalpickpoint", z: 60);
    }

    public static void GamePlay()
    {
        AudioManager audio = Audio();
        Sound();
        var gm = Add<GamePlaymanager>("GamePlaymanager");
        var ui = Add<GamePlayUI>("GamePlayUI");
        GameObject hud = ui.gameObject;
        ui.timer = Obj("Timer", hud, false);
        // The timer object starts hidden, and its Text is on the same object as the Timer.
        var timer = ui.timer.AddComponent<Timer>();
        timer.timerTxt = ui.timer.AddComponent<Text>();
        timer.minutes = 5;
        timer.seconds = 60;
        ui.objectivPanel = Obj("ObjectivePanel", hud);
        ui.successPanel = Obj("SuccessPanel", hud, false);
        ui.failPanel = Obj("FailPanel", hud, false);
        ui.pausePanel = Obj("PausePanel", hud, false);
        ui.rateUsPanel = Obj("RateUsPanel", hud, false);
        ui.infoscreen = Obj("InfoScreen", hud, false);
        ui.characterPanel = Obj("CharacterPanel", hud);
        ui.vehiclePanel = Obj("VehiclePanel", hud, false);
        ui.fireExting = Button("FireExtinguisherButton", hud, false);
        var extinguisher = ui.fireExting.AddComponent<FireExtinguisher>();
        ui.su = Button("SwimUp", hud);
        ui.su.AddComponent<SwimmingUpDown>();
        ui.sd = Button("SwimDown", hud);
        ui.sd.AddComponent<SwimmingUpDown>();

        Add<LookingTarget>("Compass");
        GameObject cam = Obj("Main Camera", tag: "MainCamera");
        cam.AddComponent<Camera>();
        var fade = cam.AddComponent<CameraFade>();
        fade.screenFade = Add<Image>("ScreenFade", cam);
        // The fade image starts disabled, and the vehicle camera starts disabled beside the
        // third-person camera.
        fade.screenFade.enabled = false;
        cam.AddComponent<vThirdPersonCamera>();
        var rcc = cam.AddComponent<RCC_Camera>();
        rcc.enabled = false;
        // The game manager's camera and target fields hold the main camera object and the minimap
        // object.
        gm.camera = cam;
        var map = Add<bl_MiniMap>("MiniMap");
        gm.target = map.gameObject;

        var writer = Add<UITextTypeWriter>("TypeWriter");
        writer.Obj = Obj("StoryPanel", writer.gameObject, false);
        writer.txt = writer.Obj.AddComponent<Text>();
        // Ten cutscene cameras and ten clips named _clip1 to _clip10, index 0 being the first of
        // each.
        writer._cam = Enumerable.Range(1, 10).Select(i => Obj("CutsceneCamera" + i)).ToArray();
        writer._clip = Enumerable.Range(1, 10).Select(i => new AudioClip { name = "_clip" + i }).ToArray();
        writer.UI = Obj("HUD", active: false);

        GameObject swimmer = Player("beachboy", "Player");
        swimmer.AddComponent<vThirdPersonController>();
        swimmer.AddComponent<vSwimming>();
        // These victims are hidden children of the swimmer and untagged, so they carry no
        // RescueHuman.
        gm.victimGirl = Victim("victimGirl", swimmer, "Untagged", false);
        gm.victimMan = Victim("victimMan", swimmer, "Untagged", false);
        gm.bcpos = Obj("bcpos", swimmer, y: 1.5f);
        gm.hbpos = Obj("hbpos", swimmer, z: 0.8f);

        GameObject fireman = Player("fireman", "Player");
        fireman.AddComponent<vThirdPersonController>();
        GameObject bone = Obj("CarryBone", fireman, y: 1.6f);
        // bone is moved down the chain each pass, so feAction and feCarrying hang under Bone4, the
        // deepest of CarryBone's five levels.
        for (int i = 1; i <= 4; i++) bone = Obj("Bone" + i, bone);
        gm.feAction = Obj("feAction", bone, false);
        gm.feCarrying = Obj("feCarrying", bone);
        extinguisher.waterSpraySound = Obj("waterSpraySound", fireman, false);
        extinguisher.waterSpraySound.AddComponent<AudioSource>().clip = new AudioClip { name = "waterSpraySound" };
        extinguisher.waterSprayEmitter = Obj("SprayEmitter", fireman, false);
        extinguisher.waterSprayEmitter.AddComponent<ParticleSystem>();
        // The nozzle's target is filled in further down with level 3's fire.
        var nozzle = extinguisher.waterSprayEmitter.AddComponent<TranslateParticle>();

        GameObject boat = Player("boat", "playercar");
        gm.boatDriver = Obj("boatDriver", boat, false, y: 1);
        gm.boatfvp = Obj("boatfvp", boat, y: 1, z: 1);
        gm.boatsvp = Obj("boatsvp", boat, y: 1, z: -1);
        // The boat's own pick point is a hidden trigger 3 units behind it.
        gm.boatpickpoint = Point("boatpickpoint", boat, "pickpoint", false, z: -3);
        var wakes = boat.AddComponent<BaotWakes>();
        wakes.spawnpos = Obj("WakeSpawn", boat, z: -2);
        // The ring effect is a root object at y -100, not a child of the boat.
        wakes.waterRingEffect = Obj("waterRingEffect", y: -100);
        boat.AddComponent<BoatSiderCollider>().sideColliders = Obj("SideColliders", boat);
        boat.AddComponent<RCC_CarControllerV3>();
        // The vehicle camera follows the boat's transform.
        rcc.playerCar = boat.transform;

        GameObject ambulance = Player("ambulance", "playercar");
        ambulance.AddComponent<AudioSource>().enabled = false;
        // players order is swimmer 0, fireman 1, boat 2, ambulance 3. The minimap follows the
        // swimmer.
        gm.players = new[] { swimmer, fireman, boat, ambulance };
        map.m_Target = swimmer;
        gm.beachwall = Obj("beachwall", active: false);
        gm.arrowtext = Obj("arrowtext", active: false);
        gm.arrowtext.AddComponent<ArrowPointing>();
        gm.waterCollider = Obj("Water").AddComponent<BoxCollider>();
        gm.waterCollider.isTrigger = true;
        // A root trigger at z 20 tagged ExitWater, with a hidden ExitHint child that faces the
        // camera.
        GameObject exitWater = Point("ExitWater", null, "ExitWater", z: 20);
        Obj("ExitHint", exitWater, false).AddComponent<CameraFacing>();

        var levels = Add<LevelsManager>("LevelsManager");
        levels.enemyLimit = 2;
        // Spawn points run x 20, 40 to 200. The ten level roots Level1 to Level10 all start
        // hidden, index 0 being Level1.
        levels.characterSpawnPoint = Enumerable.Range(1, 10).Select(i => Obj("Spawn" + i, x: 20 * i)).ToArray();
        levels.levels = Enumerable.Range(1, 10).Select(i => Obj("Level" + i, active: false)).ToArray();
        // step1[i] is a Step1 child of levels[i], except at indices 1, 3 and 9, which stay null
        // because BoatLevel builds those levels' steps itself.
        GameObject[] step1 = levels.levels.Select(l => l == levels.levels[1] || l == levels.levels[3] || l == levels.levels[9] ? null : Obj("Step1", l)).ToArray();

        // Level 1: a hidden drop point, the saving script with its clip, and one girl at z 25.
        Point("DropPoint", step1[0], "pickpoint", false, x: -10);
        Add<Level1Saving>("Level1Saving", step1[0]).clip = new AudioClip { name = "clip" };
        Victim("girl", step1[0], z: 25);
        BoatLevel(levels.levels[1], false);
        // Level 3: its fire's Victim1 is a hidden firevictim at (2, 10). Step2 starts hidden with
        // a drop point and a final point.
        GameObject level3Fire = Fire("Fire", step1[2], 0, 10, Victim("firevictim", step1[2], "firevictim", false, x: 2, z: 10));
        GameObject level3Step2 = Obj("Step2", levels.levels[2], false);
        Point("DropPoint", level3Step2, "pickpoint", x: -10);
        Point("FinalPoint", level3Step2, "finalpickpoint", x: -20);
        nozzle.target = level3Fire;
        BoatLevel(levels.levels[3], true);
        // Levels 5, 8 and 9 get two fires each, at (0, 10) and (10, 20), with no victim linked.
        foreach (int i in new[] { 4, 7, 8 })
        {
            Fire("Fire1", step1[i], 0, 10);
            Fire("Fire2", step1[i], 10, 20);
        }
        // Level 6: the firevictim here starts shown but is not linked to the fire. Step2 holds the
        // ambulance target and Step3 the final point, both hidden at start.
        Fire("Fire", step1[5], 0, 10);
        Victim("firevictim", step1[5], "firevictim", x: 5, z: 10);
        Point("PickPoint", step1[5], "pickpoint", x: -10);
        Point("AmbulanceTarget", Obj("Step2", levels.levels[5], false), "ambtarget", x: -15);
        Point("FinalPoint", Obj("Step3", levels.levels[5], false), "finalpickpoint", x: -60);
        // Level 7 has no fire: a hidden drop point, a girl and an ambulance target in Step1, then
        // a final point in a hidden Step2.
        Point("DropPoint", step1[6], "pickpoint", false, x: -10);
        Victim("girl", step1[6], z: 25);
        Point("AmbulanceTarget", step1[6], "ambtarget", x: -15);
        Point("FinalPoint", Obj("Step2", levels.levels[6], false), "finalpickpoint", x: -60);
        BoatLevel(levels.levels[9], true);

        GameObject waypoints = Obj("Waypoints");
        // Four waypoint children form a 20 by 20 square with corners (100, 0) and (120, 20).
        foreach (var (x, z) in new[] { (100, 0), (120, 0), (120, 20), (100, 20) }) Obj("Waypoint", waypoints, x: x, z: z);
        GameObject car = Obj("TrafficCar", tag: "Traffic");
        car.AddComponent<BoxCollider>().isTrigger = true;
        car.AddComponent<NavMeshAgent>();
        var traffic = car.AddComponent<NavMeshTrafficAI>();
        traffic.wpp = waypoints;
        // waypoints is given four empty slots; only wpp, the parent of the four waypoints, is
        // filled here.
        traffic.waypoints = new GameObject[4];
        Add<SWSWheelRotation>("FrontWheel", car);
        Add<SWSWheelRotation>("RearWheel", car);

        GameObject enemy = Obj("Enemy", tag: "Enemy", z: 100);
        enemy.AddComponent<NavMeshAgent>();
        // Four root target points form a 10 by 10 square from (0, 100) to (10, 110), around the
        // enemy's start at z 100.
        enemy.AddComponent<EnemyAI>().target = new[] { (0, 100), (10, 100), (10, 110), (0, 110) }.Select(p => Obj("EnemyTarget", x: p.Item1, z: p.Item2)).ToArray();
        // The health bar is an Image child of the enemy carrying EnemyHealth.
        Add<Image>("HealthBar", enemy).gameObject.AddComponent<EnemyHealth>();
        var runner = Add<Animator>("Runner");
        // The Runner gets a named animator controller plus RootMotionScript and SaveOrRestoreState
        // on the same object.
        runner.runtimeAnimatorController = new RuntimeAnimatorController { name = "RunnerController" };
        runner.gameObject.AddComponent<RootMotionScript>();
        runner.gameObject.AddComponent<SaveOrRestoreState>();
    }
}
