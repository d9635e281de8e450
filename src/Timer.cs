using System;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public Text TimerText;
    private float timeLeft;
    private bool isRunning;

    /// <summary>
    /// Starts the countdown again from the given seconds, also while one is running.
    /// </summary>
    public void StartTimer(float seconds)
    {
        timeLeft = seconds;
        isRunning = true;
        ShowTime();
    }

    // Update is called once per frame
    void Update()
    {
        if (!isRunning)
        {
            return;
        }
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0)
        {
            // Stopped before TimesUp, so the time is up only once.
            timeLeft = 0;
            isRunning = false;
            ShowTime();
            GamePlayController.Instance.TimesUp();
            return;
        }
        ShowTime();
    }

    void ShowTime()
    {
        int seconds = (int)Math.Ceiling(timeLeft);
        TimerText.text = (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
    }
}
