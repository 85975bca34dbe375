/*
 * Drives one mission button in a city's list. It reads the mission at
 * _gmMissionsLevels[_currentCity]._missions[_missionIndex] from NewGameManager, shows its title
 * and cash, and locks or unlocks itself depending on whether PlayerPrefs holds a key made from
 * missionkey. Start finds the shared detail texts by tag, registers the click handler and
 * schedules the lock check half a second later. Clicking an unlocked button fills the shared
 * destination, product, distance and time texts, stores the mission index as current in
 * NewGameManager and enables the accept button.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionButtonScript : MonoBehaviour {

    /// <summary>
    /// Every button writes this in Awake, so it points at whichever button's Awake ran last.
    /// </summary>
    public static MissionButtonScript instance;

    public Text _shipmentTitles;
    public Text _costs;
    public Text _destination;
    public Text _product;
    public Text _distance;
    public Text _timetext;

    public Image LockImage;
    public Sprite Lock;
    public Sprite UnLock;

    public NewGameManager _gmInstance;


    public bool clickableTrue;

    /// <summary>
    /// Turned into a string with ToString and used as the PlayerPrefs key. For example, 3 becomes
    /// the key "3". Only the key's existence unlocks the mission; its stored value is never read.
    /// </summary>
    public float missionkey;

    public int missionNumber;

    public Button _thisbutton;



    /// <summary>
    /// The lock check uses this value as assigned, and each click replaces it with
    /// NewGameManager._currentCityNo.
    /// </summary>
    public int _currentCity;
    public int _currentMission;
    public int _missionIndex;

    // Calling the Script of the Accept Button //
    public NewAcceptButtonScript _nwaccptbtnInstance;

    // Use this for initialization

    void Awake()
    {
        instance = this;
    }

    void Start () {

        _thisbutton = gameObject.GetComponent<Button>();

        // These four texts are shared by all buttons, and each needs an object with the matching
        // tag and a Text component.
        _destination = GameObject.FindGameObjectWithTag("Destination").GetComponent<Text>();
        _product = GameObject.FindGameObjectWithTag("Product").GetComponent<Text>();
        _distance = GameObject.FindGameObjectWithTag("distance").GetComponent<Text>();
        _timetext = GameObject.FindGameObjectWithTag("timetex").GetComponent<Text>();

        _gmInstance = FindObjectOfType<NewGameManager>();

        // The lock check runs 0.5 seconds after Start, so until then clickableTrue keeps the value
        // it had beforehand.
        Invoke("LockUnlockMission", 0.5f);

        _thisbutton.onClick.AddListener(ClickFunction);

        // The lock check is still pending here, so this only enables the accept button if
        // clickableTrue was already true.
        ChangeColorGreen();

    }

   



        /// <summary>
        /// Title and cost are set in every case. Only the overlay at child 3, the button's
        /// interactability, clickableTrue and the lock icon depend on the PlayerPrefs key.
        /// </summary>
        public void LockUnlockMission()
    {
        _shipmentTitles.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._shipMentTitle;
        _costs.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._cashPoints.ToString();

        if (PlayerPrefs.HasKey(missionkey.ToString()))
        {
            Debug.Log("3 " + gameObject.transform.GetChild(3).gameObject.name );

            clickableTrue = true;
            // Child 3 is hidden when unlocked and shown when locked, so the button needs at least
            // four children.
            gameObject.transform.GetChild(3).gameObject.SetActive(false); 
            gameObject.GetComponent<Button>().interactable = true;
         
            
            _shipmentTitles.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._shipMentTitle;
            _costs.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._cashPoints.ToString();


            LockImage.sprite = UnLock;
            // The icon is switched to UnLock and then hidden, so unlocked buttons show no lock
            // icon.
            LockImage.enabled = false;

        }
        else if (!PlayerPrefs.HasKey(missionkey.ToString()))
        {
            Debug.Log(gameObject.transform.GetChild(3).gameObject.name);

            gameObject.transform.GetChild(3).gameObject.SetActive(true);
            clickableTrue = false;
            gameObject.GetComponent<Button>().interactable = false;
            
            _shipmentTitles.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._shipMentTitle;
            _costs.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._cashPoints.ToString();

            LockImage.sprite = Lock;

            LockImage.enabled = true;

        }

    }

    /// <summary>
    /// The city is refreshed before the guard. A locked button still rewrites its own title and
    /// cost, but it leaves the shared details and the current mission alone.
    /// </summary>
    void ClickFunction()
    {
        _currentCity = NewGameManager.instance._currentCityNo;
        if (clickableTrue == true)
        {
            _destination.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._destination;
            _product.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._product;
            _distance.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._distance;
            _timetext.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._time;
            // NewAcceptButtonScript.AcceptClickButton later reads this index to start the mission.
            _gmInstance._currMissionIndex = _missionIndex;
            ChangeColorGreen();
        }

        _shipmentTitles.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._shipMentTitle;
        _costs.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._cashPoints.ToString();


    }

    /// <summary>
    /// Enables the accept button through NewAcceptButtonScript.instance, but only for an unlocked
    /// mission.
    /// </summary>
    public void ChangeColorGreen()
    {
        if (clickableTrue == true)
        {
            NewAcceptButtonScript.instance.CurrCityMission();
        }

    }

    public void ChangeColorWhite()
    {
        if (clickableTrue == true)
        {
        }

    }
}
