using UnityEngine;

public class UpdateDialogueShowTest : MonoBehaviour
{


    public GameObject UpdateDialogue;
    public GameObject UpdateDialogueInstance;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (AdInitializer.WillShowUpdateDialogueOnMainMenu)
        {
            // The flag is cleared before instantiating, so each request creates one dialogue
            // rather than one per frame.
            AdInitializer.WillShowUpdateDialogueOnMainMenu = false;
            UpdateDialogueInstance = Instantiate(UpdateDialogue);
        }
    }
}
