using UnityEngine;
using UnityEngine.SceneManagement;

public class RCCResetScene : MonoBehaviour {
        
    // Update is called once per frame
    void Update ()
	{
        if(Input.GetKeyUp(KeyCode.R))
        {
            // Reloads the active scene on R release; objects kept with DontDestroyOnLoad survive.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
