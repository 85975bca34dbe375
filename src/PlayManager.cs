/*
 * Runs the truck game's front end in every scene, switching UI panels, saving progress in
 * PlayerPrefs and driving the player truck through the RCC controller. Start restores the saved
 * scene, spawn point, truck and tutorial flag, then picks a panel layout from the scene name.
 * Update copies engine state and speed from the active truck each frame and, in "PlayOne", runs
 * the fine, distance and fuel checks. Most public methods are UI button handlers that call
 * PanelSettings, move between UIAnimation screens or load scenes by build index. Cash, truck
 * prices, drop counters and achievement flags persist under PlayerPrefs keys, and achievements go
 * to Google Play Games through Social.
 */
using System.Collections;
using DG.Tweening;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake. Several methods here read panels, sliders and the player through instance
    /// rather than through this, so it must be set before they run.
    /// </summary>
    public static PlayManager instance;
    [Separator("UI Settings")]
    public GameObject JobPanel;
    public GameObject TimerPanel;
    public GameObject MiniMap, MiniButton;
    public GameObject PlayPanel;
    public GameObject CompletePanel;
    public GameObject PausePanel;
    public GameObject ExitPanel;
    public GameObject SettingPanel;
    public GameObject InfoPanel;
    public GameObject StorePanel;
    public GameObject HomeGarage;
    public GameObject GarageMiddlePanel;
    public GameObject GoodsPanel;
    public GameObject TimeOutPanel;
    public GameObject ProfileTopPanel, ProfileBottomPanel;
    public GameObject TruckPanel;
    public GameObject TrailerPanel;
    public GameObject GearBack, GearForward, GBI, GFI;
    public GameObject SettingBack;
    public GameObject FinePanel;
    public GameObject GoodsInfoPanel;
    public bool cangoreverse = false;
    public GameObject PassLightOB;
    public Sprite PassLightOn, PassLightOff;
    /// <summary>
    /// True while the forward gear image GFI is shown. Awake sets it and GearChange flips it
    /// together with the GFI and GBI images.
    /// </summary>
    public bool GearUp = true;
    public GameObject CityMapPanel;
    public GameObject LoadingScreen;
    public Slider EffectSlider, MusicSlider;
    public GameObject LeftIn, RightIn, HeadLight_On_UI, EngineStart_UI, HandBrake_UI;
    public Slider FuelSlider;
    public GameObject SteerOn, TouchOn, AccelerometerOn;
    public GameObject Meter1, Meter2, Meter3, Meter4, Meter5;
    public GameObject MinMapObj;
    public GameObject MapTransform;

    [Separator("Scene Settings")]
    RCCCamManager CamManager;
    RCCCameraOrbit CamOrbit;
    [Separator("Map Settings")]
    public GameObject[] Mission;

    public GameObject[] PickPoints;

    [Separator("PlayerXP Settings")]
    public float xp;

    public float GoodsDamage;

    public float NewDistace;

    public Image PlayerImage;

    public Sprite PlayerGuestImage;

    public Text PlayerNameText;

    public Text NameText, PriceText, DistaceText, SpeedText, GoldText, SpeedFineText, GoodsFineText, GoodsInfoText;

    public string InCityFine = "Ragular speed limit = 50 KMPH\nTotal Fine = 500 $",
           OutCityFine = "Ragular speed limit = 80 KMPH\nTotal Fine = 1000 $";

    public string PlayerName;

    public string[] TruckName;

    public Slider GoodsDamageSlider;

    public float[] speedlimit = new float[] { 50f, 50f, 50f, 50f, 80f };

    /// <summary>
    /// In-memory copy of the "MyMoney" pref. GetGold reloads it, while SetGold, GetMoreGold and the
    /// speed fines write it back. It starts at 200 when no save exists.
    /// </summary>
    public int Gold = 200;

    /// <summary>
    /// Price of each truck, indexed like playerTruck. A price of 0 marks a truck as owned.
    /// CheckTruckPrefs keeps entries 0 to 3 in step with the "Truck0" to "Truck3" prefs.
    /// </summary>
    public int[] TruckPrice;

    /// <summary>
    /// speed is copied from the truck controller every frame. InCityLimit and OutCityLimit only
    /// feed the fine panel text.
    /// </summary>
    public float speed, InCityLimit, OutCityLimit;

    public GameObject BuyInGarage, PriceTextButton;

    public GameObject QualityPanel;

    /// <summary>
    /// The last fine charged, shown in the fine panel text. GetSpeedFine sets it to 100 or 500 when
    /// it charges.
    /// </summary>
    public float CurruntFine = 100f;

    public Button DriveButton;

    [Separator("Real Time Settings")]
    public GameObject playerIns;

    
    [Separator("Real Time Settings")]
    public GameObject SpawnPoint;

    public GameObject[] SpawnPoints;

    /// <summary>
    /// Re-enabled by MissionContinue, and by MissionTriggerActive 10 seconds after a job is
    /// declined.
    /// </summary>
    public GameObject currentMissionTrigger;

    /// <summary>
    /// One object per truck, indexed by CurrentTruck. Only the selected truck is left active, so a
    /// tag search for "Player" lands on it.
    /// </summary>
    public GameObject[] playerTruck;

    /// <summary>
    /// Indexed by NewGameManager's current city number, not by CurrentTruck.
    /// </summary>
    public GameObject[] PlayerTrailer;

    /// <summary>
    /// ShowPreview is written to the "Preview" pref before a scene loads. CurrentTruck is saved as
    /// "ThisTruck". CheckCamView and StartCameraUI read CameraCount, acting on the values 6 and 1.
    /// </summary>
    public int fuelTank = 100,
        ShowPreview = 1,
        CurrentTrailer,
        CurrentTruck,
        CameraCount,
        MissionNum;

    /// <summary>
    /// Mirrors the "Tutorial" pref. While it is 1, the tutorial steps are called at engine start,
    /// mission accept, trailer load and mission end.
    /// </summary>
    public int TutorialOn = 1;

    private Vector2 MapMin, MapMax;

    /// <summary>
    /// Gates the speed fines, fuel drain, drop-point distance and the QualityPanel choice in
    /// several PanelSettings cases.
    /// </summary>
    public bool MissionActive;

    /// <summary>
    /// Set by the pause case of PanelSettings and cleared by GameContinue. The steering cases read
    /// it to lay out the settings screen, and CheckCamView reads it to decide whether to restore
    /// the HUD.
    /// </summary>
    public bool PauseGame;

    /// <summary>
    /// The three turn flags steer the blink loops in IndecatorOn. EngineStartOn is refreshed from
    /// the truck each frame. InfoPanelON toggles the info panel in case 11. AccelActive lets
    /// tutorial step 2 fire once per load.
    /// </summary>
    private bool turnLeftOn,
        turnRightOn,
        turnBothOn,
        EngineStartOn,
        InfoPanelON,
        AccelActive;

    /// <summary>
    /// Mirrors the "ThisScene" pref: 1 after SceneTwo, 2 after SceneThree, 0 after HomeCall.
    /// </summary>
    private int ActiveScene;

    public int sec;

    [Separator("Tutorial Settings")]
    public GameObject TutorialPanel;

    public GameObject StartTut, AcceleratorTut, TrailerTut, MapTut, NewTut;

    [Separator("Achievements Setup")]
    public bool firstCargoKey;

    public bool FirstSpeedKey;

    public bool FiveKey;

    public bool TenKey;

    public bool TwoCargoKey;

    public bool FiveCargoKey;

    public bool FourCityKey;

    public bool FirstPerchaseKey;

    public bool ThreeNoDamageKey;

    public bool TwoCityCargo;

    public bool SecondSpeedKey;

    /// <summary>
    /// Records which speed band has already been charged. While either flag is set, GetSpeedFine
    /// shows the panel again without charging again. Both clear once the speed leaves the fine
    /// bands.
    /// </summary>
    private bool SpeedLimitFifty = false, SpeedLimitEighty = false;

    [Separator("Job Settings")]
    public Text[] CourierCompany;

    public Text[] CourierName;

    public Text[] CourierType;

    public Text[] TypeName;

    public Text[] CourierDest,  CourierTime;

    public Text[] CostText;

    public Text CityNameText;

    public string CityName;

    public string[] CurCityName;

    public Image[] TrailerImage;

    public Sprite[] TrailerSprite;

    [Separator("Start Camera Setup")]
    public Transform[] T1;

    public Transform[] T2;

    public Transform[] T3;

    public Transform[] T4;

    [Separator("Purchase Setup")]
    public GameObject SpacialOfferButton;
    public GameObject SpacialOfferPanel;
    public Text SpacialOfferTimer;
    public GameObject unclockTrucksButton;
    public GameObject unclockJobsButton;
    public GameObject NoCoinPromptPanel;
    public GameObject IAPSuccesPrompt;

    /// <summary>
    /// Set by the steering-wheel case 13 and cleared by the touch case 14. Update reads it every
    /// frame to set the controller's steeringWheelControl.
    /// </summary>
    private bool SteeringGet;

    private Sprite _myImage;

    /// <summary>
    /// Holds whichever drop counter MissionUiTrigger wrote last, so after that call it equals the
    /// city counter.
    /// </summary>
    public int dropCount;

    private float seconds = 60f, timetaken, minutes;


    /// <summary>
    /// Unity runs Awake on the scene's objects before any Start, so instance is ready when Start
    /// methods here and elsewhere use it.
    /// </summary>
    private void Awake()
    {
        instance = this;
        GearUp = true;
    }

    /// <summary>
    /// The saved prefs are read before CurrentSelectTruck and PlayerUpdate because both depend on
    /// CurrentTruck and on the active truck being found by tag.
    /// </summary>
    private void Start()
    {
        SpacialPurchaseCheck();

        ExitPanel.SetActive(false);
        

        LoadingScreen.SetActive(false);

        // Leaves the handbrake object active but hides its image, because HandBreackButton uses
        // the image's enabled state as the on/off flag and must start from off.
        if (!HandBrake_UI.activeInHierarchy)
        {
            HandBrake_UI.SetActive(true);
            HandBrake_UI.GetComponent<Image>().enabled = false;
        }

        // When "ThisScene" is missing it is created as 0. Otherwise the last value written by
        // SceneTwo, SceneThree or HomeCall is restored.
        if (!PlayerPrefs.HasKey("ThisScene"))
        {
            ActiveScene = 0;
            PlayerPrefs.SetInt("ThisScene", ActiveScene);
        }
        else
        {
            ActiveScene = PlayerPrefs.GetInt("ThisScene");
        }

        // The saved index must be within SpawnPoints. CitySelected is the only writer besides this
        // default of 0.
        if (!PlayerPrefs.HasKey("SpawnPoint"))
        {
            SpawnPoint = SpawnPoints[0];
            PlayerPrefs.SetInt("SpawnPoint", 0);
        }
        else
        {
            int i = PlayerPrefs.GetInt("SpawnPoint");
            SpawnPoint = SpawnPoints[i];
            Debug.Log("SpawnPoint " + i);
        }
        Debug.Log("Active Scene" + ActiveScene);
        // Saved scene 1 gives the game HUD (layout 1), 2 gives the truck screen (16), and anything
        // else gives the garage (0).
        if (ActiveScene == 1)
        {
            PanelSettings(1);
        }
        else if (ActiveScene == 2)
        {
            PanelSettings(16);
        }
        else
        {
            PanelSettings(0);
        }

        // PanelSettings first hides every listed panel, so this call replaces the layout chosen
        // above. The final layout is decided by the scene name: "Home" gives 16, "garage" gives 0,
        // and any other scene gives 1.
        if (SceneManager.GetActiveScene().name == "Home")
        {
            PanelSettings(16);
        }
        else if(SceneManager.GetActiveScene().name == "garage")
        {
            PanelSettings(0);
        }
        else
        {
            PanelSettings(1);
        }

        // The default truck is index 3, so playerTruck and TruckPrice need at least four entries
        // on a fresh save. The value is written and then read straight back.
        if (!PlayerPrefs.HasKey("ThisTruck"))
        {
            CurrentTruck = 3;
            PlayerPrefs.SetInt("ThisTruck", CurrentTruck);
            CurrentTruck = PlayerPrefs.GetInt("ThisTruck");
            Debug.Log("Truck Pref Set");
        }
        else
        {
            CurrentTruck = PlayerPrefs.GetInt("ThisTruck");
        }

        if (!PlayerPrefs.HasKey("Tutorial"))
        {
            PlayerPrefs.SetInt("Tutorial", TutorialOn);
        }
        else
        {
            TutorialOn = PlayerPrefs.GetInt("Tutorial");
        }

        playerIns = GameObject.FindGameObjectWithTag("Player");

        // Activates the saved truck and re-finds the player by tag. GetMapTartget and PlayerUpdate
        // then point the minimap, camera and car switcher at that truck.
        CurrentSelectTruck();

        GetMapTartget();

        GameContinue();

        PlayerUpdate();

        GetPlayerProfile();

        AccelActive = false;

        // In the play scene every pick point is shown, and the truck is moved to the saved spawn
        // point, read back from the pref rather than from SpawnPoint.
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            PickPointActive(0, 1);

            int i = PlayerPrefs.GetInt("SpawnPoint");
            playerIns.transform.position = SpawnPoints[i].transform.position;
            playerIns.transform.rotation = SpawnPoints[i].transform.rotation;
        }
        SpeedLimitFifty = false;
        SpeedLimitEighty = false;

        // Fills the job list from the current city's missions in NewGameManager, so that manager
        // must already hold a current city and mission index.
        JobStatus();
        
        AchivementCheck();
        // Starts the profile picture and name sync, which waits on a web request and may also
        // trigger a sign-in.
        StartCoroutine(downloadImg());
    }

   

    /// <summary>
    /// Runs in every scene. Engine, speed and steering are read from the truck each frame, and the
    /// mission checks run only in "PlayOne".
    /// </summary>
    private void Update()
    {


        if (playerIns != null)
        {
            EngineStartOn = playerIns.GetComponent<RCCCarControllerV2>().engineRunning;
        }
        // While the engine runs, the engine icon shows unless the pause panel is open. The first
        // engine start with the tutorial on also calls tutorial step 2, once only because
        // AccelActive stays true.
        if (EngineStartOn)
        {
            if (PausePanel.activeInHierarchy)
            {
                EngineStart_UI.GetComponent<Image>().enabled = false;
            }
            else
            {
                EngineStart_UI.SetActive(true);
                EngineStart_UI.GetComponent<Image>().enabled = true;
            }

            if (TutorialOn == 1 && !AccelActive)
            {
                AccelActive = true;
                TutorialSetting(2);
            }
        }
        else
        {
            EngineStart_UI.GetComponent<Image>().enabled = false;
        }

        // CheckTruckPrice reloads cash and prices from PlayerPrefs on every frame that the truck
        // panel is open.
        if (TruckPanel.activeInHierarchy)
        {
            CheckTruckPrice();
        }

        if (playerIns != null)
        {
            speed = playerIns.GetComponent<RCCCarControllerV2>().speed;
        }

        // The steering wheel is turned on only when the wheel mode was chosen and the game isn't
        // paused. This line re-applies that each frame, so any other setting of
        // steeringWheelControl is replaced on the next frame.
        if (SteeringGet)
        {
            if (!PausePanel.activeInHierarchy)
            {
                playerIns.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
            }
            else
            {
                playerIns.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            }
        }
        else
        {
            playerIns.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        }

        // Fines, distance, fuel and the camera-view HUD toggle only run in the play scene.
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            CheckMissionStatus();

            CheckCamView();
        }
        
    }

    /// <summary>
    /// Flips cangoreverse on each press.
    /// </summary>
    public void getDirection()
    {
        cangoreverse = !cangoreverse;
    }

    /// <summary>
    /// Sets up and activates the Play Games platform, fills the player name field and applies the
    /// two volume sliders to the sound sources.
    /// </summary>
    void AchivementCheck() {
        
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration
                   .Builder()
                   .EnableSavedGames()
                   .RequestEmail()
                   .RequestServerAuthCode(false)
                   .RequestIdToken()
                   .Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        //this call needs to be made before we can proceed to silent sign in .

        if (Social.localUser.authenticated)
        {
            // Signed in: the name saved earlier is shown, or "Guest" if that pref is empty.
            PlayerNameText.text = PlayerPrefs.GetString("name");
            
            if (PlayerNameText.text == string.Empty)
            {
                PlayerName = "Guest";
                PlayerNameText.text = PlayerName;
            }
        }
        else
        {
            // Not signed in: the local user's name is saved and shown as is, with "Guest" shown
            // when that name is empty.
            PlayerPrefs.SetString("name", Social.localUser.userName);
            PlayerNameText.text = PlayerPrefs.GetString("name");
            if (PlayerNameText.text == string.Empty)
            {
                PlayerName = "Guest";
                PlayerNameText.text = PlayerName;
            }
        }

        // Uses the truck's SoundManager when a player exists, otherwise the first SoundManager in
        // the scene. Horn volume follows the effects slider and background music follows the music
        // slider.
        if (playerIns)
        {
            if (playerIns.GetComponent<SoundManager>().Horn)
            {
                playerIns.GetComponent<SoundManager>().Horn.volume = instance.EffectSlider.value;
            }
            if (playerIns.GetComponent<SoundManager>().BGMusic)
            {
                playerIns.GetComponent<SoundManager>().BGMusic.volume = instance.MusicSlider.value;
            }
        }
        else
        {
            if (FindObjectOfType<SoundManager>().Horn)
            {
                FindObjectOfType<SoundManager>().Horn.volume = instance.EffectSlider.value;
            }
            FindObjectOfType<SoundManager>().BGMusic.volume = instance.MusicSlider.value;
        }
    }

    /// <summary>
    /// Shows the achievements screen if signed in. Otherwise it starts a sign-in and, on success,
    /// shows the screen and refreshes the profile picture.
    /// </summary>
    public void showMyAchievement()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            //Sign In
            Social.localUser.Authenticate(success => {
                if (Social.localUser.authenticated)
                {
                    //Sign in success
                    //Show Achievement
                    Social.ShowAchievementsUI();
                    StartCoroutine(downloadImg());
                }
             });
        }
    }

    /// <summary>
    /// Syncs the profile picture and name with the signed-in account. A failed or missing sign-in
    /// falls back to the guest sprite and a saved or "Guest" name.
    /// </summary>
    IEnumerator downloadImg()
    {
        if (Social.localUser.authenticated)
        {
            //Downloading
            Texture2D texture = new Texture2D(1, 1);
            // The image URL comes from the activated Play Games platform. The coroutine waits for
            // the download to finish before building the sprite.
            WWW www = new WWW(PlayGamesPlatform.Activate().GetUserImageUrl());
            yield return www;
            if (www != null && Social.localUser.authenticated)
            {
                Debug.Log("Downloading12345...");
                www.LoadImageIntoTexture(texture);
            }
            else
            {
                Debug.Log("Downloading5555555...");
            }

            // The sprite spans the whole texture with its pivot at the centre. If the download was
            // skipped, the texture is the 1x1 one created above.
            if (texture != null)
            {
                _myImage = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }

            if (_myImage != null && Social.localUser.authenticated)
            {
                PlayerImage.sprite = _myImage;
            }
            else
            {
                PlayerImage.sprite = PlayerGuestImage;
            }
        }
        else
        {
            // When not signed in, it starts a sign-in and sets the guest sprite only if that
            // fails. A successful sign-in here leaves the picture unchanged until downloadImg runs
            // again.
            Social.localUser.Authenticate(success => {
                if (Social.localUser.authenticated)
                {
                    //Sign in success
                }
                else
                {
                    PlayerImage.sprite = PlayerGuestImage;
                }
            });
        }

        // Signed in: the account name overwrites the saved "name". Otherwise the saved name is
        // shown.
        if (Social.localUser.authenticated)
        {
            PlayerPrefs.SetString("name", Social.localUser.userName);
            PlayerName = PlayerPrefs.GetString("name");
            PlayerNameText.text = PlayerName;
        }
        else
        {
            PlayerName = PlayerPrefs.GetString("name");
            PlayerNameText.text = PlayerName;
        }

        // An empty name is saved and shown as "Guest", so later loads read "Guest" instead of an
        // empty string.
        if (PlayerNameText.text != null && PlayerName == string.Empty)
        {
            PlayerPrefs.SetString("name", "Guest");
            PlayerName = PlayerPrefs.GetString("name");
            PlayerNameText.text = PlayerName;
        }
        StopCoroutine(downloadImg());
    }
    /// <summary>
    /// Deletes every PlayerPrefs key, including cash, truck prices, tutorial state, spawn point and
    /// achievement flags. Each one is recreated with its default the next time its reader runs.
    /// </summary>
    public void ResetSaveData()
    {
        PlayerPrefs.DeleteAll();
        Debug.Log("Data Reset Done");
    }
    
    public void MoreGames(string AppLink)
    {
        Application.OpenURL(AppLink);
    }

    /// <summary>
    /// Only changes the main camera to clear to plain black. It loads no scene.
    /// </summary>
    public void SceneOne()
    {
        Camera.main.clearFlags = CameraClearFlags.SolidColor;
        Camera.main.backgroundColor = Color.black;
    }

    /// <summary>
    /// Saves scene 1 as the last scene, shows the loading screen and loads build index 1. Start
    /// then restores the game HUD from that pref.
    /// </summary>
    public void SceneTwo()
    {
        ActiveScene = 1;
        PlayerPrefs.SetInt("ThisScene", ActiveScene);
        ActiveScene = PlayerPrefs.GetInt("ThisScene");

        LoadingScreen.SetActive(true);
        StartCoroutine(LoadingImage());
        // Leaving the home or garage scene saves "Preview" as 1.
        if (SceneManager.GetActiveScene().name == "Home" || SceneManager.GetActiveScene().name == "garage")
        {
            instance.ShowPreview = 1;
            PlayerPrefs.SetInt("Preview", instance.ShowPreview);
        }

        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Saves scene 2 and loads build index 2. Leaving the play scene clears MissionActive first,
    /// and "Preview" is saved as 1 from the home or garage scene and as 0 from anywhere else.
    /// </summary>
    public void SceneThree()
    {
        ActiveScene = 2;
        PlayerPrefs.SetInt("ThisScene", ActiveScene);
        ActiveScene = PlayerPrefs.GetInt("ThisScene");

        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            MissionActive = false;
        }

        LoadingScreen.SetActive(true);
        StartCoroutine(LoadingImage());

        if (SceneManager.GetActiveScene().name == "Home" || SceneManager.GetActiveScene().name == "garage")
        {
            instance.ShowPreview = 1;
            PlayerPrefs.SetInt("Preview", instance.ShowPreview);
        }
        else
        {
            instance.ShowPreview = 0;
            PlayerPrefs.SetInt("Preview", instance.ShowPreview);
        }

        SceneManager.LoadScene(2);
    }

    /// <summary>
    /// Reveals the loading screen's first three children one more each second: none, then one, then
    /// two, then all three. It then starts itself again, so the cycle repeats every four seconds
    /// while this object exists.
    /// </summary>
    private IEnumerator LoadingImage()
    {
        yield return new WaitForSeconds(1);

        LoadingScreen.transform.GetChild(0).gameObject.SetActive(false);
        LoadingScreen.transform.GetChild(1).gameObject.SetActive(false);
        LoadingScreen.transform.GetChild(2).gameObject.SetActive(false);
        yield return new WaitForSeconds(1);

        LoadingScreen.transform.GetChild(0).gameObject.SetActive(true);
        LoadingScreen.transform.GetChild(1).gameObject.SetActive(false);
        LoadingScreen.transform.GetChild(2).gameObject.SetActive(false);
        yield return new WaitForSeconds(1);

        LoadingScreen.transform.GetChild(0).gameObject.SetActive(true);
        LoadingScreen.transform.GetChild(1).gameObject.SetActive(true);
        LoadingScreen.transform.GetChild(2).gameObject.SetActive(false);
        yield return new WaitForSeconds(1);

        LoadingScreen.transform.GetChild(0).gameObject.SetActive(true);
        LoadingScreen.transform.GetChild(1).gameObject.SetActive(true);
        LoadingScreen.transform.GetChild(2).gameObject.SetActive(true);

        StartCoroutine(LoadingImage());
    }

    /// <summary>
    /// Reloads the play scene through SceneTwo.
    /// </summary>
    public void Retry()
    {
        SceneTwo();
    }

  
    /// <summary>
    /// Returns from the complete screen to driving. It re-enables the mission trigger, unfreezes
    /// the truck, drops the trailer, and shows every pick point again.
    /// </summary>
    public void MissionContinue()
    {
        UIAnimation.instance.CompleteToGame();
        QualityPanel.SetActive(false);
        MiniMap.SetActive(true);
        MiniButton.SetActive(true);
        instance.currentMissionTrigger.SetActive(true);
        instance.PlayerHoltGo();
        TrailerUnload();

        if (TutorialOn == 1)
        {
            TutorialSetting(5);
        }

        PickPointActive(0, 1);
    }

    /// <summary>
    /// Runs when a delivery is completed. It hides the map, detaches the trailer, disables the
    /// accept button and updates the drop counters that the achievement checks below read.
    /// </summary>
    public void MissionUiTrigger()
    {
        UIAnimation.instance.CompleteJob();
        MiniMap.SetActive(false);
        MiniButton.SetActive(false);

        playerIns.GetComponent<TrailerManager>().TrailerOff();

        NewAcceptButtonScript.instance.ThisButton.interactable = false;
        // The first call only creates DropCount at 0. Later calls save count+1.
        if (!PlayerPrefs.HasKey("DropCount"))
        {
            PlayerPrefs.SetInt("DropCount", 0);
        }
        else
        {
            dropCount = PlayerPrefs.GetInt("DropCount") + 1;
            PlayerPrefs.SetInt("DropCount", dropCount);
        }
        if (!PlayerPrefs.HasKey("DropCountCity"))
        {
            PlayerPrefs.SetInt("DropCountCity", 0);
        }
        else
        {
            dropCount = PlayerPrefs.GetInt("DropCountCity") + 1;
            PlayerPrefs.SetInt("DropCountCity", dropCount);
        }
        // The callback writes "FirstJobDone" whatever success it reports. MissionPanelActivate can
        // set the same flag when the job list opens.
        if (!PlayerPrefs.HasKey("FirstJobDone") || PlayerPrefs.GetInt("FirstJobDone") == 0)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_FIRST_DELIVERY", 100, success => {
                    PlayerPrefs.SetInt("FirstJobDone", 1);
                });
            }
        }
        // Once "FirstJobDone" is 1, the drop-2 achievement is reported on every call until its own
        // flag is saved.
        if (PlayerPrefs.GetInt("FirstJobDone") == 1)
        {
            if (!PlayerPrefs.HasKey("drop2") || PlayerPrefs.GetInt("drop2") == 0)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_DROP_2", 100, success => {
                        PlayerPrefs.SetInt("drop2", 1);
                    });
                }
            }
        }
        // Traced from the existing counter rule: the city counter reads 4 on the fifth completion,
        // and DropCount reads 5 on the sixth and 3 on the fourth. Each report is made only while
        // signed in and its flag is unset.
        if (PlayerPrefs.GetInt("DropCountCity") == 4)
        {
            if (!PlayerPrefs.HasKey("dropcity4") || PlayerPrefs.GetInt("dropcity4") == 0)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_DROP_CITY_4", 100, success => {
                        PlayerPrefs.SetInt("dropcity4", 1);
                    });
                }
            }
        }
        if (PlayerPrefs.GetInt("DropCount") == 5)
        {
            if (!PlayerPrefs.HasKey("drop5") || PlayerPrefs.GetInt("drop5") == 0)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_DROP_5", 100, success => {
                        PlayerPrefs.SetInt("drop5", 1);
                    });
                }
            }
        }
        if (PlayerPrefs.GetInt("DropCount") == 3)
        {
            if (!PlayerPrefs.HasKey("twin") || PlayerPrefs.GetInt("twin") == 0)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_TWIN", 100, success => {
                        PlayerPrefs.SetInt("twin", 1);
                    });
                }
            }
        }
    }
  /// <summary>
  /// Puts the selected truck back at the saved spawn point.
  /// </summary>
  public void RetryTransform()
    {
        SpawnOnStart();
    }
    /// <summary>
    /// Restores normal time flow and clears the pause flag. Many exit paths call this last.
    /// </summary>
    public void GameContinue()
    {
        Time.timeScale = 1.0f;
        PauseGame = false;
    }

    /// <summary>
    /// Saves 0 as the last scene, so the next Start shows the garage layout, then loads build index
    /// 0 in the background behind the loading screen.
    /// </summary>
    public void HomeCall()
    {
        GameContinue();
        PlayerPrefs.SetInt("ThisScene", 0);
        ActiveScene = PlayerPrefs.GetInt("ThisScene");

        UIAnimation.instance.FadePanel.DOPlayBackwards();

        if (ActiveScene == 1 && TutorialOn == 0)
        {
            TutorialSetting(6);
        }

        LoadingScreen.SetActive(true);
        StartCoroutine(LoadingImage());
        SceneManager.LoadSceneAsync(0);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Closes the exit prompt and plays the UIAnimation move that matches the current screen
    /// number. It then hides the settings fade and exit menu and resumes time.
    /// </summary>
    public void ExitToGame()
    {
        ExitPanel.SetActive(false);
        UIAnimation.instance.DoReset();

        // Screen numbers 0 and 2 both go to the garage. Numbers from 6 upward, and negative
        // numbers, play no screen move.
        if (UIAnimation.instance.screenNum == 0)
        {
            UIAnimation.instance.StoreToGarage();
        }
        else if (UIAnimation.instance.screenNum == 1)
        {
            UIAnimation.instance.GarageToStore();
        }
        else if (UIAnimation.instance.screenNum == 2)
        {
            UIAnimation.instance.StoreToGarage();
        }
        else if (UIAnimation.instance.screenNum == 3)
        {
            UIAnimation.instance.GarageToCityMap();
        }
        else if (UIAnimation.instance.screenNum == 4)
        {
            UIAnimation.instance.GameToJobPage();
        }
        else if (UIAnimation.instance.screenNum == 5)
        {
            UIAnimation.instance.CompleteJob();
        }

        UIAnimation.instance.FadeSettingPanel.gameObject.SetActive(false);
        UIAnimation.instance.FadeSettingPanel.DOPlayBackwards();

        foreach (DOTweenAnimation item in UIAnimation.instance.ExitMenu)
        {
            item.DOPlayBackwards();
        }
        Debug.Log("Exit To Game");

        GameContinue();
    }



    /// <summary>
    /// Only logs whether the money, tutorial and truck price keys exist. It changes nothing.
    /// </summary>
    private void SaveDataCheck()
    {
        if (!PlayerPrefs.HasKey("MyMoney"))
        {
            Debug.Log("MyMoney is not set");
        }
        else
        {
            Debug.Log("MyMoney is already set");
        }

        if (!PlayerPrefs.HasKey("Tutorial"))
        {
            Debug.Log("Tutorial is not set");
        }
        else
        {
            Debug.Log("Key is already set Tutorial");
        }

        for (int j = 0; j < TruckPrice.Length; j++)
        {
            string KEY = string.Empty;

            if (j == 0)
            {
                KEY = "Truck0";
            }
            else if (j == 1)
            {
                KEY = "Truck1";
            }
            else if (j == 2)
            {
                KEY = "Truck2";
            }
            else if (j == 3)
            {
                KEY = "Truck3";
            }

            if (!PlayerPrefs.HasKey(KEY))
            {
                Debug.Log("Key is not set = " + KEY);
            }
            else
            {
                Debug.Log("Key is already set = " + KEY);
            }
        }
    }

    private void GetPlayerProfile()
    {
        GetGold();
    }

    /// <summary>
    /// Loads cash from "MyMoney" into Gold and the gold text. A missing key is created with 200
    /// first.
    /// </summary>
    public void GetGold()
    {
        if (!PlayerPrefs.HasKey("MyMoney"))
        {
            Gold = 200;
            PlayerPrefs.SetInt("MyMoney", Gold);
            Gold = PlayerPrefs.GetInt("MyMoney");
            GoldText.text = Gold.ToString();
        }
        else
        {
            Gold = PlayerPrefs.GetInt("MyMoney");
            GoldText.text = Gold.ToString();
        }
    }

    /// <summary>
    /// Adds to Gold, saves, then reloads through GetGold. With 200 held, GetMoreGold(300) saves and
    /// shows 500.
    /// </summary>
    public void GetMoreGold(int money)
    {
        Gold = Gold + money;
        PlayerPrefs.SetInt("MyMoney", Gold);
        GetGold();
    }

    /// <summary>
    /// Saves Gold as it is now and updates its text, without reading the pref back.
    /// </summary>
    public void SetGold()
    {
        PlayerPrefs.SetInt("MyMoney", Gold);
        GoldText.text = Gold.ToString();
    }

    /// <summary>
    /// Refreshes the garage screen for the selected truck. A non-zero price shows the buy button
    /// and locks Drive, and a price of 0 unlocks Drive.
    /// </summary>
    void CheckTruckPrice()
    {
        if (TruckPanel.activeInHierarchy)
        {
            GetGold();
            CheckTruckPrefs(false);
            NameText.text = TruckName[CurrentTruck];
            PriceText.text = "$ " + TruckPrice[CurrentTruck].ToString();
            if (TruckPrice[CurrentTruck] != 0)
            {
                BuyInGarage.SetActive(true);
                PriceTextButton.SetActive(true);
                DriveButton.interactable = false;
            }
            else
            {
                BuyInGarage.SetActive(false);
                PriceTextButton.SetActive(false);
                DriveButton.interactable = true;
            }

            // With "AdRemove" at 1, the truck named "Tuff enforcer" can be driven whatever its
            // saved price.
            if (PlayerPrefs.GetInt("AdRemove") == 1 && TruckName[CurrentTruck] == "Tuff enforcer")
            {
                BuyInGarage.SetActive(false);
                PriceTextButton.SetActive(false);
                DriveButton.interactable = true;
            }

            // With "UnlockAllTruck" at 1, every truck can be driven, which overrides the price
            // checks above.
            if (PlayerPrefs.HasKey("UnlockAllTruck") && PlayerPrefs.GetInt("UnlockAllTruck") == 1)
            {
                BuyInGarage.SetActive(false);
                PriceTextButton.SetActive(false);
                DriveButton.interactable = true;
            }
        }
    }

    /// <summary>
    /// With Gold 5000 and a truck priced 3000, Gold becomes 2000, the price becomes 0 and both are
    /// saved. Lacking the cash, it opens the no-coin prompt and changes nothing.
    /// </summary>
    public void BuyTruck()
    {
        if (Gold >= TruckPrice[CurrentTruck])
        {
            Gold = Gold - TruckPrice[CurrentTruck];
            TruckPrice[CurrentTruck] = 0;
            SetGold();
            CheckTruckPrefs(true);
        }
        else
        {
            NoCoinPromptPanel.SetActive(true);
        }
    }

    /// <summary>
    /// With CheckOn true, the prices in memory are written out. With false, saved prices are
    /// loaded, and any missing key is seeded from the price in memory. The first-buy achievement
    /// check runs in both cases.
    /// </summary>
    void CheckTruckPrefs(bool CheckOn)
    {
        if (CheckOn)
        {
            for (int i = 0; i < TruckPrice.Length; i++)
            {
                string KEY = string.Empty;

                if (i == 0)
                {
                    KEY = "Truck0";
                }
                else if (i == 1)
                {
                    KEY = "Truck1";
                }
                else if (i == 2)
                {
                    KEY = "Truck2";
                }
                else if (i == 3)
                {
                    KEY = "Truck3";
                }
                Debug.Log("New key is set");

                // Both branches write the price in memory, so the key is created or overwritten
                // alike.
                if (!PlayerPrefs.HasKey(KEY))
                {
                    PlayerPrefs.SetInt(KEY, TruckPrice[i]);
                }
                else
                {
                    PlayerPrefs.SetInt(KEY, TruckPrice[i]);
                }
            }
        }
        else
        {
            for (int i = 0; i < TruckPrice.Length; i++)
            {
                string KEY = string.Empty;

                if (i == 0)
                {
                    KEY = "Truck0";
                }
                else if (i == 1)
                {
                    KEY = "Truck1";
                }
                else if (i == 2)
                {
                    KEY = "Truck2";
                }
                else if (i == 3)
                {
                    KEY = "Truck3";
                }

                // A saved price wins over the Inspector value once it exists, so a bought truck
                // stays at 0 across loads.
                if (!PlayerPrefs.HasKey(KEY))
                {
                    PlayerPrefs.SetInt(KEY, TruckPrice[i]);
                }
                else
                {
                    TruckPrice[i] = PlayerPrefs.GetInt(KEY);
                }
            }
        }
        // The first-buy achievement fires when Truck0, Truck1 or Truck2 has a saved price of 0,
        // which is how bought trucks are saved.
        if (!PlayerPrefs.HasKey("FirstBuy") || PlayerPrefs.GetInt("FirstBuy") == 0)
        {
            // The else-if chain makes at most one report per call. Since the flag is set only in
            // the callback, each call reports again until it arrives.
            if(PlayerPrefs.GetInt("FirstBuy") == 0 || !PlayerPrefs.HasKey("FirstBuy"))
            {
                if (PlayerPrefs.GetInt("Truck0") == 0)
                {
                    if (Social.localUser.authenticated)
                    {
                        Social.ReportProgress("ACHIEVEMENT_ID_FIRST_BUY", 100, success => {
                            PlayerPrefs.SetInt("FirstBuy", 1);
                        });
                    }
                }
                else if (PlayerPrefs.GetInt("Truck1") == 0)
                {
                    if (Social.localUser.authenticated)
                    {
                        Social.ReportProgress("ACHIEVEMENT_ID_FIRST_BUY", 100, success => {
                            PlayerPrefs.SetInt("FirstBuy", 1);
                        });
                    }
                }
                else if (PlayerPrefs.GetInt("Truck2") == 0)
                {
                    if (Social.localUser.authenticated)
                    {
                        Social.ReportProgress("ACHIEVEMENT_ID_FIRST_BUY", 100, success => {
                            PlayerPrefs.SetInt("FirstBuy", 1);
                        });
                    }
                }
            }
        }
    }

    /// <summary>
    /// Points the minimap at whichever active object is tagged "Player".
    /// </summary>
    public void GetMapTartget()
    {
        bl_MiniMap.instance.m_Target = GameObject.FindGameObjectWithTag("Player");
    }

    public void PlayGame()
    {
        RCCCarChange.instance.SelectClick();
    }
    
    /// <summary>
    /// Full-screen map pins both minimap anchors to the centre. Otherwise the anchors are set back
    /// to MapMin and MapMax.
    /// </summary>
    public void MapClick()
    {
        if (bl_MiniMap.isFullScreen)
        {
            MiniMap.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            MiniMap.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
        }
        else
        {
            MiniMap.GetComponent<RectTransform>().anchorMin = MapMin;
            MiniMap.GetComponent<RectTransform>().anchorMax = MapMax;
        }
    }

    /// <summary>
    /// GFI being active is the current-gear test. Each press swaps the two images and sets GearUp
    /// to match.
    /// </summary>
    public void GearChange()
    {
        if (GFI.activeInHierarchy) {
            GBI.SetActive(true);
            GFI.SetActive(false);
            instance.GearUp = false;
        } else {
            GBI.SetActive(false);
            GFI.SetActive(true);
            instance.GearUp = true;
        }
    }

    /// <summary>
    /// Resumes time and unfreezes the truck. If the job list was open it restores the map and, 10
    /// seconds of scaled time later, re-enables the mission trigger.
    /// </summary>
    public void DeclineMission()
    {
        Time.timeScale = 1.0f;
        PlayerHoltGo();
        if (JobPanel.gameObject.activeInHierarchy)
        {
            MiniMap.SetActive(true);
            MiniButton.SetActive(true);
            StartCoroutine(MissionTriggerActive());
        }
        UIAnimation.instance.JobPageToGame();
    }

    /// <summary>
    /// Runs only from DeclineMission. The trigger object comes back after the wait.
    /// </summary>
    private IEnumerator MissionTriggerActive()
    {
        yield return new WaitForSeconds(10f);
        currentMissionTrigger.SetActive(true);
        StopCoroutine(MissionTriggerActive());
    }

    /// <summary>
    /// Starts a job. Goods quality is reset to a full 100, the job list gives way to the driving
    /// HUD, and the mission's trailer is attached.
    /// </summary>
    public void AcceptMission()
    {
        TutorialSetting(3);
        GoodsDamageSlider.maxValue = 100;
        GoodsDamageSlider.value = 100;
        QualityPanel.SetActive(true);
        if (JobPanel.gameObject.activeInHierarchy)
        {
            JobPanel.SetActive(false);
            MiniMap.SetActive(true);
            MiniButton.SetActive(true);
            PlayPanel.SetActive(true);
            
            MinMapObj.SetActive(true);
        }
        ActiveOnMissionTrailer();
        UIAnimation.instance.JobPageToGame();
    }

    /// <summary>
    /// Opens the job list only if it is not already open. On a save with no first job, opening it
    /// reports the first-job achievement and sets "FirstJobDone".
    /// </summary>
    public void MissionPanelActivate()
    {
        if (!JobPanel.gameObject.activeInHierarchy)
        {
            MiniMap.SetActive(false);
            MiniButton.SetActive(false);
            UIAnimation.instance.GameToJobPage();
            if (!PlayerPrefs.HasKey("FirstJobDone") || PlayerPrefs.GetInt("FirstJobDone")  == 0)
            {
                if (Social.localUser.authenticated) {
                    Social.ReportProgress("ACHIEVEMENT_ID_FIRST_JOB", 100, success => {
                        PlayerPrefs.SetInt("FirstJobDone", 1);
                    });
                }
            }
        }
    }

    /// <summary>
    /// Reads the trailer index of the current mission in the current city and tells that city's
    /// trailer object to show it.
    /// </summary>
    private void ActiveOnMissionTrailer()
    {
        Debug.Log("Loading Trailer Active Number = " + MissionNum);
        int _cityNo = NewGameManager.instance._currentCityNo;
        int _activeTraile = NewGameManager.instance._gmMissionsLevels[_cityNo]._missions[NewGameManager.instance._currMissionIndex]._trailerIndex;
        PlayerTrailer[_cityNo].GetComponent<TrailerManager>().GetTrailer(_activeTraile);
    }

    /// <summary>
    /// Hides the tutorial panel and all five step objects on every call, whichever step number is
    /// passed.
    /// </summary>
    public void TutorialSetting(int num)
    {
        Debug.Log("Tutorial Time");
        TutorialPanel.SetActive(false);
        StartTut.SetActive(false);
        AcceleratorTut.SetActive(false);
        TrailerTut.SetActive(false);
        MapTut.SetActive(false);
        NewTut.SetActive(false);
    }

    /// <summary>
    /// Hides every listed panel and shows SettingBack, then turns on the panels for layout Num.
    /// QualityPanel is not in the reset list, so it keeps its state unless a case sets it.
    /// </summary>
    public void PanelSettings(int Num)
    {
        PlayPanel.SetActive(false);
        TimerPanel.SetActive(false);
        MiniMap.SetActive(false);
        MiniButton.SetActive(false);
        GoodsPanel.SetActive(false);
        TimeOutPanel.SetActive(false);
        PausePanel.SetActive(false);
        SettingPanel.SetActive(false);
        InfoPanel.SetActive(false);
        StorePanel.SetActive(false);
        CompletePanel.SetActive(false);
        HomeGarage.SetActive(false);
        GarageMiddlePanel.SetActive(false);
        JobPanel.SetActive(false);
        ProfileTopPanel.SetActive(false);
        ProfileBottomPanel.SetActive(false);
        FinePanel.SetActive(false);
        GoodsInfoPanel.SetActive(false);
        CityMapPanel.SetActive(false);
        LoadingScreen.SetActive(false);
        MinMapObj.SetActive(false);
        SettingBack.SetActive(true);
        TruckPanel.SetActive(false);
        TrailerPanel.SetActive(false);
        // Cases 3, 12, 17 and 25, and any number not listed, leave the screen in the reset state.
        switch (Num)
        {
            case 0://Home And Garage Panel
                HomeGarage.SetActive(true);
                GarageMiddlePanel.SetActive(true);
                ProfileTopPanel.SetActive(true);
                ProfileBottomPanel.SetActive(true);
                break;

            case 1://Game Start Panel
                if (TutorialOn == 1)
                {
                    TutorialSetting(1);
                }
                // The goods quality panel shows only while a job is running.
                if (MissionActive)
                {
                    QualityPanel.SetActive(true);
                }
                else
                {
                    QualityPanel.SetActive(false);
                }

                MinMapObj.SetActive(true);
                PlayPanel.SetActive(true);
                TimerPanel.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                break;

            case 3://Goods Panel
                break;

            // Pause stops time with timeScale 0 and marks PauseGame. GameContinue undoes both.
            case 4://Pause

                Time.timeScale = 0;
                PauseGame = true;
                SettingPanel.SetActive(true);
                SettingBack.SetActive(false);
                PausePanel.SetActive(true);
                break;

            case 5://Settings
                SettingPanel.SetActive(true);
                break;

            case 6://Timeout
                Time.timeScale = 0;
                TimeOutPanel.SetActive(true);
                break;

            case 7: //QualityPanel Panel
                Time.timeScale = 0;
                GoodsPanel.SetActive(true);
                break;

            case 8://Complete Panel
                UIAnimation.instance.CompleteJob();
                break;

            case 9://Job Panel
                JobPanel.SetActive(true);
                break;

            case 10://Store Panel
                StorePanel.SetActive(true);
                break;

            case 11://info Panel
                // Each call flips the info panel and redraws the garage around it.
                if (!InfoPanelON)
                {
                    InfoPanelON = true;
                    InfoPanel.SetActive(true);
                }
                else
                {
                    InfoPanelON = false;
                    InfoPanel.SetActive(false);
                }
                GarageMiddlePanel.SetActive(true);
                HomeGarage.SetActive(true);
                ProfileTopPanel.SetActive(true);
                ProfileBottomPanel.SetActive(true);
                break;

            case 12:

                break;

            // Steering-wheel mode. Settings stay over the pause panel when paused, and SteeringGet
            // lets Update keep the wheel on. Outside the play scene the wheel is also switched on
            // at once.
            case 13://Steer
                SettingPanel.SetActive(true);
                if (PauseGame)
                {
                    SettingBack.SetActive(false);
                    PausePanel.SetActive(true);
                }
                else
                {
                    SettingBack.SetActive(true);
                    PausePanel.SetActive(false);
                }

                SteerOn.SetActive(true);
                TouchOn.SetActive(false);
                AccelerometerOn.SetActive(false);
                playerIns.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
                SteeringGet = true;
                if (SceneManager.GetActiveScene().name != "PlayOne")
                {
                    playerIns.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
                }
                break;

            // Touch mode turns off both the wheel and the accelerometer and clears SteeringGet, so
            // Update also keeps the wheel off.
            case 14://Touch
                SettingPanel.SetActive(true);
                if (PauseGame)
                {
                    SettingBack.SetActive(false);
                    PausePanel.SetActive(true);
                }
                else
                {
                    SettingBack.SetActive(true);
                    PausePanel.SetActive(false);
                }

                SteerOn.SetActive(false);
                TouchOn.SetActive(true);
                AccelerometerOn.SetActive(false);
                playerIns.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
                playerIns.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
                SteeringGet = false;
                break;

            // Accelerometer mode leaves SteeringGet as it was, so the wheel flag Update applies
            // comes from the last wheel or touch choice.
            case 15://Accelerometer
                SettingPanel.SetActive(true);
                if (PauseGame)
                {
                    SettingBack.SetActive(false);
                    PausePanel.SetActive(true);
                }
                else
                {
                    SettingBack.SetActive(true);
                    PausePanel.SetActive(false);
                }

                SteerOn.SetActive(false);
                TouchOn.SetActive(false);
                AccelerometerOn.SetActive(true);
                playerIns.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
                break;

            case 16://Trucks
                ProfileTopPanel.SetActive(true);
                TruckPanelC();
                break;

            case 17:
                break;

            case 18:
                SettingPanel.SetActive(true);
                break;

            case 19://Goods Damage
                // During a job, time stops only when quality has reached 0. With no job running,
                // time resumes and the quality panel hides.
                if (MissionActive)
                {
                    if (instance.GoodsDamageSlider.value <= 0)
                    {
                        Time.timeScale = 0;
                        QualityPanel.SetActive(true);
                    }
                }
                else
                {
                    Time.timeScale = 1;
                    QualityPanel.SetActive(false);
                }

                GoodsPanel.SetActive(true);
                PlayPanel.SetActive(true);
                TimerPanel.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
          
                MinMapObj.SetActive(true);
                break;

            case 20://Time Out
                if (MissionActive) {
                    Time.timeScale = 0;
                    QualityPanel.SetActive(true);
                } else {
                    Time.timeScale = 1;
                    QualityPanel.SetActive(false);
                }
          
                TimeOutPanel.SetActive(true);
                PlayPanel.SetActive(true);
                MinMapObj.SetActive(true);
                TimerPanel.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                break;

            case 21:
                if (MissionActive) {
                    QualityPanel.SetActive(true);
                } else {
                    QualityPanel.SetActive(false);
                }
          
                PlayPanel.SetActive(true);
                MinMapObj.SetActive(true);
                TimerPanel.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                break;                
            // Adds half the slider range and resumes time. With max 100 and 20 left the value
            // becomes 70, while 80 left asks for 130 and the slider holds it at 100.
            case 22:
                Time.timeScale = 1;
                float refuel = FuelSlider.maxValue / 2;
                FuelSlider.value = FuelSlider.value + refuel;
                if (MissionActive) {
                    QualityPanel.SetActive(true);
                } else {
                    QualityPanel.SetActive(false);
                }
          
                PlayPanel.SetActive(true);
                MinMapObj.SetActive(true);
                TimerPanel.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                break;

            // Sets the mission timer to a quarter of the mission time and restarts it. A 12-minute
            // job gives 3 minutes. The timer is replaced, not added to.
            case 23://Add Time
                Time.timeScale = 1;
                float addTime = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex]._timers;
                addTime = addTime / 4;
                // The seconds are cast to int before dividing. A 10-minute job gives 600 / 4 = 150
                // seconds, which is 2 minutes and 30 seconds.
                TImerScript.instance.minutes = (int)addTime / 60;
                TImerScript.instance.seconds = (int)addTime % 60;
                TImerScript.instance.startCounter = true;
                if (MissionActive) {
                    QualityPanel.SetActive(true);
                } else {
                    QualityPanel.SetActive(false);
                }
          
                PlayPanel.SetActive(true);
                TimerPanel.SetActive(true);
                MinMapObj.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                break;

            case 24://CityMap
                CityMapPanel.SetActive(true);
                break;

            case 25:

                break;

            // Shows only the loading screen, over the reset layout.
            case 26://Loading Screen
                LoadingScreen.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Takes Time.deltaTime from the fuel slider each frame, so fuel falls by one unit per second of
    /// game time. The slider keeps the value at or above minValue.
    /// </summary>
    public void GetFuel()
    {
        if (MissionActive)
        {
            if (instance.FuelSlider.value >= instance.FuelSlider.minValue)
            {
                instance.FuelSlider.value = instance.FuelSlider.value - Time.deltaTime;
            }
            else
            {
                instance.FuelSlider.value = instance.FuelSlider.minValue;
            }
        }
    }

    /// <summary>
    /// Works out the straight-line distance to the current mission's drop point. At 250 units or
    /// more it divides by 250 and shows km, so 1000 units reads "4 km". Below that it divides by 4
    /// and shows m, so 100 units reads "25 m".
    /// </summary>
    private void GetDistance()
    {
        if (MissionActive)
        {
            Transform PlayerPos = playerIns.transform;
            Transform dropPos = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex]._dropPoint;
            float rawDistance = Vector3.Distance(PlayerPos.position, dropPos.position);
            NewDistace = rawDistance;

            if (rawDistance >= 250)
            {
                NewDistace = (int)rawDistance / 250f;
                DistaceText.text = Mathf.Round(NewDistace) + " km";
            }
            else
            {
                NewDistace = (int)rawDistance / 4f;
                DistaceText.text = Mathf.Round(NewDistace) + " m";
            }
        }
        // Speed text is refreshed even with no job running.
        SpeedText.text = Mathf.Round(speed) + " Km/h";
    }

    /// <summary>
    /// Called every frame in the play scene. Fines and fuel run only during a job, and distance
    /// handles the job check itself.
    /// </summary>
    private void CheckMissionStatus()
    {

        if (MissionActive)
        {
            GetSpeedFine();
            GetDistance();
            GetFuel();
        }
        else
        {
            GetDistance();
        }
    }

    /// <summary>
    /// Works out the part of the cash lost to goods damage. Quality 80 on a 1000 job gives
    /// 1000 - 800 = 200.
    /// </summary>
    public void GetDamageFine()
    {
        float TotalMoney = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex]._cashPoints;
        float F = GoodsDamageSlider.value * TotalMoney / 100;
        F = TotalMoney - F;
        GoodsDamage = F;
    }

    /// <summary>
    /// Charges 100 once for a speed strictly between 60 and 80, and 500 once above 80. Exactly 60
    /// or 80 counts as legal and clears both flags. Cash never goes below 0, and the new total is
    /// saved at once.
    /// </summary>
    private void GetSpeedFine()
    {
        if (MissionActive)
        {
            if (speed > 60 && speed < 80)
            {
                // While the fine panel is open nothing happens. Once it is closed and the speed is
                // still in a fine band, the panel reopens with the same text but no second charge.
                if (!FinePanel.activeInHierarchy)
                {
                    if (!SpeedLimitFifty && !SpeedLimitEighty)
                    {
                        CurruntFine = 100;
                        if (Gold >= CurruntFine)
                        {
                            Gold = Gold - (int)CurruntFine;
                        }
                        else
                        {
                            Gold = 0;
                        }
                        PlayerPrefs.SetInt("MyMoney", Gold);
                        Debug.Log("Limit Fine Current Gold = " + Gold);

                        // The whizz achievement is reported on the charge for a speed above 70, in
                        // the lower band only.
                        if(speed > 70)
                        {
                            if (!PlayerPrefs.HasKey("whizz") || PlayerPrefs.GetInt("whizz") == 0)
                            {
                                if (Social.localUser.authenticated)
                                {
                                    Social.ReportProgress("ACHIEVEMENT_ID_WHIZZ", 100, success => {
                                        PlayerPrefs.SetInt("whizz", 1);
                                    });
                                }
                            }
                        }
                    }

                    SpeedLimitFifty = true;
                    SpeedLimitEighty = false;
                    FinePanel.SetActive(true);
                    SpeedFineText.text = "Ragular speed limit = " + InCityLimit + " KMPH\nTotal Fine = " + CurruntFine +
                        " $";
                }
            }
            else if (speed > 80)
            {
                if (!FinePanel.activeInHierarchy)
                {
                    if (!SpeedLimitEighty && !SpeedLimitFifty)
                    {
                        CurruntFine = 500;
                        if (Gold >= CurruntFine)
                        {
                            Gold = Gold - (int)CurruntFine;
                        }
                        else
                        {
                            Gold = 0;
                        }
                        PlayerPrefs.SetInt("MyMoney", Gold);
                        Debug.Log("Limit Fine Current Gold = " + Gold);
                    }
                    SpeedLimitFifty = false;
                    SpeedLimitEighty = true;
                    FinePanel.SetActive(true);
                    SpeedFineText.text = "Ragular speed limit = " + OutCityLimit + " KMPH\nTotal Fine = " + CurruntFine +
                        " $";
                }
            }
            else
            {
                SpeedLimitFifty = false;
                SpeedLimitEighty = false; 
                FinePanel.SetActive(false);
                SpeedFineText.text = "No Mission Active Now";
            }
        }
        // Runs outside the job check, but CheckMissionStatus calls this method only during a job.
        // Reaching 100 reports the expert achievement until its flag is saved.
        if (speed >= 100)
        {
            if (!PlayerPrefs.HasKey("expert") || PlayerPrefs.GetInt("expert") == 0) {
                if (Social.localUser.authenticated) {
                    Social.ReportProgress("ACHIEVEMENT_ID_EXPERT", 100, success => {
                        PlayerPrefs.SetInt("expert", 1);
                    });
                }
            }
        }
    }

    /// <summary>
    /// Each call flips the goods info panel. During a job it also rebuilds the text from the
    /// current mission's company, product, city, cash, distance and time fields.
    /// </summary>
    public void GetGoodsInfo()
    {
        if(!GoodsInfoPanel.activeInHierarchy)
        {
            GoodsInfoPanel.SetActive(true);
        }
        else
        {
            GoodsInfoPanel.SetActive(false);
        }

        if (MissionActive)
        {
            string Info;
            string Comp =
                NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex].CouriorCompany;
            string type =
                NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex].CouriorType;
            string Dis, Destination =
                NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex].CouriorCity;
            string Cash =
                NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex]._cashPoints.ToString();
             Dis =
                NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex].ShowDistance;
            string Time =
                NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex].ShowTime;
            Info = "Logistics = " + Comp + "\nProduct = " + type + "\nDestination = " + Destination + "\nEarnings = " +
                   Cash + " $" + "\nTravel Distance = " + Dis + "\n" + Time;
            GoodsInfoText.text = Info;
        }
    }

    /// <summary>
    /// Flips the truck's headlights and makes the headlight icon follow the new state.
    /// </summary>
    public void HeadLightON()
    {
        playerIns.GetComponent<RCCCarControllerV2>().headLightsOn = !playerIns.GetComponent<RCCCarControllerV2>().headLightsOn;
        if (playerIns.GetComponent<RCCCarControllerV2>().headLightsOn)
        {
            HeadLight_On_UI.GetComponent<Image>().enabled = true;
        }
        else
        {
            HeadLight_On_UI.GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// Toggles the left signal and clears the others, then starts a blink coroutine that reads the
    /// flags as they are now.
    /// </summary>
    public void TurnLeft()
    {
        turnLeftOn = !turnLeftOn;
        turnRightOn = false;
        turnBothOn = false;

        StartCoroutine(IndecatorOn());
    }

    public void TurnRight()
    {
        turnRightOn = !turnRightOn;
        turnLeftOn = false;
        turnBothOn = false;

        StartCoroutine(IndecatorOn());
    }

    /// <summary>
    /// Hazards set or clear all three flags together, so pressing again stops both sides.
    /// </summary>
    public void TurnBothOn()
    {
        if (!turnBothOn)
        {
            turnBothOn = true;
            turnLeftOn = true;
            turnRightOn = true;
        }
        else
        {
            turnBothOn = false;
            turnLeftOn = false;
            turnRightOn = false;
        }

        StartCoroutine(IndecatorOn());
    }

    /// <summary>
    /// Blinks the chosen side's lights and icon, half a second on and half a second off. The loop
    /// checks its flag after a full cycle, so lights stop dark at most one second after the flag
    /// clears. The hazard loop is keyed on turnLeftOn.
    /// </summary>
    private IEnumerator IndecatorOn()
    {
        if (turnLeftOn && turnRightOn)
        {
            do
            {
                yield return new WaitForSeconds(.5f);
                foreach (var item in playerIns.GetComponent<LightManager>().LightLeft)
                {
                    item.enabled = true;
                }

                LeftIn.GetComponent<Image>().enabled = true;
                foreach (var item in playerIns.GetComponent<LightManager>().LightRight)
                {
                    item.enabled = true;
                }

                RightIn.GetComponent<Image>().enabled = true;

                yield return new WaitForSeconds(.5f);
                foreach (var item in playerIns.GetComponent<LightManager>().LightLeft)
                {
                    item.enabled = false;
                }

                LeftIn.GetComponent<Image>().enabled = false;
                foreach (var item in playerIns.GetComponent<LightManager>().LightRight)
                {
                    item.enabled = false;
                }

                RightIn.GetComponent<Image>().enabled = false;
            } while (turnLeftOn);
        }
        else if (turnLeftOn && !turnRightOn)
        {
            do
            {
                yield return new WaitForSeconds(.5f);
                foreach (var item in playerIns.GetComponent<LightManager>().LightLeft)
                {
                    item.enabled = true;
                }

                LeftIn.GetComponent<Image>().enabled = true;
                yield return new WaitForSeconds(.5f);
                foreach (var item in playerIns.GetComponent<LightManager>().LightLeft)
                {
                    item.enabled = false;
                }

                LeftIn.GetComponent<Image>().enabled = false;
            } while (turnLeftOn);
        }
        else if (turnRightOn && !turnLeftOn)
        {
            do
            {
                yield return new WaitForSeconds(.5f);
                foreach (var item in playerIns.GetComponent<LightManager>().LightRight)
                {
                    item.enabled = true;
                }

                RightIn.GetComponent<Image>().enabled = true;
                yield return new WaitForSeconds(.5f);
                foreach (var item in playerIns.GetComponent<LightManager>().LightRight)
                {
                    item.enabled = false;
                }

                RightIn.GetComponent<Image>().enabled = false;
            } while (turnRightOn);
        }
    }

    /// <summary>
    /// Stores the chosen spawn index in memory and in the "SpawnPoint" pref. Start and SpawnOnStart
    /// read it back.
    /// </summary>
    public void CitySelected(int num)
    {
        SpawnPoint = SpawnPoints[num];
        PlayerPrefs.SetInt("SpawnPoint", num);
    }

    /// <summary>
    /// Same anchor swap as MapClick.
    /// </summary>
    public void MiniMapCall()
    {
        if (bl_MiniMap.isFullScreen)
        {
            MiniMap.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            MiniMap.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
        }
        else
        {
            MiniMap.GetComponent<RectTransform>().anchorMin = MapMin;
            MiniMap.GetComponent<RectTransform>().anchorMax = MapMax;
        }
    }

    /// <summary>
    /// Re-finds the active "Player" truck and hands it to the minimap. Outside the garage it also
    /// goes to the chase camera and to slot 0 of the car switcher.
    /// </summary>
    public void PlayerUpdate()
    {
        playerIns = GameObject.FindGameObjectWithTag("Player");

        bl_MiniMap.instance.m_Target = playerIns;

        if (SceneManager.GetActiveScene().name != "garage")
        {
            RCCCarCamera.instance.playerCar = playerIns.transform;

            RCCCarChange.instance.vehicles[0] = playerIns.GetComponent<RCCCarControllerV2>();
        }

        // Unlike the other reports, these run without a sign-in check, and the flag is saved only
        // when the callback reports success. Cash of 5000 or more unlocks the first, 10000 or more
        // the second.
        if (!PlayerPrefs.HasKey("cash1") || PlayerPrefs.GetInt("cash1") == 0) {
            if (Gold >= 5000) {
                Social.ReportProgress("ACHIEVEMENT_ID_CASH_1", 100, success => {
                    if (success) {
                        PlayerPrefs.SetInt("cash1", 1);
                    }
                });
            }
        }
        if (!PlayerPrefs.HasKey("cash2") || PlayerPrefs.GetInt("cash2") == 0) {
            if (Gold >= 10000) {
                Social.ReportProgress("ACHIEVEMENT_ID_CASH_2", 100, success => {
                    if (success) {
                        PlayerPrefs.SetInt("cash2", 1);
                    }
                });
            }
        }
    }

    /// <summary>
    /// A kinematic rigidbody no longer moves under physics, which holds the truck in place until
    /// PlayerHoltGo.
    /// </summary>
    public void PlayerHolt()
    {
        instance.playerIns.GetComponent<Rigidbody>().isKinematic = true;
    }

    public void PlayerHoltGo()
    {
        instance.playerIns.GetComponent<Rigidbody>().isKinematic = false;
    }

    /// <summary>
    /// The image state is the brake flag. On, it freezes the truck's position on all axes; off, it
    /// clears every constraint, rotation freezes included.
    /// </summary>
    public void HandBreackButton()
    {
        if (!HandBrake_UI.GetComponent<Image>().enabled)
        {
            HandBrake_UI.GetComponent<Image>().enabled = true;
            playerIns.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
        }
        else
        {
            HandBrake_UI.GetComponent<Image>().enabled = false;
            playerIns.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
    }

    /// <summary>
    /// Keeps the old player object, re-finds the player, freezes it, and moves the selected truck
    /// to the old pose. The truck is unfrozen half a second later through HoltGo.
    /// </summary>
    public void TrailerLoad()
    {
        Debug.Log("Load player trailer");
        GameObject oldPlayer = playerIns;

        PlayerUpdate();

        PlayerHolt();

        playerTruck[CurrentTruck].transform.position = oldPlayer.transform.position;
        playerTruck[CurrentTruck].transform.rotation = oldPlayer.transform.rotation;

        if (TutorialOn == 1)
        {
            TutorialSetting(4);
        }
        Invoke("HoltGo", 0.5f);
    }

    void HoltGo()
    {
        PlayerHoltGo();
    }

    /// <summary>
    /// Same hand-over as loading, without the freeze. It then hides the current city's trailer
    /// object.
    /// </summary>
    public void TrailerUnload()
    {
        Debug.Log("Unload player trailer");

        GameObject oldPlayer = playerIns;

        PlayerUpdate();

        playerTruck[CurrentTruck].transform.position = oldPlayer.transform.position;
        playerTruck[CurrentTruck].transform.rotation = oldPlayer.transform.rotation;
        PlayerTrailer[NewGameManager.instance._currentCityNo].SetActive(false);
    }

    /// <summary>
    /// Moves to the next trailer and wraps from the last back to 0: at the end it sets -1 and calls
    /// itself, so the next pass picks index 0.
    /// </summary>
    public void TrailerNext()
    {
        if (CurrentTrailer < playerIns.GetComponent<TrailerManager>().PlayerLoader.Length - 1)
        {
            CurrentTrailer = CurrentTrailer + 1;
            playerIns.GetComponent<TrailerManager>().GetTrailer(CurrentTrailer);
        }
        else
        {
            CurrentTrailer = -1;
            TrailerNext();
        }
    }

    /// <summary>
    /// Steps back and wraps from 0 to the last trailer by setting the count and calling itself
    /// once.
    /// </summary>
    public void TrailerPre()
    {
        if (CurrentTrailer > 0)
        {
            CurrentTrailer = CurrentTrailer - 1;
            playerIns.GetComponent<TrailerManager>().GetTrailer(CurrentTrailer);
        }
        else
        {
            CurrentTrailer = playerIns.GetComponent<TrailerManager>().PlayerLoader.Length;
            TrailerPre();
        }
    }

    /// <summary>
    /// Turns the trailer on, then shows trailer Num without a range check.
    /// </summary>
    public void TrailerSet(int Num)
    {
        CurrentTrailer = Num;
        playerIns.GetComponent<TrailerManager>().TrailerOn();
        playerIns.GetComponent<TrailerManager>().GetTrailer(CurrentTrailer);
    }

    /// <summary>
    /// With four trucks, index 3 wraps to 0. The -1 then recursion trick needs a non-empty
    /// playerTruck array.
    /// </summary>
    public void TruckNext()
    {
        if (CurrentTruck < playerTruck.Length - 1)
        {
            CurrentTruck = CurrentTruck + 1;
            CurrentSelectTruck();
        }
        else
        {
            CurrentTruck = -1;
            TruckNext();
        }
    }

    /// <summary>
    /// With four trucks, index 0 becomes 4, and the recursive call steps it to 3.
    /// </summary>
    public void TruckPrev()
    {
        if (CurrentTruck > 0)
        {
            CurrentTruck = CurrentTruck - 1;
            CurrentSelectTruck();
        }
        else
        {
            CurrentTruck = playerTruck.Length;
            TruckPrev();
        }
    }

    /// <summary>
    /// Every truck is hidden before the chosen one is shown. The tag search only finds active
    /// objects, so playerIns then lands on the selected truck. The choice is saved as "ThisTruck".
    /// </summary>
    public void CurrentSelectTruck()
    {
        foreach (var item in playerTruck)
        {
            item.SetActive(false);
        }
        PlayerPrefs.SetInt("ThisTruck", CurrentTruck);
        playerTruck[CurrentTruck].SetActive(true);
        playerIns = GameObject.FindGameObjectWithTag("Player");

        playerIns.GetComponent<TrailerManager>().GetTrailer(CurrentTrailer);
    }

    /// <summary>
    /// Opening the truck panel outside the home scene also puts the truck back at the spawn point.
    /// Closing it restores the game HUD through layout 1.
    /// </summary>
    public void TruckPanelC()
    {
        if (TruckPanel.activeInHierarchy)
        {
            PanelSettings(1);
        }
        else
        {
            TruckPanel.SetActive(true);
            if(SceneManager.GetActiveScene().name != "Home")
             {
                 SpawnOnStart();
            }
        }
    }

    public void TrailerPanelC()
    {
        TrailerPanel.SetActive(true);
    }

    /// <summary>
    /// Closes the truck and trailer pickers, shows the driving HUD and re-finds the player for the
    /// camera and minimap.
    /// </summary>
    public void TruckPanelDone()
    {
        TruckPanel.SetActive(false);
        PlayPanel.SetActive(true);
        MiniMap.SetActive(true);
        MiniButton.SetActive(true);
        TrailerPanel.SetActive(false);
        PlayerUpdate();
    }

    /// <summary>
    /// With done at 0, only pick point num and its minimap icon are shown. Any other value shows
    /// every point and icon.
    /// </summary>
    public void PickPointActive(int num, int done)
    {
        if (done == 0)
        {
            foreach (var item in PickPoints)
            {
                item.SetActive(false);
                item.GetComponentInChildren<bl_MiniMapItem>().HideItem();
            }
            PickPoints[num].SetActive(true);
            PickPoints[num].GetComponentInChildren<bl_MiniMapItem>().ShowItem();
        }
        else
        {
            foreach (var item in PickPoints)
            {
                item.SetActive(true);
                item.GetComponentInChildren<bl_MiniMapItem>().ShowItem();
                Debug.Log("Point Active true " + item);
            }
        }
    }

    /// <summary>
    /// Switches playerIns to the selected truck if a player was found, then places it at the saved
    /// spawn. In the play scene it also freezes the truck, resumes time, shows the HUD, and
    /// unfreezes after one second.
    /// </summary>
    public void SpawnOnStart() {

        if (playerIns)
        {
            playerIns = playerTruck[CurrentTruck];
        }
        else
        {
            Debug.Log("Not Able to Spawn, PlayerIns is empty");
        }

        if (SpawnPoint)
        {
            int i = PlayerPrefs.GetInt("SpawnPoint");
            SpawnPoint = SpawnPoints[i];
            Debug.Log("SpawnPoint ", SpawnPoint);
        }
        else
        {
            Debug.Log("Not Able to Spawn, Spawnpoint is empty");
        }

        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            int i = PlayerPrefs.GetInt("SpawnPoint");
            playerIns.transform.position = SpawnPoints[i].transform.position;
            playerIns.transform.rotation = SpawnPoints[i].transform.rotation;
            PlayerHolt();
            Time.timeScale = 1;
            PanelSettings(1);
            Invoke("PlayerHoltGo", 1.0f);
        }
        else
        {
            int i = PlayerPrefs.GetInt("SpawnPoint");
            playerIns.transform.position = SpawnPoints[i].transform.position;
            playerIns.transform.rotation = SpawnPoints[i].transform.rotation;
        }
    }

    /// <summary>
    /// Turns all pick points on without touching their minimap icons.
    /// </summary>
    public void PickPointsActive()
    {
        foreach (var item in PickPoints)
        {
            item.SetActive(true);
        }
    }

    /// <summary>
    /// Plays the horn through the truck's own SoundManager.
    /// </summary>
    public void HornPlay()
    {
        playerIns.GetComponent<SoundManager>().PlayHorn();
    }

    /// <summary>
    /// Camera view 6 hides the minimap and the five meters. In other views they are shown again
    /// only while unpaused with the play panel open.
    /// </summary>
    public void CheckCamView()
    {
        if (CameraCount == 6)
        {
            instance.MiniMap.SetActive(false);
            instance.MiniButton.SetActive(false);
            Meter1.SetActive(false);
            Meter2.SetActive(false);
            Meter3.SetActive(false);
            Meter4.SetActive(false);
            Meter5.SetActive(false);
        }
        else if (!PauseGame && instance.PlayPanel.activeInHierarchy)
        {
            MiniMap.SetActive(true);
            MiniButton.SetActive(true);
            Meter1.SetActive(true);
            Meter2.SetActive(true);
            Meter3.SetActive(true);
            Meter4.SetActive(true);
            Meter5.SetActive(true);
        }
    }

    /// <summary>
    /// Camera 1 gives layout 25, which leaves the reset state with no HUD. Any other camera gets
    /// the driving HUD.
    /// </summary>
    public void StartCameraUI()
    {
        if (CameraCount == 1)
        {
            PanelSettings(25);
        }
        else
        {
            PanelSettings(1);
        }
    }

    /// <summary>
    /// Fills one row per CourierCompany entry from the current city's missions, in order. The other
    /// text and image arrays, and that city's mission list, need at least as many entries.
    /// </summary>
    public void JobStatus()
    {
        int _cityNo = NewGameManager.instance._currentCityNo;
        int _activeTraile = NewGameManager.instance._gmMissionsLevels[_cityNo]._missions[NewGameManager.instance._currMissionIndex]._trailerIndex;

        for (int i = 0; i < CourierCompany.Length; i++)
        {
            TrailerImage[i].sprite = TrailerSprite[NewGameManager.instance._gmMissionsLevels[_cityNo]._missions[i]._trailerIndex];
        }

        for (int i = 0; i < CourierCompany.Length; i++)
        {
            CourierCompany[i].text = NewGameManager.instance._gmMissionsLevels[_cityNo]._missions[i].CouriorCompany;
            CourierName[i].text = NewGameManager.instance._gmMissionsLevels[_cityNo]._missions[i].CityName;
            CourierType[i].text = NewGameManager.instance._gmMissionsLevels[_cityNo]._missions[i].CouriorType;
            TypeName[i].text = NewGameManager.instance._gmMissionsLevels[_cityNo]._missions[i].CouriorCity;
            CourierDest[i].text = NewGameManager.instance._gmMissionsLevels[_cityNo]._missions[i].ShowDistance;
            CourierTime[i].text = NewGameManager.instance._gmMissionsLevels[_cityNo]._missions[i].ShowTime;
            CostText[i].text = "$" + NewGameManager.instance._gmMissionsLevels[_cityNo]._missions[i]._cashPoints.ToString();
        }
        CityName = CurCityName[NewGameManager.instance._currentCityNo];

        CityNameText.text = "Selected City " + CityName;
    }

    /// <summary>
    /// In each scene, creates its purchase flag as 0 when missing, then hides the matching offer
    /// button once the flag is 1: ad removal in the garage, all trucks at home, all jobs in the
    /// play scene.
    /// </summary>
    public void SpacialPurchaseCheck()
    {
        if (SceneManager.GetActiveScene().name == "garage")
        {
            if (PlayerPrefs.HasKey("AdRemove"))
            {
                if (PlayerPrefs.GetInt("AdRemove") == 1)
                {
                    SpacialOfferButton.SetActive(false);
                }
                else
                {
                    SpacialOfferButton.SetActive(true);
                }
            }
            else
            {
                PlayerPrefs.SetInt("AdRemove", 0);
                SpacialOfferButton.SetActive(true);
            }
        }

        if (SceneManager.GetActiveScene().name == "Home")
        {
            if (PlayerPrefs.HasKey("UnlockAllTruck"))
            {
                if (PlayerPrefs.GetInt("UnlockAllTruck") == 1)
                {
                    unclockTrucksButton.SetActive(false);
                }
                else
                {
                    unclockTrucksButton.SetActive(true);
                }
            }
            else
            {
                PlayerPrefs.SetInt("UnlockAllTruck", 0);
                unclockTrucksButton.SetActive(true);
            }
        }

        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            if (PlayerPrefs.HasKey("unlockAllJobs"))
            {
                if (PlayerPrefs.GetInt("unlockAllJobs") == 1)
                {
                    unclockJobsButton.SetActive(false);
                }
                else
                {
                    unclockJobsButton.SetActive(true);
                }
            }
            else
            {
                PlayerPrefs.SetInt("unlockAllJobs", 0);
                unclockJobsButton.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Opens the special offer panel if closed and closes it if open.
    /// </summary>
    public void spacialOfferCall()
    {
        if(SpacialOfferPanel.activeInHierarchy)
        {
            SpacialOfferPanel.SetActive(false);
        }
        else
        {
            SpacialOfferPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Runs LockUnlockMission on every mission button in the scene. Any button still showing its
    /// lock image is then made clickable, loses its fourth child, and shows its mission title and
    /// cash from NewGameManager.
    /// </summary>
    public void UnclockAllJobs()
    {
        MissionButtonScript[] missionsButtons = FindObjectsOfType<MissionButtonScript>();
        foreach(MissionButtonScript item in missionsButtons)

        {
            item.LockUnlockMission();
            if (item.LockImage.enabled)
            {
                item.clickableTrue = true;
                item.gameObject.transform.GetChild(3).gameObject.SetActive(false);
                item.gameObject.GetComponent<Button>().interactable = true;
                item._shipmentTitles.text = item._gmInstance._gmMissionsLevels[item._currentCity]._missions[item._missionIndex]._shipMentTitle;
                item._costs.text = item._gmInstance._gmMissionsLevels[item._currentCity]._missions[item._missionIndex]._cashPoints.ToString();
                item.LockImage.sprite = item.UnLock;
                item.LockImage.enabled = false;
            }
        }
    }

    /// <summary>
    /// Closes the no-coin prompt and moves from the garage to the store.
    /// </summary>
    public void PromptToStore()
    {
        NoCoinPromptPanel.SetActive(false);
        UIAnimation.instance.GarageToStore();
    }

    /// <summary>
    /// Opens the purchase success prompt if closed and closes it if open.
    /// </summary>
    public void SuccessPromtCall()
    {
        if(IAPSuccesPrompt.activeInHierarchy)
        {
            IAPSuccesPrompt.SetActive(false);
        }
        else
        {
            IAPSuccesPrompt.SetActive(true);
        }
    }
}
