using UnityEngine;

public class MiniMapManager : MonoBehaviour {

    public GameObject _mapCamera;
    public GameObject _mainTruck;

	// Use this for initialization
	void Start () {

        _mapCamera = GameObject.FindGameObjectWithTag("miniMapCamera");
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Parents the map camera to the truck so it follows it. The truck must already exist, and
    /// Start must have found the camera.
    /// </summary>
    public void SetCameraChild()
    {
        _mainTruck = GameObject.FindGameObjectWithTag("mainTruck");

        _mapCamera.transform.SetParent(_mainTruck.transform);
    }
}
