using System;
using Object = UnityEngine.Object;
using UnityEngine;
using UnityEngine.UI;
using static GameScenes;

/// <summary>
/// Plays the game as a player would: clicks (the handler a button calls), the triggers a car hits,
/// and frames between them. Every printed result is read back from the game's objects or PlayerPrefs.
/// </summary>
public static class Program
{
    static void Step(string text) => Console.WriteLine("> [" + Host.SceneName + "] " + text);

    public static void Main()
    {
        GameScenes.Register();
        Host.Start();
        Host.Frame();
        Step("coins " + Label("Coins") + ", name dialog shown: " + Shown("EnterNameFullScreen"));

        Host.Find("FullScreenNameInput").GetComponent<Text>().text = "Sam";
        Host.Find("MainMenu").SendMessage("FullScreenNameController");
        Step("greeting \"" + Label("Hello") + "\", saved name " + PlayerPrefs.GetString("UserName"));

        Object.FindObjectOfType<CustomMainMenuButtons>().startButtonPressed();
        Host.Run(0.04f);
        var selection = Object.FindObjectOfType<VehicleSelection>();
        Step("coins " + Label("Coins") + ", vehicle " + PlayerPrefs.GetInt("SelectedVehicle") + ", speed " + Label("Speed") + ", play button: " + Shown("PlayButton"));

        selection.nextButtonPressed();
        Step("vehicle " + PlayerPrefs.GetInt("SelectedVehicle") + ", speed " + Label("Speed") + ", locked: " + Host.Find("Vehicle2").transform.GetChild(0).gameObject.activeSelf + ", play button: " + Shown("PlayButton") + ", next button: " + Shown("NextButton"));

        selection.purchaseVehicle();
        Step("buy it: not enough coins shown: " + Shown("NotEnoughCoins") + ", are you sure shown: " + Shown("AreYouSure"));

        selection.okPressed();
        selection.prevButtonPressed();
        Step("back to vehicle " + PlayerPrefs.GetInt("SelectedVehicle") + ", play button: " + Shown("PlayButton"));

        selection.playButtonPressed();
        Host.Run(0.04f);
        var levels = Object.FindObjectOfType<SelectionSceneHandler>();
        levels.LevelDidSelected(1);
        Step("level 2: \"" + Label("MissionText") + "\", lock text: " + Shown("LockText") + ", play button: " + Shown("PlayButton"));

        levels.LevelDidSelected(0);
        Step("level 1: \"" + Label("MissionText") + "\", lock text: " + Shown("LockText") + ", play button: " + Shown("PlayButton"));

        levels.NextButtonPressed();
        Host.Run(0.06f);
        Step("objective \"" + Label("MainObjectiveText") + ": " + Label("ObjectiveText") + "\", timer " + Label("TimerText") + ", checkpoints " + Label("CheckPointText") + ", assets " + Label("AssetsText"));

        Object.FindObjectOfType<GamePlayController>().closeObjective();
        Host.Run(5f);
        Step("after 5 s the timer shows " + Label("TimerText"));

        var car = Host.Find("CarCollider").GetComponent<Collider>();
        for (int i = 1; i <= 3; i++)
        {
            Host.Find("CheckPoint" + i).SendMessage("OnTriggerEnter", car);
            Host.Run(0.3f);
            Step("checkpoint " + i + " passed: checkpoints " + Label("CheckPointText") + ", timer " + Label("TimerText"));
        }

        Step("level complete shown: " + Shown("LevelComplete") + ", coins " + PlayerPrefs.GetInt("TotalCoins") + ", unlocked levels up to " + (PlayerPrefs.GetInt("UnlockedLevels") + 1));
    }
}
