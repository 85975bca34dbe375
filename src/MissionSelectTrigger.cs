/*
 * When an object tagged mainTruck enters, this sets NewGameManager's current city to
 * _currentCityIndex, opens the mission panel, halts the player, records itself on PlayManager and
 * enables the accept button. It then deactivates itself so it cannot fire again while inactive.
 */
using UnityEngine;

public class MissionSelectTrigger : MonoBehaviour {

    public int _currentCityIndex;

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("mainTruck"))
        {
            Debug.Log("MissionTrigger = " + other.gameObject.name);
            NewGameManager.instance._currentCityNo = _currentCityIndex;

            PlayManager.instance.MissionPanelActivate();
            PlayManager.instance.currentMissionTrigger = this.gameObject;
            PlayManager.instance.PlayerHolt();
            PlayManager.instance.JobStatus();
            NewAcceptButtonScript.instance.CurrCityMission();
            this.gameObject.SetActive(false);
        }

    }
}
