using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameScenes;
using Object = UnityEngine.Object;

// The other scripts and services, each in a scene of the test's own.
public class ComponentTests : EngineTest
{
    /// <summary>
    /// One object per name, in the given order, so index i of the array matches the i-th name.
    /// </summary>
    static GameObject[] Objects(params string[] names) => names.Select(n => Make(n)).ToArray();

    [Fact]
    public void PlayerPositionKeepsTheCurrentLevelsItemsAndMapAndMovesThePlayer()
    {
        // Set before the scene is built, so the manager sees level 1 from its first frame and the
        // index-1 entries count as current.
        PlayerPositionManager.currentLevel = 1;
        PlayerPositionManager manager = null;
        Play(() =>
        {
            manager = Add<PlayerPositionManager>("PlayerPositionManager");
            manager.levelItems = Objects("Items1", "Items2");
            manager.maps = Objects("Map1", "Map2");
            manager.playerPositions = Objects("Spawn1", "Spawn2");
            // Only the second spawn is moved, to x 7, so the player's x after the frame shows
            // which spawn it was placed at.
            manager.playerPositions[1].transform.position = new Vector3(7f, 0f, 3f);
            manager.playerHolder = Make("Player");
        });
        Host.Frame();
        // Uses == null, so an object that was destroyed counts the same as one that is gone.
        Assert.True(Host.Find("Items1") == null && Host.Find("Map1") == null);
        Assert.True(Shown("Items2") && Shown("Map2"));
        Assert.Equal(7f, Host.Find("Player").transform.position.x);
        // The spawn markers of other levels are expected hidden, not just left in place.
        Assert.False(Shown("Spawn1"));
    }

    [Fact]
    public void AMapMarkerPointsTowardsItsPointUntilThePlayerIsNear()
    {
        // A template whose sprite and MidPoint components are copied into the marker the MapPoint
        // makes.
        var marker = Host.Prefab("Marker");
        marker.AddComponent<SpriteRenderer>();
        marker.AddComponent<MidPoint>();
        Play(() =>
        {
            Make("Player").tag = "Player";
            var point = Add<MapPoint>("MapPoint");
            point.gameObject.AddComponent<SpriteRenderer>();
            point.transform.position = new Vector3(1000f, 0f, 0f);
            point.MapPointMidPoint = marker;
        });
        // The player stays at the origin and the point is at x 1000, so the marker is expected at
        // 250, a quarter of the way along.
        Host.Run(0.04f);
        var point = Host.Find("MapPoint");
        var instance = point.GetComponent<MapPoint>().MapPointMidPointInstance;
        Assert.Equal(250f, instance.transform.position.x, 3);
        Assert.True(instance.GetComponent<SpriteRenderer>().enabled && !point.GetComponent<SpriteRenderer>().enabled);

        // Now the player is 100 from the point, near enough that the marker's sprite hides and the
        // point's own sprite shows instead.
        Host.Find("Player").transform.position = new Vector3(900f, 0f, 0f);
        Host.Frame();
        Assert.True(!instance.GetComponent<SpriteRenderer>().enabled && point.GetComponent<SpriteRenderer>().enabled);

        // Deactivating the point is expected to deactivate its marker instance with it.
        point.SetActive(false);
        Assert.False(instance.activeSelf);
    }

    [Fact]
    public void TheSteeringWheelTurnsWithTheCarsSteeringLessAtSpeed()
    {
        SteeringWheelRotation wheel = null;
        Play(() =>
        {
            wheel = Add<SteeringWheelRotation>("Wheel");
            wheel.steerWheel = Make("SteeringWheel").transform;
            wheel.player = Add<RCC_CarControllerV3>("Car");
            wheel.RB = wheel.player.gameObject.AddComponent<Rigidbody>();
        });
        // Full right steering held for five seconds, with the car's rigidbody at rest.
        Host.SetAxis("Horizontal", 1f);
        Host.Run(5f);
        Assert.InRange(wheel.steerWheelAngle, 300f, 320f);
        // Precision 1 compares to one decimal place, so the wheel's local y rotation must track
        // the stored angle.
        Assert.Equal(wheel.steerWheelAngle, wheel.steerWheel.localRotation.eulerAngles.y, 1);

        // At a speed of 20 the same input settles to a smaller angle, between 140 and 230.
        wheel.RB.velocity = new Vector3(20f, 0f, 0f);
        Host.Run(5f);
        Assert.InRange(wheel.steerWheelAngle, 140f, 230f);
    }

