/*
 * Starts the mission selected in NewGameManager when this button is clicked. Awake publishes the
 * static instance and creates zero-valued cash and xpoints PlayerPrefs entries if they are
 * missing. Start finds the UI manager and timer, wires the click and disables the button until
 * CurrCityMission enables it. AcceptClickButton spawns the drop point, starts the timer, activates
 * the city's mission object and pickup point, and marks the mission active.
 */
using UnityEngine;
using DG.Tweening;

public class NewAcceptButtonScript : MonoBehaviour
{

    public static NewAcceptButtonScript instance;

    public NewGameManager GMinstance;
    public NewUIManager _uimng;

    public TImerScript _tyminstance;

    public UnityEngine.UI.Button ThisButton;

    // Use this for initialization
    void Awake()
    {
        instance = this;

        // Entries that already exist are left untouched, so saved totals survive restarts.
        if (!PlayerPrefs.HasKey("cash"))
        {
            PlayerPrefs.SetFloat("cash", 0);
        }

        if (!PlayerPrefs.HasKey("xpoints"))
        {
            PlayerPrefs.SetFloat("xpoints", 0);
        }

    }



    void Start()
    {
        GMinstance = NewGameManager.instance;
        _uimng = FindObjectOfType<NewUIManager>();
        _tyminstance = FindObjectOfType<TImerScript>();

        gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(AcceptClickButton);

        // The button stays off until MissionSelectTrigger or an unlocked MissionButtonScript calls
        // CurrCityMission.
        ThisButton.interactable = false;

    }

    public void CurrCityMission()
    {
        ThisButton.interactable = true;
    }

    public void AcceptClickButton()
    {
        Debug.Log("Click Tracked");

        _tyminstance = FindObjectOfType<TImerScript>();


        // The drop-point prefab is spawned at the selected mission's _dropPoint position with no
        // rotation.
        Instantiate(GMinstance._dropPoint, GMinstance._gmMissionsLevels[GMinstance._currentCityNo]._missions[GMinstance._currMissionIndex]._dropPoint.position, Quaternion.identity);

        _tyminstance.ConvertSecondsToMinutes(GMinstance._gmMissionsLevels[GMinstance._currentCityNo]._missions[GMinstance._currMissionIndex]._timers);

        // PlayManager.Mission holds five entries per city, so the index is city × 5 + mission
        // index. City 2, mission 3 gives 13. Only cities 0 to 3 are handled. Any other city
        // activates no mission object and leaves MissionNum unchanged, but the rest of the method
        // still runs.
        if (GMinstance._currentCityNo == 0)
        {
            PlayManager.instance.Mission[GMinstance._currMissionIndex].SetActive(true);
            PlayManager.instance.PickPointActive(0, 0);
            PlayManager.instance.MissionNum = GMinstance._currMissionIndex;
        }
        else if (GMinstance._currentCityNo == 1)
        {
            PlayManager.instance.Mission[GMinstance._currMissionIndex + 5].SetActive(true);
            PlayManager.instance.PickPointActive(1, 0);
            PlayManager.instance.MissionNum = GMinstance._currMissionIndex + 5;
        }
        else if (GMinstance._currentCityNo == 2)
        {
            PlayManager.instance.Mission[GMinstance._currMissionIndex + 10].SetActive(true);
            PlayManager.instance.PickPointActive(2, 0);
            PlayManager.instance.MissionNum = GMinstance._currMissionIndex + 10;
        }
        else if (GMinstance._currentCityNo == 3)
        {
            PlayManager.instance.Mission[GMinstance._currMissionIndex + 15].SetActive(true);
            PlayManager.instance.PickPointActive(3, 0);
            PlayManager.instance.MissionNum = GMinstance._currMissionIndex + 15;
        }

        PlayManager.instance.AcceptMission();
        PlayManager.instance.PlayerHoltGo();
        // The trailer is chosen by city index, not by mission.
        PlayManager.instance.PlayerTrailer[NewGameManager.instance._currentCityNo].SetActive(true);
        PlayManager.instance.MissionActive = true;
        // The fuel slider maximum equals the mission time, and the tank starts full. For example,
        // a 300 s mission gives a maximum of 300.
        PlayManager.instance.FuelSlider.maxValue = GMinstance._gmMissionsLevels[GMinstance._currentCityNo]._missions[GMinstance._currMissionIndex]._timers;
        PlayManager.instance.FuelSlider.value = PlayManager.instance.FuelSlider.maxValue;
        // The timer's counting starts only after it has received the mission time and the fuel
        // slider has been filled.
        _tyminstance.startCounter = true;
    }
}
