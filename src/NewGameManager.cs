/*
 * Holds the selected city, the mission index and the per-mission counts that the drop point and UI
 * read, plus the mission data list, indexed first by city and then by mission. On Awake it
 * registers itself as the shared instance and seeds default PlayerPrefs values, writing each one
 * only when its key is absent so saved progress is kept.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewGameManager : MonoBehaviour {

    public static NewGameManager instance;

    public GameObject _dropPoint;
    public int _currMissionIndex;
    /// <summary>
    /// Count of traffic tickets; NewUIManager charges 250 for each one.
    /// </summary>
    public float _trafficTickets;
    public float _goodsDamage;
    public float _xpPoints;
    public int _currentCityNo;
    public Collider[] _trailersTriggersandColliders;

    public List<GameLevels> _gmMissionsLevels = new List<GameLevels>();

    void Awake()
    {
        instance = this;

        if (!PlayerPrefs.HasKey("crTruck"))
        {
            PlayerPrefs.SetInt("crTruck", 0);
        }

        if (!PlayerPrefs.HasKey("xpPoints"))
        {
            PlayerPrefs.SetInt("xpPoints", 0);
        }

        // These numeric-string keys set to 1 have the same form UnlockNextMission writes for a
        // mission's _keyIndex, so these missions start unlocked.
        if (!PlayerPrefs.HasKey("3"))
        {
            PlayerPrefs.SetInt("3", 1);
        }

        if (!PlayerPrefs.HasKey("5"))
        {
            PlayerPrefs.SetInt("5", 1);
        }

        if (!PlayerPrefs.HasKey("17"))
        {
            PlayerPrefs.SetInt("17", 1);
        }

        if (!PlayerPrefs.HasKey("23"))
        {
            PlayerPrefs.SetInt("23", 1);
        }

        if (!PlayerPrefs.HasKey("41"))
        {
            PlayerPrefs.SetInt("41", 1);
        }

        if (!PlayerPrefs.HasKey("43"))
        {
            PlayerPrefs.SetInt("43", 1);
        }

        if (!PlayerPrefs.HasKey("61"))
        {
            PlayerPrefs.SetInt("61", 1);
        }

        if (!PlayerPrefs.HasKey("67"))
        {
            PlayerPrefs.SetInt("67", 1);
        }
    }

}
