using UnityEngine;

public class CamRotation : MonoBehaviour {

	// Update is called once per frame
	void Update () {

        // Orbits the player's position at 10 degrees per second, independent of frame rate.
        transform.RotateAround(PlayManager.instance.playerIns.transform.position, Vector3.up, -10 * Time.deltaTime);
	    
	}
}
