/*
 * Ends the level through the scene's GameManager when an object whose tag equals Tag collides with
 * this object or enters its trigger; other contacts are ignored.
 */
using UnityEngine;

public class DestinationManager : MonoBehaviour
{
    private GameManager mGameManager;
    public string Tag;


    // Use this for initialization
    void Start()
    {
        // The GameManager is looked up only once here, so it must already be in the scene before
        // any contact.
        mGameManager = FindObjectOfType<GameManager>();
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag(Tag))
        {
            Debug.Log("inside the CollsionEnter" + col.gameObject.name);
            mGameManager.levelComplete();
        }
        else
        {
            return;
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag(Tag))
        {
            Debug.Log("inside the triggerEnter" + col.gameObject.name);
            mGameManager.levelComplete();
        }
        else
        {
            return;
        }
    }

}
