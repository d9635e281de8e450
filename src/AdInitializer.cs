using UnityEngine;

/// <summary>
/// Lives in the first scene: initialises Vungle once and shows the game's ads when one is cached.
/// </summary>
public class AdInitializer : MonoBehaviour
{
    public static string UpdateDialogueText = "A new version of the game is available. Update now?";
    public static bool WillShowUpdateDialogueOnMainMenu;
    static int VideoRewardCoins = 100;
    static bool isInitialized;

    void Awake()
    {
        // Returning to the first scene makes a new AdInitializer, so the flag is static.
        if (!isInitialized)
        {
            isInitialized = true;
            VungleAdHandler.Initialize();
        }
    }

    static void ShowVideoAd()
    {
        if (VungleAdHandler.HasCachedAd())
        {
            VungleAdHandler.ShowVideoAd();
        }
    }

    public static void ShowStartButtonPressAdd()
    {
        ShowVideoAd();
    }

    public static void ShowGameCompleteScreenAdd()
    {
        ShowVideoAd();
    }

    public static void ShowGameFaillScreenAdd()
    {
        ShowVideoAd();
    }

    public static void ShowUnityAdIncentivizedGetCoins()
    {
        if (VungleAdHandler.HasCachedAd())
        {
            Vungle.onAdFinishedEvent += RewardCoins;
            VungleAdHandler.ShowVideoAdIncentivized();
        }
    }

    static void RewardCoins(AdFinishedEventArgs args)
    {
        Vungle.onAdFinishedEvent -= RewardCoins;
        // Only a video watched to the end earns the coins.
        if (args.IsCompletedView)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + VideoRewardCoins);
        }
    }

    public static void RateUsButtonPress()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
