/*
 * Drives the example's Gameplay scene through its controller, trigger messages and menu methods,
 * then checks labels, saved preferences, time scale and started ads. Each test writes PlayerPrefs
 * before PlayGame so the scene reads them while starting, then advances time with Host.Run or
 * Host.Frame before asserting. Shown, Label and Add are imported statically from GameScenes. The
 * base class clears objects, prefs and statics before every test, so each one begins from level 0,
 * vehicle 0, level mode and zero coins unless it sets otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameScenes;
using Object = UnityEngine.Object;

// The gameplay scene, through the example's scene.
public class GameplayTests : EngineTest
{
    /// <summary>
    /// Expression-bodied, so each access reads the controller's static instance again and follows
    /// whichever Gameplay scene is current.
    /// </summary>
    static GamePlayController Game => GamePlayController.Instance;

    /// <summary>
    /// Calls the zone's OnTriggerEnter handlers directly with the other object's collider, so a
    /// checkpoint or parking zone reacts without a physics step moving anything into it.
    /// </summary>
    static void Enter(string zone, string collider) => Host.Find(zone).SendMessage("OnTriggerEnter", Host.Find(collider).GetComponent<Collider>());

    [Fact]
    public void LevelModeKeepsTheSelectedLevelAndVehicleAndStartsTheLevel()
    {
        // With no prefs set, the scene starts level 0 with vehicle 0 in level mode; the unselected
        // level and vehicle are absent, the timer shows 02:00 and three assets are counted.
        PlayGame("Gameplay");
        Assert.NotNull(Object.FindObjectOfType<EnviormentSetting>());
        Assert.True(Shown("Level1") && Host.Find("Level2") == null);
        Assert.Same(Host.Find("Vehicle1"), Game.SelectedVehicle);
        Assert.Null(Host.Find("Vehicle2"));
        Assert.Equal("Pass the checkpoints in order", Label("ObjectiveText"));
        Assert.Equal("Checkpoints", Label("MainObjectiveText"));
        Assert.Equal("02:00", Label("TimerText"));
        Assert.True(Shown("Cargo0") && !Shown("Cargo1"));
        Assert.Equal("3 / 3", Label("AssetsText"));
    }

    [Fact]
    public void TheSecondLevelPlacesTheSecondVehicleOnItsStartAndHasNoAssets()
    {
        // Index 1 selects the second level and second vehicle; the car is expected at x = 100, the
        // timer at 01:30, and the asset counter hidden.
        PlayerPrefs.SetInt("SelectedLevel", 1);
        PlayerPrefs.SetInt("SelectedVehicle", 1);
        PlayGame("Gameplay");
        Assert.Null(Host.Find("Level1"));
        Assert.Same(Host.Find("Vehicle2"), Game.SelectedVehicle);
        Assert.Equal(100f, Game.SelectedVehicle.transform.position.x);
        Assert.Equal("01:30", Label("TimerText"));
        Assert.False(Shown("AssetsCount"));
    }

    [Fact]
    public void FreeModePutsTheVehicleOnAFreePositionWithNoMapTimerOrAssets()
    {
        // Free mode puts the car at one of two spots, x 0 or 50, and hides the map, timer and
        // asset count.
        PlayerPrefs.SetInt("FreeMode", 1);
        PlayGame("Gameplay");
        Assert.Contains(Game.SelectedVehicle.transform.position.x, new[] { 0f, 50f });
        Assert.Null(Host.Find("Vehicle2"));
        Assert.False(Shown("Map") || Shown("TimerController") || Shown("AssetsCount"));
    }

    [Fact]
    public void TheTimerCountsDownAndAtZeroTimeIsUpOnce()
    {
        PlayGame("Gameplay");
        // Ad starts are counted through the Vungle event once the handler has been initialised.
        VungleAdHandler.Initialize();
        int ads = 0;
        Vungle.onAdStartedEvent += () => ads++;
        // Thirty seconds in 0.5 s steps take 02:00 down to 01:30.
        Host.Run(30f, 0.5f);
        Assert.Equal("01:30", Label("TimerText"));
        Assert.False(Shown("TimesUp"));

        // Ninety more seconds reach zero: TimesUp shows and time is slowed to 0.0001 rather than
        // stopped, and another second of steps yields exactly one ad, so time-up fires once.
        Host.Run(90f, 0.5f);
        Assert.Equal("00:00", Label("TimerText"));
        Assert.True(Shown("TimesUp"));
        Assert.Equal(0.0001f, Time.timeScale);
        Host.Run(1f, 0.5f);
        Assert.Equal(1, ads);
    }

    [Fact]
    public void LosingEveryAssetFailsTheLevel()
    {
        PlayGame("Gameplay");
        // Each ResetTarget costs one asset: 3 to 2 does not fail the level, and after two more the
        // count reads 0 / 3 and LevelFailed shows.
        Game.ResetTarget();
        Assert.Equal("2 / 3", Label("AssetsText"));
        Assert.False(Shown("LevelFailed"));
        Game.ResetTarget();
        Game.ResetTarget();
        Assert.Equal("0 / 3", Label("AssetsText"));
        Assert.True(Shown("LevelFailed"));
    }

    [Fact]
    public void CheckpointsArePassedInOrderAndTheFinalOneCompletesTheLevel()
    {
        PlayGame("Gameplay");
        // Only the first checkpoint is shown at the start; each later one appears after the
        // previous is passed.
        Assert.True(Shown("CheckPoint1") && !Shown("CheckPoint2") && !Shown("CheckPoint3"));
        Assert.Equal("0 / 3", Label("CheckPointText"));

        // Passing hides the checkpoint's renderer at once; within 0.3 s the next shows, the count
        // is 1 / 3 and the timer reads 01:00, and by 0.5 s the passed object is gone.
        Enter("CheckPoint1", "CarCollider");
        Assert.False(Host.Find("CheckPoint1").GetComponent<Renderer>().enabled);
        Host.Run(0.3f);
        Assert.True(Shown("CheckPoint2"));
        Assert.Equal("1 / 3", Label("CheckPointText"));
        Assert.Equal("01:00", Label("TimerText"));
        Host.Run(0.2f);
        Assert.Null(Host.Find("CheckPoint1"));

        // The second checkpoint does not finish the level; the third, the last, brings up
        // LevelComplete.
        Enter("CheckPoint2", "CarCollider");
        Host.Run(0.3f);
        Assert.False(Shown("LevelComplete"));
        Enter("CheckPoint3", "CarCollider");
        Host.Run(0.3f);
        Assert.Equal("3 / 3", Label("CheckPointText"));
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void OnlyTheCarColliderPassesACheckpoint()
    {
        PlayGame("Gameplay");
        // PlayerCollider leaves the checkpoint visible and the count at 0 / 3, so only CarCollider
        // passes it.
        Enter("CheckPoint1", "PlayerCollider");
        Host.Run(0.3f);
        Assert.True(Host.Find("CheckPoint1").GetComponent<Renderer>().enabled);
        Assert.Equal("0 / 3", Label("CheckPointText"));
    }

    [Fact]
    public void CompletingALevelPaysCoinsOpensTheNextLevelAndShowsTheScreen()
    {
        // 100 saved coins become 600, so a level pays 500; UnlockedLevels goes from unset to 1,
        // the manager's audio plays, time stops at 0 and one ad starts.
        PlayerPrefs.SetInt("TotalCoins", 100);
        PlayGame("Gameplay");
        VungleAdHandler.Initialize();
        int ads = 0;
        Vungle.onAdStartedEvent += () => ads++;
        Game.GameComplete();
        Assert.Equal(600, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.True(Shown("LevelComplete"));
        Assert.True(Host.Find("GameManager").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, ads);
    }

    [Fact]
    public void CompletingNeverLocksLevelsAgainAndFreeModeOpensNone()
    {
        // With three levels already open, finishing level 0 leaves the value at 3 instead of
        // writing 1.
        PlayerPrefs.SetInt("UnlockedLevels", 3);
        PlayGame("Gameplay");
        Game.GameComplete();
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevels"));

        // Host.Reset clears prefs and the scene, so the free-mode run starts from 0 coins: it pays
        // the same 500 but never writes UnlockedLevels.
        Host.Reset();
        PlayerPrefs.SetInt("FreeMode", 1);
        PlayGame("Gameplay");
        Game.GameComplete();
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevels", 0));
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void ParkingFillsTheBarOverFiveSecondsThenCompletesTheLevel()
    {
        PlayerPrefs.SetInt("SelectedLevel", 1);
        // Parking lives on the second level. PlayerCollider starts it; at 2.5 s the bar is half
        // full (2.5 / 5), at 5.1 s the bar is gone but LevelComplete is still off, and it shows
        // within the next 0.5 s.
        PlayGame("Gameplay");
        Assert.False(Shown("ParkingBar"));
        Enter("ParkingZone", "PlayerCollider");
        Host.Run(2.5f);
        Assert.True(Shown("ParkingBar"));
        Assert.Equal(0.5f, Host.Find("ParkingBar").GetComponent<Image>().fillAmount, 2);
        Host.Run(2.6f);
        Assert.False(Shown("ParkingBar"));
        Assert.False(Shown("LevelComplete"));
        Host.Run(0.5f);
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void LeavingTheParkingZoneCancelsAndOtherCollidersDoNotPark()
    {
        PlayerPrefs.SetInt("SelectedLevel", 1);
        PlayGame("Gameplay");
        // CarCollider does not start parking, unlike at checkpoints.
        Enter("ParkingZone", "CarCollider");
        Assert.False(Shown("ParkingBar"));
        Enter("ParkingZone", "PlayerCollider");
        Host.Run(4f);
        // The exit is sent with CarCollider, not the collider that entered, and still cancels: the
        // bar hides and six more seconds never complete the level.
        Host.Find("ParkingZone").SendMessage("OnTriggerExit", Host.Find("CarCollider").GetComponent<Collider>());
        Assert.False(Shown("ParkingBar"));
        Host.Run(6f);
        Assert.False(Shown("LevelComplete"));
    }

    [Fact]
    public void GameplayButtonsResetTheCarHideHelpAndCloseTheObjective()
    {
        PlayGame("Gameplay");
        var car = Game.SelectedVehicle.transform;
        // Tilted 80° on z and moving: resetVehicle keeps the 90° yaw, levels the roll, sets height
        // 1 and stops the body.
        car.rotation = Quaternion.Euler(new Vector3(0f, 90f, 80f));
        car.GetComponent<Rigidbody>().velocity = new Vector3(5f, 0f, 0f);
        Game.resetVehicle();
        Assert.Equal(0f, Quaternion.Angle(car.rotation, Quaternion.Euler(new Vector3(0f, 90f, 0f))), 1);
        Assert.Equal(1f, car.position.y);
        Assert.Equal(0f, car.GetComponent<Rigidbody>().velocity.magnitude);

        // CameraSwitch hides the camera help and saves 11 under firstTimeHelp.
        Game.CameraSwitch();
        Assert.False(Shown("CameraHelp"));
        Assert.Equal(11, PlayerPrefs.GetInt("firstTimeHelp"));

        // Time is stopped first so the check shows closeObjective sets it back to 1.
        Time.timeScale = 0f;
        Game.closeObjective();
        Assert.False(Shown("ObjectiveScreen"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheEnvironmentStartsGreenAndFlipsToSnowAndBack()
    {
        PlayGame("Gameplay");
        var setting = Object.FindObjectOfType<EnviormentSetting>();
        var road = setting.Road[0].GetComponent<Renderer>();
        Assert.Equal("GreenRoad", road.material.name);
        Assert.False(setting.Snow.activeSelf);

        // Each call flips the road material between the green and snow ones and turns the snow and
        // blackout objects on, then snow off again.
        setting.ChangeEnviorment();
        Assert.Equal("SnowRoad", road.material.name);
        Assert.True(setting.Snow.activeSelf && setting.BlackOut.activeSelf);
        setting.ChangeEnviorment();
        Assert.Equal("GreenRoad", road.material.name);
        Assert.False(setting.Snow.activeSelf);
    }

    [Fact]
    public void PauseAndResultMenusStopAndRestoreTime()
    {
        PlayGame("Gameplay");
        var manager = Object.FindObjectOfType<GameManager>();
        Assert.False(Shown("PauseMenu") || Shown("LevelFailed") || Shown("LevelComplete"));
        // Pause and resume set time to 0 and 1; levelFailed stops time and plays the manager's
        // audio.
        manager.pauseGame();
        Assert.True(Shown("PauseMenu"));
        Assert.Equal(0f, Time.timeScale);
        manager.resumeGame();
        Assert.False(Shown("PauseMenu"));
        Assert.Equal(1f, Time.timeScale);

        manager.levelFailed();
        Assert.True(Shown("LevelFailed") && manager.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0f, Time.timeScale);

        // The reload takes effect on the next frame; a new GameManager instance shows the scene
        // was rebuilt, with time back at 1.
        manager.restartGame();
        Host.Frame();
        Assert.Equal("Gameplay", Host.SceneName);
        Assert.NotSame(manager, Object.FindObjectOfType<GameManager>());
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void NextLevelUnlocksTheNextKeyAndLoadsLoadingAndBackLoadsTheStartMenu()
    {
        PlayGame("Gameplay");
        // Empty scenes under these names give nextLevel and backToMain something to load.
        Host.AddScene("loading", () => { });
        Host.AddScene("startMenu", () => { });
        // nextLevel raises currentLevel by one (1 to 2), saves 1 under levelThere and loads the
        // loading scene.
        PlayerPositionManager.currentLevel = 1;
        Object.FindObjectOfType<GameManager>().nextLevel();
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("levelThere"));
        Assert.Equal(2, PlayerPositionManager.currentLevel);
        Assert.Equal("loading", Host.SceneName);

        PlayGame("Gameplay");
        Object.FindObjectOfType<GameManager>().backToMain();
        Host.Frame();
        Assert.Equal("startMenu", Host.SceneName);
    }

    [Fact]
    public void TheDestinationCompletesTheLevelForItsTagOnly()
    {
        PlayGame("Gameplay");
        // The destination compares what hits it with its Tag value; a collision from
        // PlayerCollider is ignored and one from CarCollider completes the level.
        var destination = Add<DestinationManager>("Destination");
        destination.Tag = "Car Collider";
        Host.Frame();
        destination.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Host.Find("PlayerCollider") });
        Assert.False(Shown("LevelComplete"));
        destination.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Host.Find("CarCollider") });
        Assert.True(Shown("LevelComplete"));

        // With the screen hidden again, a trigger entry by CarCollider completes the level too, so
        // both the collision and trigger paths work.
        Host.Find("LevelComplete").SetActive(false);
        Enter("Destination", "CarCollider");
        Assert.True(Shown("LevelComplete"));
    }
}
