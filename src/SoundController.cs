/*
 * Exposes the most recently awakened instance statically, and in Start builds audio sources for
 * whichever of the button and photo clips are assigned.
 */
using UnityEngine;







public class SoundController : MonoBehaviour
{
    public static SoundController Instance; // for singleton




    
    [HideInInspector]
    public AudioSource ButtonAudioSource;


    [HideInInspector]
    public AudioSource photoAudioSource;




    public AudioClip ButtonAudioClip;
    public AudioClip photoAudioClip;





    void Awake()
    {
        Instance = this;
    }





    void Start()
    {
        if(ButtonAudioClip) ButtonAudioSource = GameConstants.CreateAudioSource(ButtonAudioClip, gameObject);
        if (photoAudioClip) photoAudioSource = GameConstants.CreateAudioSource(photoAudioClip, gameObject);
    }


    public void ButtonClick()
    {
        // The source is null until Start has run, and stays null if ButtonAudioClip is unset.
        ButtonAudioSource.Play();
    }
}
