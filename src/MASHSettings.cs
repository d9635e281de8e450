/// <summary>
/// The game's ad network settings. The ids are placeholders: put the game's own Vungle app ids here.
/// </summary>
public class MASHSettings
{
    static string VUNGLE_APP_ID_ANDROID = "vungle-android-app-id";
    static string VUNGLE_APP_ID_IOS = "vungle-ios-app-id";

    public static string getVUNGLE_APP_ID_ANDROID()
    {
        return VUNGLE_APP_ID_ANDROID;
    }

    public static string getVUNGLE_APP_ID_IOS()
    {
        return VUNGLE_APP_ID_IOS;
    }
}