    [Fact]
    public void HelpShowsAtStartHidesAfterSixSecondsAndClicksWaitForTheAnimation()
    {
        GPHelpController help = null;
        Play(() =>
        {
            help = Add<GPHelpController>("Help");
            help.HelpMenu = Make("HelpMenu");
            // The 0.5-second clip length is what the clicks below must wait out.
            help.HelpMenu.AddComponent<Animation>().clip = new AnimationClip { length = 0.5f };
            help.HelpBtn = Make("HelpButton");
            help.CloseBtn = Make("CloseButton");
        });
        Host.Frame();
        Assert.True(help.isHelpShow && !help.HelpBtn.activeSelf && help.CloseBtn.activeSelf);
        // 6.6 seconds passes the six-second limit, so the help hides and its button comes back.
        Host.Run(6.6f);
        Assert.True(!help.isHelpShow && help.HelpBtn.activeSelf && !help.CloseBtn.activeSelf);

        help.gameObject.SendMessage("HelpClick");
        Assert.True(help.isHelpShow);
        // A second click inside the clip's 0.5 seconds is expected to be ignored, so the help
        // stays shown.
        help.gameObject.SendMessage("HelpClick");
        Assert.True(help.isHelpShow);
        // 0.6 seconds outlasts the 0.5-second clip, so the next click is acted on and hides the
        // help.
        Host.Run(0.6f);
        help.gameObject.SendMessage("HelpClick");
        Host.Run(0.6f);
        Assert.True(!help.isHelpShow && help.HelpBtn.activeSelf);
    }

    [Fact]
    public void TutorialHintsFollowTheSavedProgressAndOnlyTheShownOneCompletes()
    {
        // Saved progress of 1 points at the second hint, Hint2, each hint having a one-second
        // delay.
        PlayerPrefs.SetInt("HelpToShow", 1);
        TutotialManager tutorial = null;
        Play(() =>
        {
            tutorial = Add<TutotialManager>("Tutorial");
            tutorial.EnableTutorial = true;
            tutorial.TutorialUIParent = Make("TutorialUI");
            tutorial.Tutorial = Objects("Hint1", "Hint2", "Hint3").Select(h => new TutorialHelp { HelpGO = h, Delay = 1f }).ToArray();
        });
        // 0.9 seconds is short of the delay and 1.1 seconds in total passes it.
        Host.Run(0.9f);
        Assert.False(Shown("Hint2"));
        Host.Run(0.2f);
        Assert.True(Shown("Hint2") && !Shown("Hint1"));

        // Index 0 is not the hint being shown, so completing it changes neither the display nor
        // the saved progress.
        tutorial.TutorialHelpDidCompleted(0);
        Assert.True(Shown("Hint2"));
        Assert.Equal(1, PlayerPrefs.GetInt("HelpToShow"));

        // Completing the shown hint hides it and saves 2; after a further 1.1 seconds, Hint3
        // appears.
        tutorial.TutorialHelpDidCompleted(1);
        Assert.False(Shown("Hint2"));
        Assert.Equal(2, PlayerPrefs.GetInt("HelpToShow"));
        Host.Run(1.1f);
        Assert.True(Shown("Hint3"));
    }

    [Fact]
    public void ADisabledTutorialHidesItsUI()
    {
        // EnableTutorial is left at its default of false here.
        Play(() => Add<TutotialManager>("Tutorial").TutorialUIParent = Make("TutorialUI"));
        Host.Frame();
        Assert.False(Shown("TutorialUI"));
    }

