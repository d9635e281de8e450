/*
 * Hides this checkpoint when an object tagged "Car Collider" enters its trigger, and 0.2 seconds
 * later destroys it, activates the next checkpoint, ends the game if it is the final one, raises
 * the handler's count and restarts the timer with NextCPTime.
 */
using UnityEngine;

public class CheckPointController : MonoBehaviour
{
    public GameObject NextCheckPoint;
    public float NextCPTime;
    public bool isFinal;
    public CheckPointHander CPH;
    public Timer ChTimer;



    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Car Collider"))
        {
            this.gameObject.GetComponent<Renderer>().enabled = false;
            Invoke("Reset", 0.2f);
        }
    }

    private void Reset() 
    {
        // Destruction is itself delayed 0.2 seconds, so the remaining calls in Reset still run on
        // a live object.
        Destroy(this.gameObject, 0.2f);

        if (NextCheckPoint)
        {
            NextCheckPoint.SetActive(true);
        }

        if (isFinal) 
        {
            GamePlayController.Instance.GameComplete();
        }
        CPH.UpdateTargetCount();
        ChTimer.StartTimer(NextCPTime);
    }
}
