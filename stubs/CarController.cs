// Stand-in for the car controller package (vehicle physics, not rebuilt): the controller only holds
// its flags and speed, which the host sets as the physics would.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool engineRunning;
    public bool steeringWheelControl;
    public bool useAccelerometerForSteer;
    public bool headLightsOn;
    public float speed;
}

public class RCCCarCamera : MonoBehaviour
{
    public static RCCCarCamera instance;
    public Transform playerCar;

    void Awake()
    {
        instance = this;
    }
}

public class RCCCarChange : MonoBehaviour
{
    public static RCCCarChange instance;
    public RCCCarControllerV2[] vehicles = new RCCCarControllerV2[1];

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Starts the engine of the vehicle in slot 0.
    /// </summary>
    public void SelectClick()
    {
        vehicles[0].engineRunning = true;
    }
}

public class RCCCamManager : MonoBehaviour
{
}

public class RCCCameraOrbit : MonoBehaviour
{
}