    [Fact]
    public void ReleasingRReloadsTheScene()
    {
        int builds = 0;
        // builds counts how often the scene is built, so a reload shows up as a second build.
        Play(() => { builds++; Add<RCCResetScene>("Reset"); });
        Host.Press(KeyCode.R);
        Host.Frame();
        Assert.Equal(1, builds);
        // Holding R alone does not reload; the reload comes on the frame after it is released.
        Host.Release(KeyCode.R);
        Host.Frame();
        Assert.Equal(2, builds);
    }

    [Fact]
    public void LockedLevelButtonsAreNotInteractableAndStartLevelLoadsLoading()
    {
        // Only level two is unlocked; the buttons stand for levels 2 to 10, so buttons[0] is level
        // two.
        PlayerPrefs.SetInt("levelTwo", 1);
        LevelLockManager manager = null;
        Play(() =>
        {
            manager = Add<LevelLockManager>("LevelLock");
            manager.buttons = Enumerable.Range(2, 9).Select(i => Add<Button>("Level" + i).gameObject).ToArray();
            // Each button gets a child named Lock, so a child count of 0 means its lock was
            // removed.
            foreach (var button in manager.buttons) Make("Lock", button);
            manager.viewSlider = Add<Scrollbar>("Scroll");
            manager.slideValue = 0.6f;
        });
        Host.AddScene("loading", () => { });
        Host.AddScene("startMenu", () => { });
        Host.Frame();
        Assert.Equal(0, manager.buttons[0].transform.childCount);
        Assert.True(manager.buttons[0].GetComponent<Button>().interactable);
        Assert.False(manager.buttons[1].GetComponent<Button>().interactable);
        Assert.Equal(1, manager.buttons[1].transform.childCount);

        // Two steps left of 0.6 end at 1, not past it; one step right then gives 1 − 0.6 = 0.4.
        manager.moveLeft();
        manager.moveLeft();
        Assert.Equal(1f, manager.viewSlider.value);
        manager.moveRight();
        Assert.Equal(0.4f, manager.viewSlider.value, 3);

        // Starting level 3 stores it in the shared static read by PlayerPositionManager, then
        // loads the loading scene on the next frame.
        manager.startLevel(3);
        Host.Frame();
        Assert.Equal(3, PlayerPositionManager.currentLevel);
        Assert.Equal("loading", Host.SceneName);
    }

    [Fact]
    public void LevelLockBackLoadsTheStartMenu()
    {
        // Scene names are matched as written; this scene is registered as startMenu, while jet
        // selection uses StartMenu.
        Play(() => Add<LevelLockManager>("LevelLock").buttons = Enumerable.Range(2, 9).Select(i => Add<Button>("Level" + i).gameObject).ToArray());
        Host.AddScene("startMenu", () => { });
        Object.FindObjectOfType<LevelLockManager>().backToMain();
        Host.Frame();
        Assert.Equal("startMenu", Host.SceneName);
    }

    [Fact]
    public void LoadingShowsProgressAndSwitchesWhenLoaded()
    {
        Play(() =>
        {
            var loading = Add<LoadingManager>("Loading");
            loading.LevelName = "Next";
            loading.loadingSlider = Add<Slider>("Slider");
        });
        Host.AddScene("Next", () => { });
        // After 0.04 seconds the slider reads 0.3 and the scene has not yet switched; 0.1 seconds
        // in total is enough.
        Host.Run(0.04f);
        Assert.Equal(0.3f, Host.Find("Slider").GetComponent<Slider>().value, 3);
        Assert.Equal("Test", Host.SceneName);
        Host.Run(0.06f);
        Assert.Equal("Next", Host.SceneName);
    }

