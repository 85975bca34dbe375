/*
 * When an object tagged mainTruck enters, hides the parent trailer object and passes the parent
 * TrailerManager's CurrentTrailer index to PlayManager's TrailerLoad and TrailerSet.
 */
using UnityEngine;

public class SelectTrailerTriggerScript : MonoBehaviour
{
    public int Number;

    private void OnTriggerEnter(Collider other)
    {
        Number = this.gameObject.transform.parent.GetComponent<TrailerManager>().CurrentTrailer;
        if (other.gameObject.CompareTag("mainTruck")) {
            this.gameObject.transform.parent.gameObject.SetActive(false);
            PlayManager.instance.TrailerLoad();
            PlayManager.instance.TrailerSet(Number);
        }
    }
}
