/*
 * Drives a jet selection screen. The left and right arrows step an index through 0, 1 and 2,
 * wrapping at both ends, and show only the matching jet and description. Choosing a jet stores its
 * number in PlayerPrefs under selectedJET and loads the levels scene.
 */
using UnityEngine;

public class SelectionManager : MonoBehaviour 
{
    public GameObject[] jets;
    public GameObject[] descriptions;
	private int index;

	private void Awake() {
		// Time scale carries over between scenes, so a scene left while paused would otherwise
		// stay frozen here.
		Time.timeScale = 1;
	}

	public void backToMain() {
		Application.LoadLevel ("StartMenu");
	}

	public void jetSelection(int jet) {
		PlayerPrefs.SetInt ("selectedJET", jet);
		Application.LoadLevel ("levels");
	}

    public void changeDiscription(int number) {
        for (int i = 0; i < descriptions.Length; i++)
        {
            if (number == i)
            {
                descriptions[i].SetActive(true);
            }
            else
            {
                descriptions[i].SetActive(false);
            }
        }
    }
    void showAndHide(int number) 
	{
		for (int i = 0; i < jets.Length; i++)
        {
            if (number == i)
            {
                jets[i].SetActive(true);
            }
            else
            {
                jets[i].SetActive(false);
            }
        }
    }
	public void moveLeft()
	{
		// The wrap bounds are fixed at three entries whatever the array lengths; e.g. index 0
		// moving left becomes 2.
		if (index <=0) {
			index = 2;
		} else {
			index--;
		}
		showAndHide (index);

        changeDiscription(index);
    }
	public void moveRight()
	{
		if (index >=2) {
			index = 0;
		} else {
			index++;
		}
		showAndHide (index);

	    changeDiscription(index);

    }
}
