/*
 * Holds static level values and a helper that adds an AudioSource to a given object. The source
 * gets the clip, is set not to play on awake and not to loop, uses linear rolloff, and is left
 * stopped.
 */
using UnityEngine;

public class GameConstants
{
    public static float ExcavatorNo;
    public static float LevelTime;
    public static float LevelLockFrom = 1;
    public static float LevelNo;
    private void ResetAll()
    {
        PlayerPrefs.SetInt("FirstTime", 0);
    }
    public static AudioSource CreateAudioSource(AudioClip clip ,GameObject gameObject)
    {
        AudioSource mAudioSource = gameObject.AddComponent< AudioSource>();
        mAudioSource.clip = clip;
        mAudioSource.playOnAwake = false;
        mAudioSource.loop = false;
        mAudioSource.rolloffMode = AudioRolloffMode.Linear;
        mAudioSource.Stop();
        return mAudioSource;
    }
}
