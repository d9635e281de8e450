/*
 * Sets up the main menu: it hides the loading and settings panels, marks the first launch,
 * restores the sound setting, and either asks for the player's name or greets the player. The
 * sound toggle sets the volume of the AudioSource on the listener object, switches the on and off
 * icons, and stores the choice in GameSounds (0 means on, 1 means off). A name typed in either the
 * full-screen prompt or the side field is saved to UserName and shown as a greeting.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuUI : MonoBehaviour
{

    public SoundController GameSounds;
    public GameObject Setting;
    public Toggle soundToggle;
    public AudioListener aListener;
    public GameObject SOn;
    public GameObject SOff;


    //Controlling Name
    public Text InputText;
    public Text HelloNameText;
    public GameObject NameField;
    public GameObject EnterNameFullScreen;
    public Text InputTextFullScreen;
    public GameObject loading;


    void Start()
    {
        loading.SetActive(false);
        Setting.SetActive(false);
        // On a first launch FirstTime is unset and reads 0, so it is set to 1 and ShowHelp is
        // cleared.
        if (PlayerPrefs.GetInt("FirstTime") == 0)
        {
            PlayerPrefs.SetInt("FirstTime", 1);
            PlayerPrefs.SetInt("ShowHelp", 0);

        }
        InitSounds();
        InitNameController();

    }

    void InitSounds()
    {
        // An unset GameSounds key reads 0, so sound is on by default.
        if (PlayerPrefs.GetInt("GameSounds") == 0)
        {
            aListener.GetComponent<AudioSource>().volume = 1f;
            SOn.SetActive(true);
            SOff.SetActive(false);
            soundToggle.isOn = true;
        }
        else
        {
            aListener.GetComponent<AudioSource>().volume = 0f;
            SOn.SetActive(false);
            SOff.SetActive(true);
            soundToggle.isOn = false;
           
        }
    }

    //Controlling Name 
    void InitNameController()
    {
        EnterNameFullScreen.SetActive(false);
        Debug.Log("user name " + PlayerPrefs.GetString("UserName"));
        // With no stored name, the placeholder Player is saved and the full-screen prompt opens.
        // The next check then sees Player and shows the side name field as well.
        if (PlayerPrefs.GetString("UserName") == string.Empty)
        {
            PlayerPrefs.SetString("UserName", "Player");
            EnterNameFullScreen.SetActive(true);         
        }
        if (PlayerPrefs.GetString("UserName") == "Player")
        {
            NameField.SetActive(true);
        }
        else
        {
            string Username = PlayerPrefs.GetString("UserName");
            HelloNameText.text = "Hello  " + Username;
            NameField.SetActive(false);
            
        }
    
    }       
    // if full screen appears on game load
    void Cross()
    {
        EnterNameFullScreen.SetActive(false);
    }

    /// <summary>
    /// Closes the prompt if it is open, then greets and saves whatever was typed. An empty entry is
    /// saved as it is, so the prompt opens again on the next launch.
    /// </summary>
    void FullScreenNameController()
    {
        if (EnterNameFullScreen.activeSelf)
        {
            EnterNameFullScreen.SetActive(false);
        }
        HelloNameText.text = "Hello  " + InputTextFullScreen.text;        
        NameField.SetActive(false);
        PlayerPrefs.SetString("UserName", InputTextFullScreen.text);
    }

    // on click enter name button on side
    void NameController()
    {
        HelloNameText.text = "Hello  " + InputText.text;
        NameField.SetActive(false);
        PlayerPrefs.SetString("UserName", InputText.text);
    }

    //Start button click functionality
    void PlayClick()
    {
        // Hides settings and shows the loading panel before the scene load.
        if (Setting.activeSelf)
        {
            Setting.SetActive(false);
        }
        loading.SetActive(true);
        GameSounds.ButtonAudioSource.Play();
        Application.LoadLevel("LevelSelection");

        
    }

    void SettingClick()
    {
        GameSounds.ButtonAudioSource.Play();
        if (!Setting.activeSelf)
        {
            Setting.SetActive(true);
            
        }
    }
    void BackClick()
    {
        GameSounds.ButtonAudioSource.Play();
        Setting.SetActive(false);
    }
    void SoundToggleClick()
    {
        Debug.Log("value " + soundToggle.isOn);
        if (soundToggle.isOn)
        {
            aListener.GetComponent<AudioSource>().volume = 1f;
            SOn.SetActive(true);
            SOff.SetActive(false);
            
            // Stores 0 for on, the same value that InitSounds reads as sound enabled.
            PlayerPrefs.SetInt("GameSounds", 0);
        }
        else
        {
            aListener.GetComponent<AudioSource>().volume = 0f;
            SOn.SetActive(false);
            SOff.SetActive(true);
           
            PlayerPrefs.SetInt("GameSounds", 1);

        }
    }








}
