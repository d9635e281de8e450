using UnityEngine.SceneManagement;

public class MASHApplication
{
    public static void LoadLevel(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }
}