    [Fact]
    public void JetSelectionCyclesThreeJetsAndSavesTheChoice()
    {
        // Time is stopped before the scene is built and is expected back at 1 once the selection
        // scene starts.
        Time.timeScale = 0f;
        SelectionManager manager = null;
        Play(() =>
        {
            manager = Add<SelectionManager>("Selection");
            manager.jets = Objects("Jet1", "Jet2", "Jet3");
            manager.descriptions = Objects("About1", "About2", "About3");
        });
        Host.AddScene("levels", () => { });
        Host.AddScene("StartMenu", () => { });
        Assert.Equal(1f, Time.timeScale);
        // Moving left from the first jet wraps round to the third, with its description; moving
        // right wraps back.
        manager.moveLeft();
        Assert.True(Shown("Jet3") && Shown("About3") && !Shown("Jet1"));
        manager.moveRight();
        Assert.True(Shown("Jet1") && Shown("About1") && !Shown("Jet3"));
        manager.moveRight();
        Assert.True(Shown("Jet2") && !Shown("Jet1"));

        // Choice 2 is saved under selectedJET, and the levels scene loads on the next frame.
        manager.jetSelection(2);
        Host.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("selectedJET"));
        Assert.Equal("levels", Host.SceneName);
    }

    [Fact]
    public void JetSelectionBackLoadsTheStartMenu()
    {
        Play(() => Add<SelectionManager>("Selection"));
        Host.AddScene("StartMenu", () => { });
        Object.FindObjectOfType<SelectionManager>().backToMain();
        Host.Frame();
        Assert.Equal("StartMenu", Host.SceneName);
    }

    [Fact]
    public void TheCameraMovesToItsPositionsByCallAndKeysAndIgnoresOutOfRange()
    {
        CorneaCameraLerping camera = null;
        Play(() =>
        {
            camera = Add<Camera>("Camera").gameObject.AddComponent<CorneaCameraLerping>();
            camera.gameObject.AddComponent<keys>();
            camera.gameObject.AddComponent<spacebar>();
            camera.CameraPositions = Objects("P0", "P1", "P2").Select(p => p.transform).ToArray();
            for (int i = 0; i < 3; i++) camera.CameraPositions[i].position = new Vector3(10f * i, 0f, 0f);
        });
        // The positions are at x 0, 10 and 20. After one frame the camera is only part way to 10;
        // after five seconds it is within 0.2 of it.
        camera.CameraLerp(1);
        Host.Frame();
        Assert.InRange(camera.transform.position.x, 0.01f, 5f);
        Host.Run(5f);
        Assert.InRange(camera.transform.position.x, 9.8f, 10f);

        // Index 3 is past the last position, 2, so the call is ignored and the index stays 1.
        camera.CameraLerp(3);
        Assert.Equal(1, camera.GetCurrentIndex);
        Host.Press(KeyCode.D);
        Host.Frame();
        Assert.Equal(2, camera.GetCurrentIndex);
        // At the last position, moving next leaves the index at 2.
        camera.CameraLerpNext();
        Assert.Equal(2, camera.GetCurrentIndex);
        Host.Press(KeyCode.A);
        Host.Frame();
        Host.Press(KeyCode.A);
        Host.Frame();
        // Two A presses take the index from 2 down to 0, and moving back from 0 leaves it there.
        camera.CameraLerpPrev();
        Assert.Equal(0, camera.GetCurrentIndex);

        // After Space and five seconds, the camera is expected at index 2 and within 0.2 of x 20.
        Host.Press(KeyCode.Space);
        Host.Run(5f);
        Assert.Equal(2, camera.GetCurrentIndex);
        Assert.InRange(camera.transform.position.x, 19.8f, 20f);
    }

    [Fact]
    public void OneMusicManagerSurvivesTheMenuScenesAndGoesElsewhere()
    {
        int loads = 0;
        // Each load of Menu or Selection adds a new MusicManager, named from a running count:
        // Music1, Music2 and so on.
        Host.AddScene("Menu", () => Add<MusicManager>("Music" + ++loads));
        Host.AddScene("Selection", () => Add<MusicManager>("Music" + ++loads));
        Host.AddScene("Gameplay", () => { });
        Host.Start();
        Host.Frame();
        var first = MusicManager.instance;
        // The second manager, Music2, is expected to go, and the first to carry over into the
        // Selection scene.
        Application.LoadLevel(1);
        Host.Run(0.04f);
        Assert.Null(Host.Find("Music2"));
        Assert.Same(first, Host.Find("Music1").GetComponent<MusicManager>());

        // In the Gameplay scene, the surviving manager is destroyed, so it converts to false.
        Application.LoadLevel(2);
        Host.Run(0.04f);
        Assert.False(first);
    }

    [Fact]
    public void ButtonSoundsAreMadeForAssignedClipsAndClicksPlay()
    {
        // Only the button clip is assigned, so the photo audio source is expected never to be
        // made.
        Play(() => Add<SoundController>("Sounds").ButtonAudioClip = new AudioClip());
        Host.Frame();
        var sounds = SoundController.Instance;
        Assert.Null(sounds.photoAudioSource);
        // The made source must start silent, with no play on awake and no loop, until ButtonClick
        // plays it.
        Assert.False(sounds.ButtonAudioSource.isPlaying || sounds.ButtonAudioSource.playOnAwake || sounds.ButtonAudioSource.loop);
        Assert.Equal(AudioRolloffMode.Linear, sounds.ButtonAudioSource.rolloffMode);
        sounds.ButtonClick();
        Assert.True(sounds.ButtonAudioSource.isPlaying);
    }

    [Fact]
    public void AWatchedVideoAddsCoinsOnlyWhenAnAdIsCached()
    {
        PlayerPrefs.SetInt("TotalCoins", 50);
        Play(() => Add<WatchVideoGetCoins>("Video"));
        // With no AdInitializer in the scene yet, watching gives nothing and the total stays at
        // 50.
        Object.FindObjectOfType<WatchVideoGetCoins>().WatchVideoAndGetCoins();
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));

        // Added after the scene was built; from now on a watched video adds 100 coins, giving 150.
        Add<AdInitializer>("Ads");
        Object.FindObjectOfType<WatchVideoGetCoins>().WatchVideoAndGetCoins();
        Assert.Equal(150, PlayerPrefs.GetInt("TotalCoins"));
        // A plain video ad, shown directly, is expected to add no coins.
        VungleAdHandler.ShowVideoAd();
        Assert.Equal(150, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void VungleIsInitialisedOnceAndEveryAdIsLogged()
    {
        // Console output is captured so the ad log lines can be counted.
        var log = new StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(log);
        try
        {
            Host.AddScene("Menu", () => Add<AdInitializer>("Ads"));
            Host.Start();
            AdInitializer.ShowStartButtonPressAdd();
            Application.LoadLevel(0);
            Host.Frame();
            VungleAdHandler.ShowVideoAdCustomized();
        }
        finally
        {
            // Restored in finally, so a failing step does not leave later tests writing into this
            // writer.
            System.Console.SetOut(console);
        }
        string text = log.ToString();
        Assert.Contains("Register Vungle Android ID  With vungle-android-app-id", text);
        // Splitting on a phrase gives one more piece than it has occurrences. Exactly one
        // registration is expected, although the Menu scene with AdInitializer is loaded twice.
        Assert.Equal(1, text.Split("Register Vungle Android ID").Length - 1);
        // One ad comes from the start button and one from the customised call.
        Assert.Equal(2, text.Split("Ad finished").Length - 1);
        Assert.Contains("user: a different user name", text);
    }

    [Fact]
    public void AnAskedUpdateDialogueIsMadeOnceAndItsButtonsCloseItAndRestoreTime()
    {
        var dialogue = Host.Prefab("UpdateDialogue");
        // The text is a child of the template, so each copy of the dialogue gets its own text.
        dialogue.AddComponent<UpdateDialogueHandler>().UpdateText = Add<Text>("UpdateText", dialogue);
        Play(() => Add<UpdateDialogueShowTest>("Shower").UpdateDialogue = dialogue);
        var shower = Object.FindObjectOfType<UpdateDialogueShowTest>();
        Host.Frame();
        // Nothing is made until AdInitializer's static flag asks for it.
        Assert.Null(shower.UpdateDialogueInstance);

        AdInitializer.WillShowUpdateDialogueOnMainMenu = true;
        Time.timeScale = 0f;
        Host.Frame();
        var instance = shower.UpdateDialogueInstance;
        // A second frame must not make a second dialogue while the first still exists.
        Host.Frame();
        Assert.Same(instance, shower.UpdateDialogueInstance);
        Assert.Equal(AdInitializer.UpdateDialogueText, instance.GetComponent<UpdateDialogueHandler>().UpdateText.text);
        // Only the copy's text is filled in; the template's text stays empty.
        Assert.Equal("", dialogue.GetComponent<UpdateDialogueHandler>().UpdateText.text);

        // The update button opens the store page for this app's identifier, sets time back to 1
        // and destroys the dialogue.
        instance.GetComponent<UpdateDialogueHandler>().UpdateButtonPress();
        Host.Frame();
        Assert.Equal("market://details?id=" + Application.identifier, Host.OpenedURL);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(instance);

        // Second round: the flag and the stopped time are set again, and Not Now must close the
        // dialogue and restore time too.
        AdInitializer.WillShowUpdateDialogueOnMainMenu = true;
        Time.timeScale = 0f;
        Host.Run(0.04f);
        shower.UpdateDialogueInstance.GetComponent<UpdateDialogueHandler>().NotNowButtonPressed();
        Host.Frame();
        Assert.False(shower.UpdateDialogueInstance);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheFirstSingletonSurvivesLoadsAndLaterOnesDestroyThemselves()
    {
        int loads = 0;
        // Every load of MainMenu adds a singleton named from a running count. Host.Start makes
        // Singleton1, and reloading scene 0 makes Singleton2.
        Host.AddScene("MainMenu", () => Add<UnitySingleton>("Singleton" + ++loads));
        Host.AddScene("Other", () => Add<UnitySingletonGetTest>("GetTest"));
        Host.Start();
        Application.LoadLevel(0);
        Host.Run(0.04f);
        // The later copy is expected to destroy itself and leave the first as Instance.
        Assert.Null(Host.Find("Singleton2"));
        Assert.Same(Host.Find("Singleton1").GetComponent<UnitySingleton>(), UnitySingleton.Instance);

        Application.LoadLevel(1);
        Host.Frame();
        // Going back to MainMenu from the other scene adds another copy, and Singleton1 must still
        // exist afterwards.
        Object.FindObjectOfType<UnitySingletonGetTest>().GoToMainMenuButtonPressed();
        Host.Frame();
        Assert.Equal("MainMenu", Host.SceneName);
        Assert.NotNull(Host.Find("Singleton1"));
    }

    [Fact]
    public void ASingletonReadBeforeItWakesKeepsItself()
    {
        UnitySingleton singleton = null;
        Play(() =>
        {
            singleton = Add<UnitySingleton>("Singleton");
            // Instance is read while the scene is being built, before the singleton's own Awake
            // has run.
            Add<UnitySingletonGetTest>("GetTest").GetInstance();
        });
        var first = singleton;
        // After a reload, the first singleton must still be alive and still be Instance, not
        // destroyed as a duplicate of itself.
        Application.LoadLevel(0);
        Host.Frame();
        Assert.True(first && first.gameObject);
        Assert.Same(first, UnitySingleton.Instance);
    }

    [Fact]
    public void InstanceMakesASingletonWhenNoneExists()
    {
        Play(() => Add<UnitySingletonGetTest>("GetTest"));
        // No singleton is in the scene, so reading Instance is expected to make one on an object
        // named UnitySingleton.
        Object.FindObjectOfType<UnitySingletonGetTest>().GetInstance();
        Assert.Same(Host.Find("UnitySingleton").GetComponent<UnitySingleton>(), UnitySingleton.Instance);
    }
}
