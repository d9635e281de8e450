using UnityEngine;

public class UnitySingleton : MonoBehaviour
{
    private static UnitySingleton instance;

    public static UnitySingleton Instance
    {
        get
        {
            // The getter finds an instance in the scene, or creates a GameObject named after the
            // type.
            if (instance == null)
            {
                instance = FindObjectOfType<UnitySingleton>();
                if (instance == null)
                {
                    GameObject go = new GameObject();
                    go.name = typeof(UnitySingleton).Name;
                    instance = go.AddComponent<UnitySingleton>();
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// Awake this instance. Called when the script is being loaded
    /// </summary>
    public virtual void Awake()
    {
        // The first instance to wake survives scene loads. Any later one destroys its whole
        // GameObject, along with every other component on it.
        if (instance == null || instance == this)
        {
            //If I am the first instance, make me the Singleton
            Debug.Log("This Will Get Called One Time Only, No Matter What Happens");
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            //If a Singleton already exists and you find
            //another reference in scene, destroy it!
            Destroy(this.gameObject);
        }
    }
}
