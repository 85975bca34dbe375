/*
 * Runs the game's screens and the amounts on the finish screen. Start looks up the game manager,
 * the reward counter components and the timer in the scene. The methods then act as button
 * handlers and helpers: they start the drive from the home screen, fill the mission-select prompt,
 * switch between steering-wheel and button controls, pause, and compute the time, distance, job,
 * damage and traffic amounts that NewDropPoint shows. After a finished job, ContinueLevelCOmplete
 * clears the counters, removes the delivered truck and the drop point, and points the camera back
 * at the main truck.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewUIManager : MonoBehaviour {

    public static NewUIManager instance;

    public NewGameManager _gmInstance;
    public GameObject _lvlSelectPropmt;
    public GameObject[] _garageAttributesPannel;
    public GameObject _currTruck;
    public GameObject _loadingPannel;
    public Text _totalTimeBonus,_totalDistancePoints, _jobMoney, _goodDamagedCharges, _trafficViolations, _totalRevenue;
    public TrafficViolationCharges _trafficInstance;
    public GoodDamageCharges _goodsDamage;
    public TotalTImeBonus _tymBonusInstance;
    public JobMoneyBonus _jbInstance;
    public DistanceBonus _distInstance;
    public GameObject _conCompltPannel;
    public Sprite[] _swipeInages;
    public GameObject _steeringButtons, _buttonsCOntrols;
    public GameObject _homscrTruck;
    public Text _truckText;
    public Sprite _buySprite;
    public Sprite _selectSprite;
    public GameObject _priceTag;
    public GameObject _cashText;
    public GameObject _homeScreenPannel;
    public int currentSelectdTruck;
    public Text _truckNameText;
    public Transform _truckInstantiatePosition;
    public GameObject _garagePannelUIObject;
    public GameObject _currentMissionTriggerPoint;
    public GameObject _levelCompletePannelFinishScreen;
    public TotalRevenueBonus _totRvInstance;
    public TImerScript _tymResetInstance;

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // These lookups replace whatever was assigned in the inspector; FindObjectOfType returns
        // null if no such active component exists in the scene.
        _gmInstance = FindObjectOfType<NewGameManager>();
        _trafficInstance = FindObjectOfType<TrafficViolationCharges>();
        _goodsDamage = FindObjectOfType<GoodDamageCharges>();
        _tymBonusInstance = FindObjectOfType<TotalTImeBonus>();
        _jbInstance = FindObjectOfType<JobMoneyBonus>();
        _distInstance = FindObjectOfType<DistanceBonus>();
        _conCompltPannel = GameObject.FindGameObjectWithTag("contractsPage");
        _totRvInstance = FindObjectOfType<TotalRevenueBonus>();
        _tymResetInstance = FindObjectOfType<TImerScript>();

        Invoke("HomeScreen",0.5f);
    }

    public void StartEngine()
    {
        RCCCarControllerV2 truckController = FindObjectOfType<RCCCarControllerV2>();
        _currTruck = truckController.gameObject;
        truckController.engineRunning = true;
    }

    public void LevelSelectScreenPrompt()
    {
        // The start point is found by tag, so it must be active at this moment; once it is hidden,
        // a later call would find nothing.
        GameObject _missiontriggerPoint = GameObject.FindGameObjectWithTag("MissionStartPoint");
        _missiontriggerPoint.SetActive(false);
        _missiontriggerPoint.transform.GetChild(0).gameObject.SetActive(false);
        int _currMissionIncr = 0;
        // Prompt children 4 to 8 map to missions 0 to 4 of the current city, so each city needs at
        // least five missions. Each slot gets the shipment title, the cash reward on the nested
        // text, the unlock key and the city, and then refreshes its locked state.
        for (int i = 4; i <= 8; i++)
        {
           _lvlSelectPropmt.transform.GetChild(i).transform.GetChild(0).transform.GetChild(0).transform.gameObject.GetComponent<Text>().text = _gmInstance._gmMissionsLevels[_gmInstance._currentCityNo]._missions[_currMissionIncr]._shipMentTitle;
            _lvlSelectPropmt.transform.GetChild(i).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = _gmInstance._gmMissionsLevels[_gmInstance._currentCityNo]._missions[_currMissionIncr]._cashPoints.ToString();
            _lvlSelectPropmt.transform.GetChild(i).GetComponent<MissionButtonScript>().missionkey = _gmInstance._gmMissionsLevels[_gmInstance._currentCityNo]._missions[_currMissionIncr]._keyIndex;
            _lvlSelectPropmt.transform.GetChild(i).GetComponent<MissionButtonScript>()._currentCity = _gmInstance._currentCityNo;
            _lvlSelectPropmt.transform.GetChild(i).GetComponent<MissionButtonScript>().LockUnlockMission();
            _currMissionIncr++;
        }
    }

    public void EnableStartButtons()
    {
        GUI.enabled = true;
    }

    public void DisableStartButtons()
    {
        GUI.enabled = false;
    }

    public float CalculateTimeBonus()
    {
        // The bonus is 25 per whole second saved against the mission's allotted time, rounded
        // before scaling: 300 allowed and 240.6 taken gives round(59.4) = 59, so 1475. A slower
        // run gives a negative bonus, e.g. 320 taken gives -500.
        float _missionSpecificTime = _gmInstance._gmMissionsLevels[_gmInstance._currentCityNo]._missions[_gmInstance._currMissionIndex]._timers;
        TImerScript _timerInstance = FindObjectOfType<TImerScript>();
        float _playerCompletedtime = _timerInstance._thetimetaken;
        float timeBonus = Mathf.RoundToInt(_missionSpecificTime - _playerCompletedtime)*25;
        return timeBonus;
    }

    public float trafficViolationPenalty()
    {
        // 250 per ticket, e.g. 3 tickets cost 750.
        float _penaltyCHarges = _gmInstance._trafficTickets * 250;
        return _penaltyCHarges;
    }

    public float GoodsDamageCharges()
    {
        // The charge is the mission's cash reward times GoodsDamage, e.g. 1000 times 0.1 gives
        // 100.
        float _goodsDamagePercentage = PlayManager.instance.GoodsDamage;
        float _missionPriceCash = _gmInstance._gmMissionsLevels[_gmInstance._currentCityNo]._missions[_gmInstance._currMissionIndex]._cashPoints;
        float _penaltyPriceForgoodsDamage = _missionPriceCash * _goodsDamagePercentage;
        // Each damage-free call advances the SecuredDrop count. The first such call only creates
        // the key at 0, so the count reaches 3 on the fourth damage-free call. From then on, while
        // Secured is not 1 and the player is signed in, achievement progress is reported, and the
        // callback stores Secured = 1, which stops later reports.
        if(_penaltyPriceForgoodsDamage == 0)
        {
            if(!PlayerPrefs.HasKey("SecuredDrop"))
            {
                PlayerPrefs.SetInt("SecuredDrop", 0);
            }else
            {
                int _SecuredDropPoints = PlayerPrefs.GetInt("SecuredDrop") + 1;
                PlayerPrefs.SetInt("SecuredDrop", _SecuredDropPoints);
                if(PlayerPrefs.GetInt("SecuredDrop") >= 3)
                {
                    if(!PlayerPrefs.HasKey("Secured") || PlayerPrefs.GetInt("Secured") == 0)
                    {
                            if (Social.localUser.authenticated == true)
                            {
              
                              Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0d, (bool success) => {
                                  PlayerPrefs.SetInt("Secured", 1);
                                   
                              });

                            }
                    }
                }
            }
        }
        return _penaltyPriceForgoodsDamage;
    }

    public float JobMoneyBonus()
    {
        float _jbBonus = _gmInstance._gmMissionsLevels[_gmInstance._currentCityNo]._missions[_gmInstance._currMissionIndex]._cashPoints;
        return _jbBonus;
    }

    public float TDistanceBonus()
    {
        // A fixed amount, so every mission gets the same distance bonus.
        return 200;
    }

    
    public void LevelCompletePannelEnable()
    {
        _levelCompletePannelFinishScreen.SetActive(true);
    }

    public void EnableLoadingPannel()
    {
        _loadingPannel.SetActive(true);
    }

    public void DisableLoadingPannel()
    {
        _loadingPannel.SetActive(false);
    }

    public void PausePannel()
    {
        DisableSteeringCOntrols();
        DisableStartButtons();
    }

    public void ContinuePauseButton()
    {
        EnableStartButtons();
        GUI.enabled = true;
        SteeringOrButtons();

    }

    /// <summary>
    /// Stores 1 under con for steering-wheel controls and swaps both toggle images; ButtonControl
    /// stores 0 and uses the other pair.
    /// </summary>
    public void SteeringSelect()
    {
        PlayerPrefs.SetInt("con", 1);
        _steeringButtons.GetComponent<Image>().sprite = _swipeInages[1];
        _buttonsCOntrols.GetComponent<Image>().sprite = _swipeInages[2];

    }

    public void ButtonControl()
    {
        PlayerPrefs.SetInt("con", 0);
        _steeringButtons.GetComponent<Image>().sprite = _swipeInages[0];
        _buttonsCOntrols.GetComponent<Image>().sprite = _swipeInages[3];
    }

    public void EnableSteeringControls()
    {
        RCCCarControllerV2 _curTruck = FindObjectOfType<RCCCarControllerV2>();
        _curTruck.steeringWheelControl = true;
    }

    public void DisableSteeringCOntrols()
    {
        RCCCarControllerV2 _curTruck = FindObjectOfType<RCCCarControllerV2>();
        _curTruck.steeringWheelControl = false;
    }

    public void SteeringOrButtons()
    {
        // Reads the saved control choice. A missing key reads as 0, so button controls are the
        // default, and any other value changes nothing.
        if (PlayerPrefs.GetInt("con") == 0)
        {
            DisableSteeringCOntrols();
        }
        if (PlayerPrefs.GetInt("con") == 1)
        {
            EnableSteeringControls();
        }
    }

    /// <summary>
    /// The reward counters are zeroed so the next job's amounts start from nothing.
    /// </summary>
    public void ContinueLevelCOmplete()
    {
       
           GameObject _truckToDestroy = GameObject.FindGameObjectWithTag("loadedTruck");
        Transform _tripleContainerToDestroy = _truckToDestroy.transform;

        _trafficInstance._rewards = 0;
        _trafficInstance._earnedRewards = 0;
        _goodsDamage._rewards        = 0;
        _goodsDamage._earnedRewards = 0;
        _tymBonusInstance._earnedRewards    = 0;
        _tymBonusInstance._rewards = 0;
        _jbInstance._earnedRewards = 0;
        _jbInstance._rewards   = 0;
        _distInstance._earnedRewards = 0;
        _distInstance._rewards = 0;
        // DestroyImmediate removes the truck at once rather than at the end of the frame, so the
        // tag search on the next line sees the scene without it.
        DestroyImmediate(_truckToDestroy);
        // The main truck's root sits two levels above the tagged object, and the camera is pointed
        // at that root.
        GameObject _newTruck = GameObject.FindGameObjectWithTag("mainTruck").transform.parent.transform.parent.gameObject;
        _currentMissionTriggerPoint.SetActive(true);
        RCCCarCamera _rccCrr = FindObjectOfType<RCCCarCamera>();
        _rccCrr.playerCar = _newTruck.transform;

        StartCoroutine(ContinueButtonLevelCOmpleteRoutine());

    }


    public IEnumerator ContinueButtonLevelCOmpleteRoutine()
    {
       
        _tymBonusInstance._rewards = 0;
        _tymBonusInstance._earnedRewards    = 0;
        // Destroying the drop point's object also stops any coroutine it is still running.
        NewDropPoint _nwdrpInst = FindObjectOfType<NewDropPoint>();
        DestroyImmediate(_nwdrpInst.gameObject);
        yield return new WaitForSeconds(1.4f);
        _loadingPannel.SetActive(false);
        EnableStartButtons();
        _levelCompletePannelFinishScreen.SetActive(false);
        yield return new WaitForSeconds(1.8f);
        _levelCompletePannelFinishScreen.SetActive(true);
        _tymResetInstance.ResetTImer();
    }


    public void HomeScreen()
    {
    }

    public void Drive()
    {
        StartCoroutine(DriveRoutine());
    }

    /// <summary>
    /// Keeps the loading panel up during the switch: the home-screen truck is removed after a short
    /// wait, the camera is pointed at the main truck's root, and controls are enabled after a
    /// further pause.
    /// </summary>
    public IEnumerator DriveRoutine()
    {
        _loadingPannel.SetActive(true);
        _homscrTruck = GameObject.FindGameObjectWithTag("homeScr");
        yield return new WaitForSeconds(0.12f);
        DestroyImmediate(_homscrTruck);
        RCCCarCamera _rccCrCam = FindObjectOfType<RCCCarCamera>();
        GameObject _currTruck = GameObject.FindGameObjectWithTag("mainTruck").transform.parent.transform.parent.gameObject;
        _rccCrCam.playerCar = _currTruck.transform;
        _loadingPannel.SetActive(false);
        yield return new WaitForSeconds(0.18f);
        EnableStartButtons();
    }

}
