/// <summary>
/// Declares three plain enums: event points for advertisements, advertisement networks and rating
/// dialogue trigger kinds, each starting with a default or none member.
/// </summary>
public enum AdvertisementEventType
{
    Default,
    GameStart,
    PlayButtonPress,
    SelectionScene,
    GameplayStart,
    GamePause,
    GameComplete,
    GameFail,
    GameplayHome,
    MainMenuExitDialogue,
    GameplayExitDialogue
}




public enum AdvertisementType
{
    NONE,
    Admob,
    Chartboost,
    UnityAd,
    AppLovin,
    AdColony,
    Vungle
}




public enum RatingDialogueType
{
    None,
    DayBased,
    LaunchCountBased,
    EventBaseds
}
