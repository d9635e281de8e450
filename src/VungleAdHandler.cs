/*
 * Wraps the Vungle SDK in static calls that register the app IDs from MASHSettings and check for
 * and play video ads. Initialize must run first; it calls Vungle.init and then attaches logging
 * handlers for ad start, finish, playable changes and log messages.
 */
using UnityEngine;

public class VungleAdHandler
{
    public static void Initialize()
    {
        Debug.Log(@"Register Vungle Android ID  With " + MASHSettings.getVUNGLE_APP_ID_ANDROID());
        Debug.Log(@"Register Vungle iOS ID  With " + MASHSettings.getVUNGLE_APP_ID_IOS());

        Vungle.init(MASHSettings.getVUNGLE_APP_ID_ANDROID(), MASHSettings.getVUNGLE_APP_ID_IOS(), "vungleTest");

        // InitializeHandlers uses +=, so each call to Initialize adds another copy of every
        // logging handler.
        InitializeHandlers();
    }

    public static bool HasCachedAd()
    {
        return Vungle.isAdvertAvailable();
    }

    public static void ShowVideoAd()
    {
        
        // The three Show methods differ only in the incentivized flag and the user string passed
        // to playAd; all three pass 6.
        Vungle.playAd(false, string.Empty,6);
    }

    public static void ShowVideoAdIncentivized()
    {
        
        Vungle.playAd(true, "example user name", 6);
    }

    public static void ShowVideoAdCustomized()
    {
        
        Vungle.playAd(false, "a different user name", 6);
    }
    public static void InitializeHandlers()
    {
        Vungle.onAdStartedEvent += () =>
        {
            Debug.Log("Ad event is starting!  Pause your game  animation or sound here.");
        };

        Vungle.onAdFinishedEvent += (args) =>
        {
            Debug.Log("Ad finished - watched time:" + args.TimeWatched + ", total duration:" + args.TotalDuration + ", was call to action clicked:" +
                args.WasCallToActionClicked + ", is completed view:" + args.IsCompletedView);
        };

        Vungle.adPlayableEvent += (adPlayable) =>
        {
            Debug.Log("Ad's playable state has been changed! Now: " + adPlayable);
        };

        Vungle.onLogEvent += (log) =>
        {
            Debug.Log("Log: " + log);
        };
    }
}
