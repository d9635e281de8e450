using UnityEngine;

/// <summary>
/// Hands the level's result on to the scene's GameManager, which holds the result screens and sounds.
/// </summary>
public class GameplayScreensHandler
{
    public static void LevelDidCompleted()
    {
        Object.FindObjectOfType<GameManager>().levelComplete();
    }

    public static void LevelDidFailed()
    {
        Object.FindObjectOfType<GameManager>().levelFailed();
    }
}
