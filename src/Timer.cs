/*
 * From StartTimer on, adds each frame's time and writes minutes and zero-padded seconds to the
 * text, so 75.3 seconds shows as 1:15.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public Text timerText;
    float missionTime;
    bool isRunning;

    public void StartTimer()
    {
        missionTime = 0;
        isRunning = true;
    }

    void Update()
    {
        if (isRunning)
        {
            missionTime += Time.deltaTime;
            int seconds = (int)missionTime;
            timerText.text = seconds / 60 + ":" + (seconds % 60).ToString("00");
        }
    }
}
