/*
 * Ends the active job when an object tagged mainTruck enters this trigger.
 */
using UnityEngine;

public class DropPoinTrigger : MonoBehaviour {

    public bl_MiniMapItem instance;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("mainTruck"))
		{
            // The trailer must be active in the hierarchy. Otherwise the truck passes through and
            // the drop point stays.
            if (PlayManager.instance.playerIns.GetComponent<TrailerManager>().Trailer.activeInHierarchy == true)
            {
                NewDropPoint.instance.JobDoneTrigger();
                PlayManager.instance.PlayerHolt();
                PlayManager.instance.MissionActive = false;
                instance.DestroyItem(true);
                // Removing the drop point after its minimap item keeps the job from completing
                // twice.
                Destroy(this.gameObject);
            }

        }

    }
}
