/*
 * Builds a level selection screen from the children of two container objects. Every mission panel
 * starts hidden, and each button's first child is its lock icon, shown when the button's index is
 * greater than UnlockedLevels in PlayerPrefs. Selecting a level hides the previous panel, shows
 * the new one, sets the label from LevelMissionTexts and shows the play button only for unlocked
 * levels. Pressing next writes the choice to SelectedLevel and loads Gameplay.
 */
using UnityEngine;




using UnityEngine.UI;




public class SelectionSceneHandler : MonoBehaviour
{




    public GameObject MissionsGO;
    public GameObject ButtonsGO;
    public GameObject[] LevelMissions;
    public GameObject[] Buttons;
    public GameObject[] ButtonLocks;
    public GameObject PlayButton;
    public string[] LevelMissionTexts;
    public Text LevelMissionLabel;
    public GameObject LockText;


    /// <summary>
    /// Starts at 1, so the first SelectLevelNo(0) from Start hides panel 1, which is already
    /// hidden, before showing panel 0.
    /// </summary>
    int SelectedLevelNo = 1;







    // Start is called before the first frame update
    void Start()
    {



        LevelMissions = new GameObject[MissionsGO.transform.childCount];




        for (int i = 0; i < MissionsGO.transform.childCount; i++)
        {
            LevelMissions[i] = MissionsGO.transform.GetChild(i).gameObject;
            LevelMissions[i].SetActive(false);
        }


        // Reset to 0 each time the screen opens; only NextButtonPressed writes the real choice.
        PlayerPrefs.SetInt("SelectedLevel", 0);







        Buttons = new GameObject[ButtonsGO.transform.childCount];
        ButtonLocks = new GameObject[Buttons.Length];


        for (int i = 0; i < ButtonsGO.transform.childCount; i++)
        {
            Buttons[i] = ButtonsGO.transform.GetChild(i).gameObject;
            ButtonLocks[i] = Buttons[i].transform.GetChild(0).gameObject;


            int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
            // A missing key reads as 0, so level 0 is always open; with UnlockedLevels = 2,
            // buttons 0 to 2 are unlocked.
            if (i <= unlockedLevels)
            {
                ButtonLocks[i].SetActive(false);
            }
            else
            {
                ButtonLocks[i].SetActive(true);
                LevelMissions[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 50.0f/255.0f);
            }


        }


        SelectLevelNo(0);



    }





    public void LevelDidSelected(int lNo)
    {
        SelectLevelNo(lNo);
    }


    public void SelectLevelNo(int lNo)
    {
        LevelMissions[SelectedLevelNo].SetActive(false);

        SelectedLevelNo = lNo;

        LevelMissions[SelectedLevelNo].SetActive(true);


        int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        if (SelectedLevelNo <= unlockedLevels)
        {
            LevelMissionLabel.color = Color.white;
            LockText.SetActive(false);
            PlayButton.SetActive(true);
        }
        else
        {
            LevelMissionLabel.color = new Color(1f,1f,1f,20.0f/255.0f);
            LockText.SetActive(true);
            // A locked level can't be started.
            PlayButton.SetActive(false);
        }





        LevelMissionLabel.text = LevelMissionTexts[SelectedLevelNo];




        
    }







    public void NextButtonPressed()
    {
        PlayerPrefs.SetInt("SelectedLevel", SelectedLevelNo);
        MASHApplication.LoadLevel("Gameplay");
    }



    public void BackButtonPressed()
    {
        MASHApplication.LoadLevel("VehicleSelection");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
