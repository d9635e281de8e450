/*
 * Shows the saved coin total on the main menu. Both buttons set the FreeMode preference before
 * loading vehicle selection: 0 for the start button, which also requests an ad, and 1 for free
 * mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomMainMenuButtons : MonoBehaviour
{
    public Text TotalCoins;

    void Start()
    {
        int totalcoins = PlayerPrefs.GetInt("TotalCoins");
        TotalCoins.text = totalcoins.ToString();
    }
    // start button click
    public void startButtonPressed() 
    {
        SoundController.Instance.ButtonClick();
        PlayerPrefs.SetInt("FreeMode", 0);
        MASHApplication.LoadLevel("VehicleSelection");
        AdInitializer.ShowStartButtonPressAdd();
    }
    public void FreeClick() 
    {
        SoundController.Instance.ButtonClick();
        PlayerPrefs.SetInt("FreeMode", 1);
        MASHApplication.LoadLevel("VehicleSelection");
    }
}
