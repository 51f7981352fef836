/*
 * Counts TimerValue down by frame time, shows it rounded to whole seconds, and calls Player's
 * GameOver once at zero.
 */
using UnityEngine;
using UnityEngine.UI;

//Timed mode countdown; the run is lost when it reaches 0
public class TimerScript : MonoBehaviour
{
    public float TimerValue;
    public Text timerText;

    private bool timeUp;

    void Update()
    {
        if (timeUp)
        {
            return;
        }

        TimerValue -= Time.deltaTime;
        if (TimerValue <= 0)
        {
            TimerValue = 0;
            // timeUp stops later frames from calling GameOver again.
            timeUp = true;
            Player.instance.GameOver();
        }
        timerText.text = Mathf.RoundToInt(TimerValue).ToString();
    }
}
