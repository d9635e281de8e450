/*
 * Builds the level selection screen from per-level unlock flags in PlayerPrefs. Awake reads the
 * nine flags, and Start copies them in order into levelLocks. lockUnlock then disables the button
 * of each locked level and removes the first child of each unlocked one. A button starts its level
 * through the loading scene, and two arrows scroll the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLockManager : MonoBehaviour
{
    /// <summary>
    /// Entry i pairs with buttons[i], and entry 0 holds levelTwo. As a result, buttons needs at
    /// least nine elements.
    /// </summary>
    int[] levelLocks = new int[9];
    public   Scrollbar viewSlider;
    public float slideValue;
    private int levelTwo;
    private int levelThere;
    private int levelFour;
    private int levelFive;
    private int levelSix;
    private int levelSeven;
    private int levelEight;
    private int levelNine;
    private int levelTen;

    public GameObject[] buttons;

    void Awake()
    {
        levelTwo = PlayerPrefs.GetInt("levelTwo");
        levelThere = PlayerPrefs.GetInt("levelThere");
        levelFour = PlayerPrefs.GetInt("levelFour");
        levelFive = PlayerPrefs.GetInt("levelFive");
        levelSix = PlayerPrefs.GetInt("levelSix");
        levelSeven = PlayerPrefs.GetInt("levelSeven");
        levelEight = PlayerPrefs.GetInt("levelEight");
        levelNine = PlayerPrefs.GetInt("levelNine");
        levelTen = PlayerPrefs.GetInt("levelTen");
    }

    // Use this for initialization
    void Start()
    {
        levelLocks[0] = levelTwo;
        levelLocks[1] = levelThere;
        levelLocks[2] = levelFour;
        levelLocks[3] = levelFive;
        levelLocks[4] = levelSix;
        levelLocks[5] = levelSeven;
        levelLocks[6] = levelEight;
        levelLocks[7] = levelNine;
        levelLocks[8] = levelTen;
        lockUnlock();
    }
    void lockUnlock()
    {
        for (int i = 0; i < levelLocks.Length; i++)
        {
            int num = levelLocks[i];

            if (num == 0)
            {
                Debug.Log("value of num is now  " + num);
                buttons[i].transform.GetComponent<Button>().interactable = false;
            }
            else
            {
                // Any value other than 0 counts as unlocked. Locked buttons keep their first
                // child.
                Destroy(buttons[i].transform.GetChild(0).gameObject);
            }
        }
    }






    public void startLevel(int levelNumber)
    {
        PlayerPositionManager.currentLevel = levelNumber;
        Application.LoadLevel("loading");
    }
    public void backToMain()
    {
        Application.LoadLevel("startMenu");

    }





    public void moveLeft()
    {
        // moveLeft raises the scrollbar value and moveRight lowers it, each by slideValue. Unity's
        // Scrollbar clamps the value to the range 0 to 1.
        viewSlider.value += slideValue;
    }
    public void moveRight()
    {
        viewSlider.value -= slideValue;
    }

}
