using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the objects each of the game's scenes would hold, with the game's own
/// components and their fields handed in as a scene would. Art is left out: plain objects.
/// </summary>
public static class GameScenes
{
    public static void Register()
    {
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("VehicleSelection", VehicleSelection);
        Host.AddScene("LevelSelection", LevelSelection);
        Host.AddScene("Gameplay", Gameplay);
    }

    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    public static T Add<T>(string name, GameObject parent = null) where T : Component => Make(name, parent).AddComponent<T>();

    public static string Label(string name) => Host.Find(name).GetComponent<Text>().text;

    public static bool Shown(string name) => Host.Find(name).activeInHierarchy;

    static AudioClip Clip(string name) => new AudioClip { name = name, length = 0.5f };

    static void MainMenu()
    {
        Add<AdInitializer>("AdInitializer");
        var sounds = Add<SoundController>("SoundController");
        sounds.ButtonAudioClip = Clip("Click");
        var music = Add<AudioSource>("Music");
        music.gameObject.AddComponent<AudioListener>();
        var menu = Make("MainMenu");
        menu.AddComponent<CustomMainMenuButtons>().TotalCoins = Add<Text>("Coins", menu);
        var ui = menu.AddComponent<MainMenuUI>();
        ui.GameSounds = sounds;
        ui.aListener = music.GetComponent<AudioListener>();
        ui.Setting = Make("Settings", menu);
        ui.soundToggle = Add<Toggle>("SoundToggle", ui.Setting);
        ui.SOn = Make("SoundOn", ui.Setting);
        ui.SOff = Make("SoundOff", ui.Setting);
        ui.NameField = Make("NameField", menu);
        ui.InputText = Add<Text>("NameInput", ui.NameField);
        ui.HelloNameText = Add<Text>("Hello", menu);
        ui.EnterNameFullScreen = Make("EnterNameFullScreen", menu);
        ui.InputTextFullScreen = Add<Text>("FullScreenNameInput", ui.EnterNameFullScreen);
        ui.loading = Make("Loading", menu);
    }

    static void VehicleSelection()
    {
        var camera = Add<Camera>("Main Camera").gameObject.AddComponent<CorneaCameraLerping>();
        camera.CameraPositions = new[] { Make("CameraPosition1").transform, Make("CameraPosition2").transform };
        camera.CameraPositions[1].position = new Vector3(10f, 0f, 0f);
        var selection = Add<VehicleSelection>("VehicleSelection");
        var play = Make("PlayButton");
        Host.Set(selection, "nextButton", Make("NextButton"));
        Host.Set(selection, "prevButton", Make("PrevButton"));
        Host.Set(selection, "areYouSureScreen", Make("AreYouSure", null, false));
        Host.Set(selection, "notEnoughCoinsScreen", Make("NotEnoughCoins", null, false));
        Host.Set(selection, "coins", Add<Text>("Coins"));
        var texts = new object[] { Add<Text>("Speed"), Add<Text>("MaxTorque"), Add<Text>("MinTorque") };
        var vehicles = new GameObject[2];
        for (int i = 0; i < vehicles.Length; i++)
        {
            vehicles[i] = Make("Vehicle" + (i + 1));
            var specs = vehicles[i].AddComponent<VehicleSpecs>();
            Host.Set(specs, "maxSpeed", (120 + 40 * i) + " km/h");
            Host.Set(specs, "minEngineTorque", (200 + 100 * i) + " Nm");
            Host.Set(specs, "maxEngineTorque", (400 + 200 * i) + " Nm");
            Host.Set(specs, "speedText", texts[0]);
            Host.Set(specs, "maxTorqueText", texts[1]);
            Host.Set(specs, "minTorqueText", texts[2]);
            var vehicleLock = vehicles[i].AddComponent<VehicleLockController>();
            vehicleLock.price = 1000 * i;
            vehicleLock.LockObject = Make("Lock", vehicles[i]);
            vehicleLock.PlayButton = play;
        }
        Host.Set(selection, "vehicles", vehicles);
    }

    static void LevelSelection()
    {
        var handler = Add<SelectionSceneHandler>("SelectionSceneHandler");
        handler.MissionsGO = Make("Missions");
        handler.ButtonsGO = Make("Buttons");
        for (int i = 1; i <= 2; i++)
        {
            Add<Image>("Mission" + i, handler.MissionsGO);
            Make("Lock", Make("Level" + i, handler.ButtonsGO));
        }
        handler.LevelMissionTexts = new[] { "Drive through every checkpoint", "Park in the marked spot" };
        handler.LevelMissionLabel = Add<Text>("MissionText");
        handler.LockText = Make("LockText");
        handler.PlayButton = Make("PlayButton");
    }

