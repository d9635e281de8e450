/*
 * Runs a parking countdown. When an object tagged playerCollider enters the trigger, a fill image
 * appears and fills over time. A full image is hidden and the game completes 0.5 seconds later.
 * Any object leaving the trigger hides the image and resets the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingController : MonoBehaviour
{
    
    public GameObject ParkingImage;
    float value;
    bool TimeStarted;
    float TimeValue;
    float maxValue = 1.0f;
   
    // Start is called before the first frame update
    void Start()
    {
        ParkingImage.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        ParkingCheck();

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("playerCollider"))
        {
            ParkingImage.SetActive(true);
            StartTimer();
        }
    }

    void ParkingCheck()
    {
        if (TimeStarted)
        {
            TimeValue += Time.deltaTime;
            // Lerp clamps its factor at 1, so the fill is 0.2 times the elapsed seconds and
            // reaches 1 after 5 seconds; for example, 2.5 seconds gives 0.5.
            value = Mathf.Lerp(0.0f, maxValue, 0.2f * TimeValue);
            ParkingImage.GetComponent<Image>().fillAmount = value;
            if (value >= maxValue)
            {
                ParkingImage.SetActive(false);
                ResetTimer();
                Invoke("GameComplete", 0.5f);

            }

        }
    }
    void GameComplete()
    {
        GamePlayController.Instance.GameComplete();
    }
    private void OnTriggerExit(Collider other)
    {
        ParkingImage.SetActive(false);
        ResetTimer();
    }
    void ResetTimer()
    {
        TimeStarted = false;
        TimeValue = 0;
    }
    void StartTimer()
    {
        TimeStarted = true;
        TimeValue = 0;
    }
}
