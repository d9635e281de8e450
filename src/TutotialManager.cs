/*
 * Shows tutorial help objects one at a time, each after its own delay, and saves progress in
 * PlayerPrefs under HelpToShow. Start hides every help object and schedules the saved index.
 * TutorialHelpDidCompleted hides the current help, saves the next index and schedules it, until
 * the index passes the end of the array.
 */
using UnityEngine;

[System.Serializable]
public class TutorialHelp
{
    public GameObject HelpGO;
    public float Delay;
}
public class TutotialManager : MonoBehaviour
{
    public TutorialHelp[] Tutorial;
    public int CurrentHelpToShowShownIndex = 0;
    public bool EnableTutorial;
    public GameObject TutorialUIParent;


    // Use this for initialization
    void Start()
    {
        if (!EnableTutorial)
        {
            if (TutorialUIParent != null)
            {
                TutorialUIParent.SetActive(false);
            }

            return;
        }
        TutorialUIParent.SetActive(true);

        for (var i = 0; i < Tutorial.Length; i++)
        {
            Tutorial[i].HelpGO.SetActive(false);
        }

        // GetInt returns 0 when the key is missing, so a fresh start begins at the first help.
        ScheduleHelpWithIndex(PlayerPrefs.GetInt("HelpToShow"));

    }

    public void ScheduleHelpWithIndex(int ind)
    {
        if(ind >= Tutorial.Length)
        {
            return;
        }

        CurrentHelpToShowShownIndex = ind;
        Invoke("ShowHelp", Tutorial[CurrentHelpToShowShownIndex].Delay);
    }
    public void ShowHelp()
    {
        Tutorial[CurrentHelpToShowShownIndex].HelpGO.SetActive(true);
    }

    public void TutorialHelpDidCompleted(int ind)
    {
        // Completions reported for any other index are ignored.
        if(CurrentHelpToShowShownIndex == ind)
        {
            Tutorial[CurrentHelpToShowShownIndex].HelpGO.SetActive(false);
            CurrentHelpToShowShownIndex += 1;
            PlayerPrefs.SetInt("HelpToShow", CurrentHelpToShowShownIndex);
            ScheduleHelpWithIndex(CurrentHelpToShowShownIndex);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
