/*
 * Drives an update prompt that shows text from AdInitializer and destroys itself when either
 * button is pressed.
 */
using UnityEngine.UI;
using UnityEngine;

public class UpdateDialogueHandler : MonoBehaviour
{

    public Text UpdateText;
    void Start()
    {
        UpdateText.text = AdInitializer.UpdateDialogueText;

    }

    public void Done()
    {
        // Sets time back to normal speed before the dialogue destroys its own object, for both
        // buttons.
        Time.timeScale = 1;
        Destroy(this.gameObject);
    }

    public void NotNowButtonPressed()
    {
        Done();
    }

    public void UpdateButtonPress()
    {
        AdInitializer.RateUsButtonPress();
        Done();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
