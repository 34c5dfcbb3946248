// The host's part: the game's four scenes, built in code as their scene files would hold them. Each
// object gets its components and every field that the scripts read; clips are blank named
// placeholders. Positions keep apart what must not touch at the start.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Engine.Load looks scenes up by exact name, so loading a name not registered here throws;
    /// Level1 and FreeMode share one builder and so get identical layouts.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Main Menu", MainMenuScene);
        Engine.RegisterScene("Level1", LevelScene);
        Engine.RegisterScene("FreeMode", LevelScene);
        Engine.RegisterScene("Game Over", GameOverScene);
    }

    /// <summary>
    /// Without a parent the object becomes a root of the scene being built. SetActive comes last
    /// and wakes nothing during a build, since Engine.ready is still false; an active child under
    /// an inactive parent stays inactive in the hierarchy.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged", Vector3 at = default)
    {
        var gameObject = new GameObject(name, parent) { tag = tag };
        gameObject.transform.position = at;
        gameObject.SetActive(active);
        return gameObject;
    }

    // A script, with the AudioSource beside it that its click sounds play on.
    static T Script<T>(GameObject gameObject) where T : MonoBehaviour, new()
    {
        gameObject.AddComponent<AudioSource>();
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Each call makes a new clip; the other menu scripts share the menu's clips by reference.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// The size is the box's full extent, centred on the object's position. Two boxes touch when
    /// their centres are closer on every axis than half the sum of their sizes.
    /// </summary>
    static Collider Box(GameObject gameObject, Vector3 size, bool isTrigger = false)
    {
        var collider = gameObject.AddComponent<Collider>();
        collider.size = size;
        collider.isTrigger = isTrigger;
        return collider;
    }

    static void MainMenuScene()
    {
        // The tag lets Camera.main find this camera, which the tap command needs; it looks along
        // +z from z = -5.
        Obj("MainCamera", tag: "MainCamera", at: new Vector3(0, 1.5f, -5)).AddComponent<Camera>();
        var loading = Obj("LoadingPanel", active: false);
        var mainMenuPanel = Obj("MainMenuPanel");
        var settingPanel = Obj("SettingPanel", active: false);
        var vehiclePanel = Obj("VehicleSelectionPanel", active: false);
        var modePanel = Obj("ModeSelectionPanel", active: false);
        var levelPanel = Obj("LevelSelectionPanel", active: false);
        var areaPanel = Obj("AreaSelectionPanel", active: false);
        // Program.Click finds scripts only on active objects, so these four scripts cannot be
        // clicked until their objects are switched on.
        var vehicleScript = Obj("VehicleSelectionScript", active: false);
        var modeScript = Obj("ModeSelectionScript", active: false);
        var levelScript = Obj("LevelSelectionScript", active: false);
        var areaScript = Obj("MaholSelectionScript", active: false);

        var menuObject = Obj("Menu");
        var menu = Script<MainMenu>(menuObject);
        menu.click = Clip("click");
        menu.SettingsClick = Clip("settings click");
        menu.soundOnButton = Obj("SoundOnButton", mainMenuPanel);
        menu.soundOffButton = Obj("SoundOffButton", mainMenuPanel);
        menu.exitDialog = Obj("ExitDialog", active: false);
        menu.Loading = loading;
        menu.mainMenuPanel = mainMenuPanel;
        menu.vehicleSelectionPanel = vehiclePanel;
        // Both fields hold the MainMenuPanel object itself, so switching either one switches the
        // panel.
        menu.mainMenuScript = mainMenuPanel;
        menu.levelSelectionScript = levelScript;
        menu.vehicleSelectionScript = vehicleScript;
        menu.settingpanel = settingPanel;
        // Tilt starts hidden and touch shown, in line with the stub RCC_Settings, whose
        // accelerometer steering starts false.
        menu.tilthighlight = Obj("TiltHighlight", settingPanel, false);
        menu.touchhighlight = Obj("TouchHighlight", settingPanel);
        // Added without Script, so it gets no AudioSource of its own and sits beside the menu's.
        var quality = menuObject.AddComponent<qualitysetting>();
        quality.lowimage = Obj("LowImage", settingPanel);
        quality.mediumimage = Obj("MediumImage", settingPanel);
        quality.highimage = Obj("HighImage", settingPanel);
        quality.settingpannel = settingPanel;

        var vehicles = Script<VehicleSelection>(vehicleScript);
        vehicles.click = menu.click;
        vehicles.SettingsClick = menu.SettingsClick;
        vehicles.totalEarningTxt = Obj("CashText", vehiclePanel).AddComponent<Text>();
        vehicles.cameraOffset = new Vector3(0, 1.5f, -5);
        vehicles.lockedImage = Obj("LockedImage", vehiclePanel, false);
        vehicles.leftButton = Obj("LeftButton", vehiclePanel);
        vehicles.rightButton = Obj("RightButton", vehiclePanel);
        vehicles.buyBtn = Obj("BuyButton", vehiclePanel, false);
        vehicles.unlockDialog = Obj("UnlockDialog", vehiclePanel, false);
        vehicles.insuficientCash = Obj("InsufficientCashDialog", vehiclePanel, false);
        vehicles.vehicleList = new GameObject[6];
        vehicles.Car_Specs = new Transform[6];
        // Vehicles stand 10 apart along x, so Vehicle3 is at (20, 0, 0); only the first vehicle
        // and its specs start active.
        for (int i = 0; i < 6; i++)
        {
            vehicles.vehicleList[i] = Obj("Vehicle" + (i + 1), vehiclePanel, i == 0, at: new Vector3(i * 10, 0, 0));
            vehicles.Car_Specs[i] = Obj("Specs" + (i + 1), vehiclePanel, i == 0).transform;
        }
        (vehicles.Vehicle2Price, vehicles.Vehicle3Price, vehicles.Vehicle4Price, vehicles.Vehicle5Price, vehicles.Vehicle6Price) = (300, 600, 900, 1200, 1500);
        vehicles.vehcicleselectionPanel = vehiclePanel;
        vehicles.mainMenuPanel = mainMenuPanel;
        vehicles.ModeSelectionPanel = modePanel;
        vehicles.loading = loading;
        vehicles.mainMenuScript = mainMenuPanel;
        vehicles.ModeSelectionScript = modeScript;
        vehicles.vehicleSelectionScript = vehicleScript;

        var modes = Script<ModeSelectionScript>(modeScript);
        modes.click = menu.click;
        modes.loading = loading;
        modes.levelSelectionPanel = levelPanel;
        modes.vehicleSelectionPanel = vehiclePanel;
        modes.levelSelectionScript = levelScript;
        modes.vehicleSelectionScript = vehicleScript;
        modes.ModeSelectionScrip = modeScript;
        modes.ModeSelectionPanel = modePanel;
        modes.MaholSelectionScript = areaScript;
        modes.MaholSelectionPanel = areaPanel;

        // The level buttons stand in a grid in front of the showroom, where the camera looks.
        var levels = Script<LevelSelection>(levelScript);
        levels.click = menu.click;
        levels.levelButton = new Button[20];
        for (int i = 0; i < 20; i++)
        {
            // Five columns 3 apart and four rows: i / 5 gives the row, so LevelButton7 (i = 6)
            // stands at (3, 3, 20), and the rows sit at y = 6, 3, 0 and -3. The boxes are 2 wide,
            // which leaves a gap of 1 between neighbours, so a tap straight along z hits at most
            // one.
            var button = Obj("LevelButton" + (i + 1), levelPanel, at: new Vector3(i % 5 * 3, 6 - i / 5 * 3, 20));
            Box(button, new Vector3(2, 2, 0.1f));
            // The lock image is a child of its button; Show prints it as cleared once its colour's
            // alpha is 0.
            Obj("Lock" + (i + 1), button).AddComponent<Image>();
            levels.levelButton[i] = button.AddComponent<Button>();
        }
        levels.loading = loading;
        levels.lockDialog = Obj("LockDialog", levelPanel, false);
        levels.levelSelectionPanel = levelPanel;
        levels.vehicleSelectionPanel = vehiclePanel;
        levels.mainMenuScript = mainMenuPanel;
        levels.levelSelectionScript = levelScript;
        levels.vehicleSelectionScript = vehicleScript;
        levels.ModeSelectionScript = modeScript;
        levels.ModeSelectionPanel = modePanel;

        var areas = Script<MaholSelection>(areaScript);
        areas.click = menu.click;
        areas.loading = loading;
        areas.MaholSelectionPanel = areaPanel;
        areas.MaholSelectionScript = areaScript;
        areas.ModeSelectionScrip = modeScript;
        areas.ModeSelectionPanel = modePanel;
    }

    // "Level1" and "FreeMode" share one layout: 20 spawn points in a row, each level's parking
    // point 15 ahead of its spawn point, a wall behind them all and a pickup near the first.
    static void LevelScene()
    {
        // The HUD and its points are made before the cars, because each car's KinamaticController
        // takes a reference to this hud.
        var hud = Script<HudCameraScript>(Obj("HUD"));
        hud.click = Clip("click");
        hud.pauseMenu = Obj("PauseMenu", active: false);
        hud.SkipLevelDialog = Obj("SkipLevelDialog", active: false);
        hud.Loading = Obj("LoadingPanel", active: false);
        hud.timeRemaning = Obj("TimerText").AddComponent<Text>();
        // This is the MainCamera of the level scenes, so taps look along +z from (0, 3, -8).
        hud.OutSideCamera = Obj("OutSideCamera", tag: "MainCamera", at: new Vector3(0, 3, -8));
        hud.OutSideCamera.AddComponent<Camera>();
        hud.OutSideCamera.AddComponent<SmoothFollowCSharp>();
        hud.loaderspawnobj = Obj("SpawnPoints");
        hud.parkingPoint = Obj("ParkingPoints");
        for (int i = 0; i < 20; i++)
        {
            // SpawnN sits at x = 30 (N - 1), and its parking is 15 ahead in z. The EndPoint
            // repeats its parent's coordinates because a child's position here is its own world
            // position, not an offset. A car box 4 long at the spawn reaches z = 2, and the
            // trigger, 5 long, starts at z = 12.5, so they do not touch at the start.
            Obj("Spawn" + (i + 1), hud.loaderspawnobj, at: new Vector3(i * 30, 0, 0));
            var parking = Obj("Parking" + (i + 1), hud.parkingPoint, false, at: new Vector3(i * 30, 0, 15));
            Box(Obj("EndPoint", parking, tag: "EndPoint", at: new Vector3(i * 30, 0, 15)), new Vector3(3, 2, 5), true);
        }
        var cars = Obj("Vehicles");
        hud.LoaderList = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // Cars start inactive and tagged Vehicle; activating one wakes its scripts.
            var car = Obj("Car" + (i + 1), cars, false, "Vehicle");
            car.AddComponent<RCC_CarControllerV3>();
            var controller = car.AddComponent<KinamaticController>();
            controller.hudscript = hud;
            // Three child transforms named like Car1BackView, all left at the origin.
            controller.cameraViews = new[] { "Back", "Top", "Driver" }.Select(view => Obj(car.name + view + "View", car).transform).ToArray();
            car.AddComponent<Trig>();
            // The collider sits on the car object itself, so its OnCollisionEnter and
            // OnTriggerEnter reach the KinamaticController and Trig.
            Box(car, new Vector3(2, 1.5f, 4));
            hud.LoaderList[i] = car;
        }
        // The wall spans x from -50 to 650 at z = -20, behind all 20 spawn points (x 0 to 570). It
        // is not a trigger, so a car touching it gets OnCollisionEnter.
        Box(Obj("Wall", tag: "Environment", at: new Vector3(300, 0, -20)), new Vector3(700, 5, 1));
        // The pickup is 10 behind Spawn1. Its half size of 0.5 and a car's half length of 2 leave
        // a gap, so it too starts untouched.
        var pickup = Obj("Pickup", at: new Vector3(0, 0, -10));
        var spin = pickup.AddComponent<ObjectRotation>();
        spin.speed = 90;
        spin.y = true;
        Box(pickup, new Vector3(1, 1, 1), true);
    }

    static void GameOverScene()
    {
        // Every panel and dialog starts inactive; the GameOver object and the two text objects are
        // the active roots.
        var gameOver = Script<GameOver>(Obj("GameOver"));
        gameOver.levelCompleteClip = Clip("level complete");
        gameOver.CrashClip = Clip("crash");
        gameOver.crash = Obj("CrashPanel", active: false);
        gameOver.timeUp = Obj("TimeUpPanel", active: false);
        gameOver.levelComplete = Obj("LevelCompletePanel", active: false);
        gameOver.loading = Obj("LoadingPanel", active: false);
        // timeTxt and earningTxt hold the objects, with a Text added to each, not the Text
        // components themselves.
        gameOver.timeTxt = Obj("TimeText");
        gameOver.timeTxt.AddComponent<Text>();
        gameOver.earningTxt = Obj("EarningText");
        gameOver.earningTxt.AddComponent<Text>();
        gameOver.dialog = Obj("RateUsDialog", active: false);
        gameOver.levelSkippedDialog = Obj("LevelSkippedDialog", active: false);
        // Its parent dialog is inactive, so this text is not active in the hierarchy until the
        // dialog is shown.
        gameOver.skippedLevelText = Obj("SkippedLevelText", gameOver.levelSkippedDialog).AddComponent<Text>();
    }
}
