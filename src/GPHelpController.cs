/*
 * Drives a help dialog with show and hide animations. Start plays the show animation, swaps the
 * help button for the close button at once, and plays the hide animation after 6 seconds.
 * HelpClick toggles between the two states. Button swaps are delayed with Invoke by the length of
 * the Animation component's default clip.
 */
using UnityEngine;

public class GPHelpController : MonoBehaviour
{
    public bool isHelpShow;
    public GameObject HelpMenu;
    public GameObject HelpBtn;
    public GameObject CloseBtn;
    void Start()
    {
        HelpMenuShow();
        Invoke("HelpMenuHideFirstTime", 6.0f);
        HelpMenuappear();
    }

    private void HelpClick()
    {
        // Clicks made while an animation is playing are dropped, so the show and hide timers do
        // not overlap.
        if (HelpMenu.GetComponent<Animation>().isPlaying)
        {
            
        }
        else
        {
            if (isHelpShow)
            {
                isHelpShow = false;
                HelpMenu.GetComponent<Animation>().Play("DialogAnimHide");
                Invoke("HelpMenuHide", HelpMenu.GetComponent<Animation>().clip.length);
            }
            else 
            {
                
                HelpMenuShow();
            }
        }
    }


    private void HelpMenuShow()
    {
        isHelpShow = true;
        HelpMenu.SetActive(true);
        HelpMenu.GetComponent<Animation>().Play("DialogAnimShow");
        Invoke("HelpMenuappear", HelpMenu.GetComponent<Animation>().clip.length);
    }

    private void HelpMenuappear() 
    {
        HelpBtn.SetActive(false);
        CloseBtn.SetActive(true);

    }

    private void HelpMenuHide() 
    {
        HelpMenu.SetActive(true);
        HelpBtn.SetActive(true);
        CloseBtn.SetActive(false);
    }

    private void HelpMenuHideFirstTime()
    {
        isHelpShow = false;
        HelpMenu.GetComponent<Animation>().Play("DialogAnimHide");
        Invoke("HelpMenuHide", HelpMenu.GetComponent<Animation>().clip.length);
    }




}
