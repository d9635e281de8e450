/*
 * Walks the example's menu scenes: the main menu, vehicle selection with purchase, and level
 * selection, calling button methods directly or by SendMessage. Each test seeds PlayerPrefs before
 * PlayGame, presses a button, then runs a frame so a requested scene load has happened before
 * Host.SceneName is checked. Saved keys are often read back with a default such as -1, which tells
 * a written 0 apart from a key never set.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameScenes;
using Object = UnityEngine.Object;

// Main menu, vehicle selection and purchase, level selection, through the example's scenes.
public class MainFlowTests : EngineTest
{
    [Fact]
    public void StartButtonShowsCoinsSavesLevelModeLoadsVehicleSelectionAndShowsAnAd()
    {
        // 250 coins show on the label. The start button plays the click sound, saves FreeMode 0,
        // loads VehicleSelection on the next frame and starts one ad.
        PlayerPrefs.SetInt("TotalCoins", 250);
        PlayGame("MainMenu");
        Assert.Equal("250", Label("Coins"));
        int ads = 0;
        Vungle.onAdStartedEvent += () => ads++;

        Object.FindObjectOfType<CustomMainMenuButtons>().startButtonPressed();
        Assert.True(SoundController.Instance.ButtonAudioSource.isPlaying);
        Host.Frame();

        Assert.Equal(0, PlayerPrefs.GetInt("FreeMode", -1));
        Assert.Equal("VehicleSelection", Host.SceneName);
        Assert.Equal(1, ads);
    }

    [Fact]
    public void FreeModeGoesFromVehicleSelectionStraightToGameplay()
    {
        PlayGame("MainMenu");
        // FreeClick saves FreeMode 1; in that mode Play on vehicle selection skips level selection
        // and loads Gameplay.
        Object.FindObjectOfType<CustomMainMenuButtons>().FreeClick();
        Host.Run(0.04f);
        Assert.Equal(1, PlayerPrefs.GetInt("FreeMode"));
        Assert.Equal("VehicleSelection", Host.SceneName);

        Object.FindObjectOfType<VehicleSelection>().playButtonPressed();
        Host.Frame();
        Assert.Equal("Gameplay", Host.SceneName);
    }

    [Fact]
    public void FirstRunSavesDefaultsAndTheSoundToggleSwitchesAndSaves()
    {
        // The first run writes FirstTime 1 and ShowHelp 0 and starts with full volume, the on icon
        // and a checked toggle.
        PlayGame("MainMenu");
        var ui = Object.FindObjectOfType<MainMenuUI>();
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
        Assert.Equal(0, PlayerPrefs.GetInt("ShowHelp", -1));
        Assert.Equal(1f, ui.aListener.GetComponent<AudioSource>().volume);
        Assert.True(ui.SOn.activeSelf && !ui.SOff.activeSelf && ui.soundToggle.isOn);

        // The toggle is switched before the handler runs: unchecked mutes the listener, swaps the
        // icons and saves GameSounds 1, which means muted.
        ui.soundToggle.isOn = false;
        ui.gameObject.SendMessage("SoundToggleClick");
        Assert.Equal(0f, ui.aListener.GetComponent<AudioSource>().volume);
        Assert.True(!ui.SOn.activeSelf && ui.SOff.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("GameSounds"));
    }

    [Fact]
    public void MutedSoundIsRestoredAtStart()
    {
        // A saved GameSounds 1 gives volume 0 and an unchecked toggle at start.
        PlayerPrefs.SetInt("GameSounds", 1);
        PlayGame("MainMenu");
        var ui = Object.FindObjectOfType<MainMenuUI>();
        Assert.Equal(0f, ui.aListener.GetComponent<AudioSource>().volume);
        Assert.False(ui.soundToggle.isOn);
    }

    [Fact]
    public void AnEmptyNameOpensTheDialogAndTypedNamesAreGreetedAndSaved()
    {
        // With no saved name the scene saves Player and opens the full-screen name dialog with the
        // name field.
        PlayGame("MainMenu");
        var ui = Object.FindObjectOfType<MainMenuUI>();
        Assert.Equal("Player", PlayerPrefs.GetString("UserName"));
        Assert.True(ui.EnterNameFullScreen.activeSelf && ui.NameField.activeSelf);

        // Greetings are Hello, two spaces, then the name; the full-screen entry closes its dialog,
        // and the inline entry saves the typed name.
        ui.InputTextFullScreen.text = "Sam";
        ui.gameObject.SendMessage("FullScreenNameController");
        Assert.False(ui.EnterNameFullScreen.activeSelf);
        Assert.Equal("Hello  Sam", ui.HelloNameText.text);

        ui.InputText.text = "Kim";
        ui.gameObject.SendMessage("NameController");
        Assert.Equal("Hello  Kim", ui.HelloNameText.text);
        Assert.Equal("Kim", PlayerPrefs.GetString("UserName"));
    }

    [Fact]
    public void ASavedNameIsGreetedAndCrossClosesTheDialog()
    {
        // A saved name is greeted at start and the inline name field stays hidden; Cross closes
        // the full-screen dialog.
        PlayerPrefs.SetString("UserName", "Ana");
        PlayGame("MainMenu");
        var ui = Object.FindObjectOfType<MainMenuUI>();
        Assert.Equal("Hello  Ana", ui.HelloNameText.text);
        Assert.False(ui.NameField.activeSelf);

        ui.EnterNameFullScreen.SetActive(true);
        ui.gameObject.SendMessage("Cross");
        Assert.False(ui.EnterNameFullScreen.activeSelf);
    }

    [Fact]
    public void SettingsOpenAndCloseAndPlayShowsLoadingAndLoadsLevelSelection()
    {
        PlayGame("MainMenu");
        var ui = Object.FindObjectOfType<MainMenuUI>();
        // Settings opens with the click sound; PlayClick shows the loading panel at once and the
        // load happens on the next frame.
        ui.gameObject.SendMessage("SettingClick");
        Assert.True(ui.Setting.activeSelf && ui.GameSounds.ButtonAudioSource.isPlaying);
        ui.gameObject.SendMessage("BackClick");
        Assert.False(ui.Setting.activeSelf);

        ui.gameObject.SendMessage("PlayClick");
        Assert.True(ui.loading.activeSelf);
        Host.Frame();
        Assert.Equal("LevelSelection", Host.SceneName);
    }

    [Fact]
    public void NextAndPrevMoveTheSelectionCameraAndButtons()
    {
        // Vehicle 0 shows 120 km/h and no Prev button. Next saves index 1, shows 160 km/h and
        // brings the camera to about x 10 within 5 s; with two vehicles, Next hides on the last.
        PlayGame("VehicleSelection");
        var selection = Object.FindObjectOfType<VehicleSelection>();
        Assert.Equal("120 km/h", Label("Speed"));
        Assert.False(Shown("PrevButton"));

        selection.nextButtonPressed();
        Host.Run(5f);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedVehicle"));
        Assert.Equal("160 km/h", Label("Speed"));
        Assert.InRange(Host.Find("Main Camera").transform.position.x, 9.8f, 10f);
        Assert.True(!Shown("NextButton") && Shown("PrevButton"));

        // Prev returns at once to index 0 with its 400 Nm torque and swaps the buttons back; Back
        // loads MainMenu.
        selection.prevButtonPressed();
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedVehicle"));
        Assert.Equal("400 Nm", Label("MaxTorque"));
        Assert.True(Shown("NextButton") && !Shown("PrevButton"));

        selection.backButtonPressed();
        Host.Frame();
        Assert.Equal("MainMenu", Host.SceneName);
    }

    [Fact]
    public void PlayInLevelModeLoadsLevelSelection()
    {
        // With FreeMode unset, Play goes to LevelSelection.
        PlayGame("VehicleSelection");
        Object.FindObjectOfType<VehicleSelection>().playButtonPressed();
        Host.Frame();
        Assert.Equal("LevelSelection", Host.SceneName);
    }

    [Fact]
    public void BuyingALockedVehicleDeductsItsPriceAndKeepsItOwned()
    {
        // The second vehicle is locked and hides Play. Buying with 1500 coins leaves 500, so its
        // price is 1000; label and saved total both update, Play shows, and the lock stays off
        // after moving away and back.
        PlayerPrefs.SetInt("TotalCoins", 1500);
        PlayGame("VehicleSelection");
        var selection = Object.FindObjectOfType<VehicleSelection>();
        selection.nextButtonPressed();
        Assert.True(Host.Find("Vehicle2").GetComponent<VehicleLockController>().LockObject.activeSelf);
        Assert.False(Shown("PlayButton"));

        selection.purchaseVehicle();
        Assert.True(Shown("AreYouSure"));
        selection.yesPressed();

        Assert.False(Shown("AreYouSure"));
        Assert.Equal("500", Label("Coins"));
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCoins"));
        Assert.True(Shown("PlayButton"));
        selection.prevButtonPressed();
        selection.nextButtonPressed();
        Assert.False(Host.Find("Vehicle2").GetComponent<VehicleLockController>().LockObject.activeSelf);
    }

    [Fact]
    public void WithoutEnoughCoinsNothingIsBoughtAndTheScreensClose()
    {
        // 999 is one short of the 1000 price, so the not-enough screen opens instead of the
        // confirm screen; OK closes it and the coins stay.
        PlayerPrefs.SetInt("TotalCoins", 999);
        PlayGame("VehicleSelection");
        var selection = Object.FindObjectOfType<VehicleSelection>();
        selection.nextButtonPressed();
        selection.purchaseVehicle();
        Assert.True(Shown("NotEnoughCoins") && !Shown("AreYouSure"));
        selection.okPressed();
        Assert.False(Shown("NotEnoughCoins"));
        Assert.Equal(999, PlayerPrefs.GetInt("TotalCoins"));

        // At 1000, pressing No after purchaseVehicle hides the confirm screen and spends nothing.
        PlayerPrefs.SetInt("TotalCoins", 1000);
        selection.purchaseVehicle();
        selection.noPressed();
        Assert.False(Shown("AreYouSure"));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void LockedLevelsShowLockedAndCannotBeStartedOpenOnesLoadGameplay()
    {
        // With nothing unlocked only level 0 is open; a locked mission image has alpha 50/255,
        // about 0.196.
        PlayGame("LevelSelection");
        var handler = Object.FindObjectOfType<SelectionSceneHandler>();
        Assert.True(handler.ButtonLocks[1].activeSelf && !handler.ButtonLocks[0].activeSelf);
        Assert.Equal(50f / 255f, handler.LevelMissions[1].GetComponent<Image>().color.a, 3);

        // A locked level still shows its mission text, but the lock text replaces Play and the
        // mission label is nearly transparent.
        handler.LevelDidSelected(1);
        Assert.True(handler.LevelMissions[1].activeSelf && !handler.LevelMissions[0].activeSelf);
        Assert.Equal("Park in the marked spot", Label("MissionText"));
        Assert.True(Shown("LockText") && !Shown("PlayButton"));
        Assert.True(handler.LevelMissionLabel.color.a < 0.1f);

        // Next on an open level saves its index as SelectedLevel and loads Gameplay.
        handler.LevelDidSelected(0);
        Assert.True(!Shown("LockText") && Shown("PlayButton"));
        handler.NextButtonPressed();
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedLevel", -1));
        Assert.Equal("Gameplay", Host.SceneName);
    }

    [Fact]
    public void UnlockedLevelsOpenTheirButtonsAndBackLoadsVehicleSelection()
    {
        // UnlockedLevels 1, the value completing level 0 writes, opens index 1 so it can be
        // played.
        PlayerPrefs.SetInt("UnlockedLevels", 1);
        PlayGame("LevelSelection");
        var handler = Object.FindObjectOfType<SelectionSceneHandler>();
        Assert.False(handler.ButtonLocks[1].activeSelf);
        handler.LevelDidSelected(1);
        Assert.True(Shown("PlayButton"));

        handler.BackButtonPressed();
        Host.Frame();
        Assert.Equal("VehicleSelection", Host.SceneName);
    }
}
