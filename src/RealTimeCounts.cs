using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps one timed special offer alive across sessions through PlayerPrefs and shows its remaining
/// time as hours, minutes and seconds.
/// </summary>
public class RealTimeCounts : MonoBehaviour
{
    public Text RealTime;
    public Text GameCountDown;

    private bool anyOffersCurrently = false;

    [Tooltip("The UI to be shown when there is an offer available")]
    public GameObject offerUI;

    [Tooltip("The UI to be shown when there is an offer available")]
    public GameObject specialOfferWindow;
    public Text offerTimeLeftText;
    public string specialOfferBike = "BIG SAVINGS!! GET 40% OFF";
    //PRIVATE
    private DateTime offerStartTime;

    //PUBLIC
    public int offerDurationHours;

    /// <summary>
    /// With no stored offer, a new one is created at once, so every launch without a running offer
    /// starts a fresh one.
    /// </summary>
    private void Start()
    {
        // Check for any offers in the PlayerPrefs that are still running
        if (PlayerPrefs.GetInt("OFFER_AVAIL") == 1)
        {
            anyOffersCurrently = true;
            // check if more than offerDuration has passed since the last offer
            CheckForLastOffer();
        }
        else
        {
            // Create an offer if nothing exists
            CreateOffer();
        }
        SetOfferWindowOn(false);
    }

    /// <summary>
    /// Runs on the physics step, so the label refreshes at the fixed rate, not once per rendered
    /// frame.
    /// </summary>
    private void FixedUpdate()
    {
        RealTime.text = Time.realtimeSinceStartup.ToString();
    }

    private void Update()
    {
        // The T key ends the current offer by hand; it only clears state and does not create a new
        // one.
        if (Input.GetKeyDown(KeyCode.T))
        {
            if (anyOffersCurrently)
            {
                DestroyLastOffer();
            }
            else
            {
                Debug.Log("NO OFFERS TO DESTROY!");
            }
        }

        // If no offers exist then we don't have to bother
        if (!anyOffersCurrently)
        {
            return;
        }

        DateTime now = DateTime.Now;

        // Local clock time is used, so changing the device clock moves the offer's end.
        TimeSpan timeSinceOfferPopped = now.Subtract(offerStartTime);
        int hoursPassed = (int)timeSinceOfferPopped.TotalHours;


        // If the total time in hours has crossed the duration
        if (hoursPassed >= offerDurationHours)
        {
            // Offer is gone
            DestroyLastOffer();
        }
        else
        {
            // Offer is still on
            // display offerTimeLeftText next to the screen

            string hoursText = string.Empty, minsText = string.Empty, secsText = string.Empty;

            // The minus one holds because minutes and seconds are shown counting down from 59. For
            // example, a 24 hour offer 2h 10m 5s in gives 21:49:54.
            int hours = (offerDurationHours - hoursPassed) - 1;
            hoursText = hours >= 10 ? hours.ToString() : "0" + hours.ToString();

            int mins = 59 - timeSinceOfferPopped.Minutes;
            
            minsText = mins >= 10 ? mins.ToString() : "0" + mins.ToString();

            int secs = 59 - timeSinceOfferPopped.Seconds;
            secsText = secs >= 10 ? secs.ToString() : "0" + secs.ToString();
           

            offerTimeLeftText.text = hoursText + ":" + minsText + ":" + secsText;
        }
        // This runs even when the offer has just been destroyed, so the shared timer keeps the
        // last shown text.
        PlayManager.instance.SpacialOfferTimer.text = offerTimeLeftText.text;
    }

    /// <summary>
    /// Does nothing while an offer is running. The duration is a multiple of 12 hours, from 12 to
    /// 72, because Random.Range with ints excludes the upper bound 7.
    /// </summary>
    void CreateOffer()
    {
        if (!anyOffersCurrently)
        {
            PlayManager.instance.SpacialOfferButton.SetActive(true);
            anyOffersCurrently = true;
            offerStartTime = DateTime.Now;
            // Stored and read back with the invariant culture, so a change of device language
            // does not break the parse.
            PlayerPrefs.SetString("OFFER_START", offerStartTime.ToString(CultureInfo.InvariantCulture));
            Debug.Log("Created a new offer at : " + offerStartTime);

            PlayerPrefs.SetInt("OFFER_AVAIL", 1);

            int hoursCount = UnityEngine.Random.Range(1, 7);
            

            Debug.Log("The offer was created for duration of " + hoursCount * 12 + " hours");
            offerDurationHours = 12 * hoursCount;
            PlayerPrefs.SetInt("OFFER_DUR", 12 * hoursCount);
        }
    }

    /// <summary>
    /// Reloads a saved offer and ends it at once if its whole duration has passed while the game
    /// was closed.
    /// </summary>
    void CheckForLastOffer()
    {
        Debug.Log("Found an old offer!");
        offerDurationHours = PlayerPrefs.GetInt("OFFER_DUR");

        string str = PlayerPrefs.GetString("OFFER_START");
        offerStartTime = Convert.ToDateTime(str, CultureInfo.InvariantCulture);

        TimeSpan timeSinceOfferPopped = DateTime.Now.Subtract(offerStartTime);

        if ((int)timeSinceOfferPopped.TotalHours >= offerDurationHours)
        {
            DestroyLastOffer();
        }
    }

    /// <summary>
    /// Clears the flag in memory and in PlayerPrefs, so the next launch creates a new offer.
    /// </summary>
    public void DestroyLastOffer()
    {
        PlayManager.instance.SpacialOfferButton.SetActive(false);
        anyOffersCurrently = false;
        PlayerPrefs.SetInt("OFFER_AVAIL", 0);
    }
    
    public void SetOfferWindowOn( bool flag)
    {
        specialOfferWindow.SetActive(flag);
    }
}
