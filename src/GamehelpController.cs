using UnityEngine;

/// <summary>
/// Holds three help objects and does nothing with them.
/// </summary>
public class GamehelpController : MonoBehaviour
{
    public GameObject help1;
    public GameObject help2;
    public GameObject help3;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
