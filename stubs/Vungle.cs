// Stand-in for the Vungle ads SDK's Unity plugin: no ad network, no video. Once initialised an ad is
// always available, and playing one raises the started and finished events for a completed view.
// Not Vungle's code: written from the calls in the game's VungleAdHandler.
using System;

public class AdFinishedEventArgs
{
    public double TimeWatched;
    public double TotalDuration;
    public bool WasCallToActionClicked;
    public bool IsCompletedView;
}

public static class Vungle
{
    static bool initialized;

    public static event Action onAdStartedEvent;
    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;
    public static event Action<bool> adPlayableEvent;
    public static event Action<string> onLogEvent;

    public static void init(string androidAppId, string iosAppId, string windowsAppId)
    {
        initialized = true;
        adPlayableEvent?.Invoke(true);
    }

    public static bool isAdvertAvailable() => initialized;

    public static void playAd(bool incentivized, string user, int orientation)
    {
        onLogEvent?.Invoke("playAd incentivized: " + incentivized + ", user: " + user);
        onAdStartedEvent?.Invoke();
        onAdFinishedEvent?.Invoke(new AdFinishedEventArgs { TimeWatched = 30, TotalDuration = 30, IsCompletedView = true });
    }
}
