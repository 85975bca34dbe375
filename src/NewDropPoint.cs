/*
 * Finishes a delivery mission. JobDoneTrigger hides the mission, collects the bonus and penalty
 * figures from NewUIManager, shows the time taken, and starts levelFinishRoutine. That routine
 * unlocks the next mission and opens the level-complete panel. It saves XP and level to
 * PlayerPrefs, then hands each figure in turn to its counter component with short waits between
 * them, and finally adds the net total to the saved money. NewGameManager's _currentCityNo and
 * _currMissionIndex select the mission being finished, so they must be set before the trigger
 * fires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewDropPoint : MonoBehaviour
{

    public static NewDropPoint instance;

    public NewUIManager _uimng;
    public NewGameManager _gmngInst;
    public TImerScript _tmInst;
    public TotalTImeBonus _toytymBonus;
    public DistanceBonus _dstb;
    public JobMoneyBonus _jbInst;
    public TotalRevenueBonus _toRb;
    public GoodDamageCharges _gdch;
    public TrafficViolationCharges _traffcVic;
    public TotalRevenueBonus _totalrvnInst;
    public ExperiencePts _experInts;
    public Text _levelText;
    public Text _exPointsTextRty;
    public Text _timetakentextminutes;
    public Text _distancetakentext;
    /// <summary>
    /// XP credited for the mission just finished, after the penalty share is removed;
    /// EarnedXpPoints sets it and the experience counter then shows it.
    /// </summary>
    public int _xpthisMission;
    
    /// <summary>
    /// Bonus and penalty amounts for the current mission, filled from NewUIManager in
    /// JobDoneTrigger and filled again in levelFinishRoutine.
    /// </summary>
    private float timeBonus, trafficPenalty, goodsDamagePenalty, jobMoneyBonus, distanceBonus;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }


    /// <summary>
    /// Entry point when the drop is made. levelFinishRoutine reads these figures again after its
    /// first wait, and the counters get those later values.
    /// </summary>
    public void JobDoneTrigger()
    {
        PlayManager.instance.MissionUiTrigger();
        PlayManager.instance.Mission[PlayManager.instance.MissionNum].SetActive(false);

        timeBonus = _uimng.CalculateTimeBonus();
        trafficPenalty = _uimng.trafficViolationPenalty();
        goodsDamagePenalty = _uimng.GoodsDamageCharges();
        jobMoneyBonus = _uimng.JobMoneyBonus();
        distanceBonus = _uimng.TDistanceBonus();
        _tmInst.startCounter = false;

        // _thetimetaken is treated as seconds: under 60 it is shown as seconds, otherwise as whole
        // minutes, e.g. 150 becomes (int)2.5 = 2 and shows "2 mins".
        float minutes = _tmInst._thetimetaken;
        if (minutes >= 60)
        {
            minutes = (int)(minutes / 60);
            _timetakentextminutes.text = minutes.ToString("f0") + " mins";

        }
        else
        {
            _timetakentextminutes.text = minutes.ToString("f0") + " secs";

        }

        _distancetakentext.text = 90 + " km";
        StartCoroutine(levelFinishRoutine());
    }


    /// <summary>
    /// Each wait lets the previous counter start before the next one gets its amount. XP is saved
    /// before the level check because XpPointsAndLevelUp reads the updated xpPoints.
    /// </summary>
    public IEnumerator levelFinishRoutine()
    {
        UnlockNextMission();
        _uimng.DisableStartButtons();
        yield return new WaitForSeconds(0.25f);
        _uimng.LevelCompletePannelEnable();
        timeBonus = _uimng.CalculateTimeBonus();
        trafficPenalty = _uimng.trafficViolationPenalty();
        goodsDamagePenalty = _uimng.GoodsDamageCharges();
        jobMoneyBonus = _uimng.JobMoneyBonus();
        distanceBonus = _uimng.TDistanceBonus();
        EarnedXpPoints();
        XpPointsAndLevelUp();
        _exPointsTextRty.text = PlayerPrefs.GetInt("xpPoints").ToString();
        _levelText.text = "Level " + PlayerPrefs.GetInt("curLvl").ToString();
        yield return new WaitForSeconds(0.05f);
        _toytymBonus._earnedRewards = timeBonus;
        _toytymBonus._startCounter = true;
        yield return new WaitForSeconds(0.32f);
        _dstb._earnedRewards = distanceBonus;
        _dstb._startCounter = true;
        yield return new WaitForSeconds(0.32f);
        _experInts._earnedRewards = _xpthisMission;
        _experInts._startCounter = true;
        yield return new WaitForSeconds(1.15f);
        _jbInst._earnedRewards = jobMoneyBonus;
        _jbInst._startCounter = true;
        yield return new WaitForSeconds(0.32f);
        // GetDamageFine runs before GoodsDamage is read, and the damage counter receives that
        // value rather than goodsDamagePenalty.
        PlayManager.instance.GetDamageFine();
        _gdch._earnedRewards = PlayManager.instance.GoodsDamage;
        _gdch._startCounter = true;
        yield return new WaitForSeconds(0.32f);
        _traffcVic._earnedRewards = trafficPenalty;
        _traffcVic._startCounter = true;
        yield return new WaitForSeconds(0.15f);
        // Net revenue is the three bonuses minus the two charges, e.g. 1475 + 200 + 1000 - 100 -
        // 750 = 1825.
        _totalrvnInst._earnedRewards = _toytymBonus._earnedRewards + _dstb._earnedRewards + _jbInst._earnedRewards - _gdch._earnedRewards - _traffcVic._earnedRewards;
        _totalrvnInst._startCounter = true;
        // Gold is reloaded from MyMoney before the addition. The rounded net total is added and
        // written back, so a negative total lowers the saved money.
        PlayManager.instance.Gold = PlayerPrefs.GetInt("MyMoney");
        Debug.Log("Gold = " + PlayManager.instance.Gold);
        PlayManager.instance.Gold = PlayManager.instance.Gold + Mathf.RoundToInt(_totalrvnInst._earnedRewards);
        Debug.Log("Gold Update = " + PlayManager.instance.Gold);
        PlayerPrefs.SetInt("MyMoney", PlayManager.instance.Gold);
        Debug.Log("Reword = " + Mathf.RoundToInt(_totalrvnInst._earnedRewards));
    }


    /// <summary>
    /// Adds this mission's XP, minus the penalty share, to the saved total. For example, 200 XP
    /// with a penalty factor of 0.25 gives 200 - 50 = 150.
    /// </summary>
    public void EarnedXpPoints()
    {
        float earnedXP = _gmngInst._gmMissionsLevels[_gmngInst._currentCityNo]._missions[_gmngInst._currMissionIndex]._expPoints;
        float xPReduced = ReducedXpPoints(earnedXP);
        float xPEarned = earnedXP - xPReduced;
        // The cast truncates, e.g. 150.7 becomes 150.
        _xpthisMission = (int)xPEarned;
        int totalEarnedXp = PlayerPrefs.GetInt("xpPoints") + _xpthisMission;
        PlayerPrefs.SetInt("xpPoints", totalEarnedXp);
    }

    /// <summary>
    /// Returns the share of XP to remove: base XP times PlayManager's xp factor. A factor of 0
    /// removes nothing and a factor of 1 removes everything.
    /// </summary>
    public float ReducedXpPoints(float _earnedXP)
    {
        float PenaltyPoints = PlayManager.instance.xp;
        float RawXP = _earnedXP * PenaltyPoints;
        return RawXP; 
    }


     /// <summary>
     /// Writes 1 under the next mission's _keyIndex as a PlayerPrefs key. Only indexes 0 to 3 have
     /// a next mission, which matches the five mission slots filled in LevelSelectScreenPrompt, so
     /// finishing index 4 unlocks nothing.
     /// </summary>
     public void UnlockNextMission()
    {
        if (_gmngInst._currMissionIndex < 4)
        {
            int curr = _gmngInst._gmMissionsLevels[_gmngInst._currentCityNo]._missions[_gmngInst._currMissionIndex + 1]._keyIndex;
            PlayerPrefs.SetInt(curr.ToString(), 1);
        }
    }

    /// <summary>
    /// Maps the saved XP total to a level from 1 to 15 by fixed bands, e.g. 750 XP falls in 700 to
    /// 1199 and sets level 3. Totals below 100, or of 15000 and above, leave curLvl as it was.
    /// </summary>
    public void XpPointsAndLevelUp()
    {
        if (PlayerPrefs.GetInt("xpPoints") >= 100 && PlayerPrefs.GetInt("xpPoints") < 300)
        {
            PlayerPrefs.SetInt("curLvl", 1);
        }
        else if (PlayerPrefs.GetInt("xpPoints") >= 300 && PlayerPrefs.GetInt("xpPoints") < 700)
        {
            PlayerPrefs.SetInt("curLvl", 2);
        }
        else if (PlayerPrefs.GetInt("xpPoints") >= 700 && PlayerPrefs.GetInt("xpPoints") < 1200)
        {
            PlayerPrefs.SetInt("curLvl", 3);
        }
        else if (PlayerPrefs.GetInt("xpPoints") >= 1200 && PlayerPrefs.GetInt("xpPoints") < 1800)
        {
            PlayerPrefs.SetInt("curLvl", 4);
        }
        else if (PlayerPrefs.GetInt("xpPoints") >= 1800 && PlayerPrefs.GetInt("xpPoints") < 2500)
        {
            PlayerPrefs.SetInt("curLvl", 5);
        }
        else if (PlayerPrefs.GetInt("xpPoints") >= 2500 && PlayerPrefs.GetInt("xpPoints") < 3300)
        {
            PlayerPrefs.SetInt("curLvl", 6);
        }
        else if (PlayerPrefs.GetInt("xpPoints") >= 3300 && PlayerPrefs.GetInt("xpPoints") < 4200)
        {
            PlayerPrefs.SetInt("curLvl", 7);
        }
        else if (PlayerPrefs.GetInt("xpPoints") >= 4200 && PlayerPrefs.GetInt("xpPoints") < 5200)
        {
            PlayerPrefs.SetInt("curLvl", 8);
        }
        else if (PlayerPrefs.GetInt("xpPoints") >= 5200 && PlayerPrefs.GetInt("xpPoints") < 6300)
        {
            PlayerPrefs.SetInt("curLvl", 9);
        }
        else if (PlayerPrefs.GetInt("xpPoints") >= 6300 && PlayerPrefs.GetInt("xpPoints") < 7500)
        {
            PlayerPrefs.SetInt("curLvl", 10);
        }
        else if (PlayerPrefs.GetInt("xpPoints") >= 7500 && PlayerPrefs.GetInt("xpPoints") < 8800)
        {
            PlayerPrefs.SetInt("curLvl", 11);
        }
        else if (PlayerPrefs.GetInt("xpPoints") >= 8800 && PlayerPrefs.GetInt("xpPoints") < 10200)
        {
            PlayerPrefs.SetInt("curLvl", 12);
        }
        else if (PlayerPrefs.GetInt("xpPoints") >= 10200 && PlayerPrefs.GetInt("xpPoints") < 11700)
        {
            PlayerPrefs.SetInt("curLvl", 13);
        }
        else if (PlayerPrefs.GetInt("xpPoints") >= 11700 && PlayerPrefs.GetInt("xpPoints") < 13300)
        {
            PlayerPrefs.SetInt("curLvl", 14);
        }
        else if (PlayerPrefs.GetInt("xpPoints") >= 13300 && PlayerPrefs.GetInt("xpPoints") < 15000)
        {
            PlayerPrefs.SetInt("curLvl", 15);
        }
    }
}
