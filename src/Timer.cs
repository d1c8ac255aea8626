/*
 * Counts down once per second from minutes and seconds, writing the time unpadded, as 0:5, and
 * calls GamePlaymanager's levelFail on reaching 0:0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{

    public float minutes;
    public float seconds;
    public Text timerTxt;
    // Use this for initialization
    void Start()
    {
        InvokeRepeating("timerFunction", 0, 1);
    }

    void timerFunction()
    {

        // At 1:00 the tick borrows a minute and sets seconds to 60, so the subtraction below shows
        // 0:59.
        if (seconds == 0 && minutes > 0)
        {
            minutes = minutes - 1;
            seconds = 60;
        }

        seconds = seconds - 1;
        timerTxt.text = minutes + ":" + seconds;

        if (minutes == 0 && seconds == 0)
        {

            GamePlaymanager._instance.levelFail();
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
