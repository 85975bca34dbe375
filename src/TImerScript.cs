/*
 * Counts a minutes-and-seconds timer down while startCounter is set and writes it into a Text as
 * "MM : SS" every frame. ConvertSecondsToMinutes loads the starting value. If PlayManager reports
 * no active mission, counting stops and the timer resets. On reaching zero it calls PlayManager's
 * PanelSettings with 20 if a mission is still active. _thetimetaken adds up deltaTime on the
 * frames where seconds are counted down.
 */
using UnityEngine;
using UnityEngine.UI;

public class TImerScript : MonoBehaviour
{
    public static TImerScript instance;

    public Text timerText;
    public bool startCounter;
    public float goTimer;
    public int realSeconds;
    public float seconds;
    public float minutes;
    private float ms;
    public bool once = true;
    public NewUIManager _uimng;
    public float _thetimetaken;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        timerText = GetComponent<Text>();
        _uimng = GameObject.FindObjectOfType<NewUIManager>();
    

    }

    // Update is called once per frame
    void Update()
    {
        if (startCounter)
        {
            if (seconds > 0)
            {
                seconds -= Time.deltaTime;
                _thetimetaken += Time.deltaTime;
                ms = (int)(seconds * 1000) % 1000;
            }
			else 
			{
				// A minute is borrowed only once seconds reach zero or just below. Seconds are
				// then set to 60, so a start of 2:00 first shows as 01 : 60 before ticking down.
				if((seconds == 0 || seconds < 0) && minutes > 0)
				{
					seconds = 60;
                    minutes--;
				}
				else if ((seconds == 0 || seconds < 0) && minutes == 0)
				{
					startCounter = false;
					seconds = 0;
					timerText.text = "00 : 00";
					if (PlayManager.instance.MissionActive)
					{
						PlayManager.instance.PanelSettings(20);
                    }

				}
			}
            
            if (PlayManager.instance.MissionActive == false)
            {
                startCounter = false;
                ResetTImer();
            }
        }

        // Pads minutes and seconds to two digits; seconds below 9.5 round to one digit. The "f0"
        // format rounds, so 59.6 seconds shows as 60.
        if (minutes < 10 && seconds >= 9.5f)
        {
            timerText.text = "0" + minutes.ToString() + " : " + seconds.ToString("f0");
        }
        else if (minutes > 9 && seconds < 9.5f)
        {

            timerText.text = minutes.ToString() + " : " + "0" + seconds.ToString("f0");

        }
        else if (minutes < 10 && seconds < 9.5f)
        {

            timerText.text = "0" + minutes.ToString() + " : " + "0" + seconds.ToString("f0");

        }
        else
        {
            timerText.text = minutes.ToString() + " : " + seconds.ToString("f0");
        }



    }

    public void ResetTImer()
    {
        timerText.text = "00 : 00";
        seconds = 0;
        minutes = 0;
    }

    /// <summary>
    /// Splits a total into whole minutes and seconds and drops the fraction: 125.7 gives minutes 2
    /// and seconds 5. It also clears _thetimetaken, so call it before setting startCounter.
    /// </summary>
    public void ConvertSecondsToMinutes(float _totalSeconds)
    {
        int iSeconds = (int)_totalSeconds;
        ms = (int)(_totalSeconds * 1000) % 1000;
        seconds = (iSeconds % 60);
        minutes = (iSeconds/ 60);
        _thetimetaken = 0;
    }


}
