using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public static MusicManager instance;

    // Use this for initialization
    void Start()
    {
        // The first instance survives and later copies destroy themselves.
        if (!instance)
        {
            instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
            // Keeps the music only in scenes 0 and 1; on other scenes the object destroys itself.
            if (Application.loadedLevel == 0 || Application.loadedLevel == 1)
            { DontDestroyOnLoad(gameObject); }
            else { Destroy(gameObject); }
    }
}