    static void Gameplay()
    {
        var manager = Add<GameManager>("GameManager");
        manager.gameObject.AddComponent<AudioSource>();
        manager.pauseMenu = Make("PauseMenu");
        manager.levelFailedMenu = Make("LevelFailed");
        manager.levelCompleteMenu = Make("LevelComplete");
        manager.levelCompleteSound = Clip("Complete");
        manager.levelFailSound = Clip("Fail");

        var game = Add<GamePlayController>("GamePlayController");
        var environment = Host.Prefab("Environment");
        var setting = environment.AddComponent<EnviormentSetting>();
        setting.Road = new[] { Make("Road", environment) };
        setting.Ground = new[] { Make("Ground", environment) };
        foreach (var part in new[] { setting.Road[0], setting.Ground[0] }) part.AddComponent<Renderer>();
        setting.GreenRoad = new Material { name = "GreenRoad" };
        setting.SnowRoad = new Material { name = "SnowRoad" };
        setting.Snow = Make("Snow", environment);
        setting.BlackOut = Make("BlackOut", environment);
        Host.Set(game, "environment", environment);

        game.timer = Add<Timer>("TimerController");
        game.timer.TimerText = Add<Text>("TimerText", game.timer.gameObject);
        Host.Set(game, "timerController", game.timer.gameObject);
        Host.Set(game, "map", Make("Map"));
        Host.Set(game, "RCCCamera", Make("RCCCamera"));
        Host.Set(game, "changeCameraHelp", Make("CameraHelp"));
        Host.Set(game, "ObjectiveScreen", Make("ObjectiveScreen"));
        Host.Set(game, "TimesUpController", Make("TimesUp", null, false));
        game.BlackOut = Make("BlackOut");
        game.AssetsCount = Make("AssetsCount");
        game.TargetText = Add<Text>("AssetsText", game.AssetsCount);
        game.ObjectiveText = Add<Text>("ObjectiveText");
        game.MainObjectiveText = Add<Text>("MainObjectiveText");
        game.EarnedCoinText = Add<Text>("EarnedCoinText");
        game.FreePositions = new[] { Make("FreePosition1"), Make("FreePosition2") };
        game.FreePositions[1].transform.position = new Vector3(50f, 0f, 50f);

        game.Vehicles = new GameObject[2];
        for (int i = 0; i < game.Vehicles.Length; i++)
        {
            var vehicle = Make("Vehicle" + (i + 1), null, false);
            vehicle.AddComponent<RCC_CarControllerV3>();
            vehicle.AddComponent<Rigidbody>();
            var assets = Make("Assets", vehicle);
            for (int group = 0; group < 2; group++)
            {
                var cargo = Make("Cargo" + group, assets);
                for (int box = 0; box < 3 + group; box++) Make("Box" + box, cargo);
            }
            Make("CarCollider", vehicle).AddComponent<Collider>().gameObject.tag = "Car Collider";
            Make("PlayerCollider", vehicle).AddComponent<Collider>().gameObject.tag = "playerCollider";
            game.Vehicles[i] = vehicle;
        }

        var checkPointLevel = Make("Level1", null, false);
        var handler = Add<CheckPointHander>("CheckPoints", checkPointLevel);
        handler.CheckPointTarget = Make("CheckPointTarget", checkPointLevel);
        handler.TargetText = Add<Text>("CheckPointText", handler.CheckPointTarget);
        handler.CheckPoints = new GameObject[3];
        for (int i = 2; i >= 0; i--)
        {
            var checkPoint = Add<CheckPointController>("CheckPoint" + (i + 1), handler.gameObject);
            checkPoint.gameObject.AddComponent<Renderer>();
            checkPoint.CPH = handler;
            checkPoint.ChTimer = game.timer;
            checkPoint.NextCPTime = 60f;
            checkPoint.isFinal = i == 2;
            checkPoint.NextCheckPoint = i == 2 ? null : handler.CheckPoints[i + 1];
            handler.CheckPoints[i] = checkPoint.gameObject;
        }

        var parkingLevel = Make("Level2", null, false);
        var parking = Add<ParkingController>("ParkingZone", parkingLevel);
        parking.ParkingImage = Add<Image>("ParkingBar", parkingLevel).gameObject;

        game.Levels = new[]
        {
            new LevelInfoRickShaw { levelObject = checkPointLevel, playerPosition = Make("Start1", checkPointLevel).transform, LTime = 120f, selectedAssetsIndex = 0, LevelHelpText = "Pass the checkpoints in order", ObjectiveText = "Checkpoints" },
            new LevelInfoRickShaw { levelObject = parkingLevel, playerPosition = Make("Start2", parkingLevel).transform, LTime = 90f, selectedAssetsIndex = -1, LevelHelpText = "Stop inside the parking zone", ObjectiveText = "Parking" }
        };
        game.Levels[1].playerPosition.position = new Vector3(100f, 0f, 20f);
    }
}
