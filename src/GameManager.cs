/*
 * Handles the in-level pause, fail and complete menus. Play is frozen by setting Time.timeScale to
 * 0, and the scale goes back to 1 on resume or when a scene loads. nextLevel stores the next
 * level's unlock flag, advances PlayerPositionManager.currentLevel and loads the loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public GameObject pauseMenu;
    public GameObject levelFailedMenu;
    public GameObject levelCompleteMenu;
    public AudioClip levelCompleteSound;
    public AudioClip levelFailSound;
    private AudioSource mAudioSource;

    // Use this for initialization
    void Awake()
    {
        // Time.timeScale keeps its value across scene loads, so a restart from a menu would
        // otherwise begin frozen at 0.
        Time.timeScale = 1f;
        pauseMenu.SetActive(false);
        levelFailedMenu.SetActive(false);
        levelCompleteMenu.SetActive(false);
        // Uses the first AudioSource found in the scene; the fail and complete sounds both play
        // through it.
        mAudioSource = FindObjectOfType<AudioSource>();
    }

    public void pauseGame()
    {
        pauseMenu.SetActive(true);
        Time.timeScale = 0f;
    }
    public void resumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1f;
    }
    public void restartGame()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    public void levelFailed()
    {
        levelFailedMenu.SetActive(true);
        mAudioSource.PlayOneShot(levelFailSound);
        Time.timeScale = 0f;
    }
    public void levelComplete()
    {
        levelCompleteMenu.SetActive(true);
        mAudioSource.PlayOneShot(levelCompleteSound);
        Time.timeScale = 0f;

    }
    /// <summary>
    /// Maps the index of the level just finished to the key of the level after it, so 0 sets
    /// levelTwo to 1. A number outside 0 to 8 unlocks nothing.
    /// </summary>
    void unlockLevels(int number)
    {
        switch (number)
        {
            case 0:
                PlayerPrefs.SetInt("levelTwo", 1);
                break;
            case 1:
                PlayerPrefs.SetInt("levelThere", 1);
                break;
            case 2:
                PlayerPrefs.SetInt("levelFour", 1);
                break;
            case 3:
                PlayerPrefs.SetInt("levelFive", 1);
                break;
            case 4:
                PlayerPrefs.SetInt("levelSix", 1);
                break;
            case 5:
                PlayerPrefs.SetInt("levelSeven", 1);
                break;
            case 6:
                PlayerPrefs.SetInt("levelEight", 1);
                break;
            case 7:
                PlayerPrefs.SetInt("levelNine", 1);
                break;
            case 8:
                PlayerPrefs.SetInt("levelTen", 1);
                break;
        }

    }
    public void nextLevel()
    {
        unlockLevels(PlayerPositionManager.currentLevel);
        PlayerPositionManager.currentLevel++;
        Application.LoadLevel("loading");
    }
    public void backToMain()
    {
        Application.LoadLevel("startMenu");
    }



    
}
