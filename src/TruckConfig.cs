/*
 * Sets speed, pickup and handling levels from PlayManager's current truck index, then shows that
 * many of each array's indicator objects and hides the rest. Start reads the index and applies it
 * once. Update keeps the index current, but only a call to CurTruck applies it again.
 */
using UnityEngine;

public class TruckConfig : MonoBehaviour
{
    public GameObject[] speed;
    public GameObject[] pickup;
    public GameObject[] handling;

    public int SpeedL;
    public int PickupL;
    public int HandlingL;
    int truck;

    // Start is called before the first frame update
    void Start()
    {
        truck = PlayManager.instance.CurrentTruck;
        CurTruck();
    }

    // Update is called once per frame
    void Update()
    {
        truck = PlayManager.instance.CurrentTruck;
    }

    public void CurTruck()
    {
        // Indexes 0 to 3 have fixed levels; any other index leaves the previous levels in place.
        // Truck 2, for example, gives 4 speed, 3 pickup and 4 handling.
        if (truck == 0)
        {
            SpeedL = 2;
            PickupL = 5;
            HandlingL = 3;
        }
        else if (truck == 1)
        {
            SpeedL = 3;
            PickupL = 4;
            HandlingL = 3;
        }
        else if (truck == 2)
        {
            SpeedL = 4;
            PickupL = 3;
            HandlingL = 4;
        }
        else if (truck == 3)
        {
            SpeedL = 5;
            PickupL = 4;
            HandlingL = 5;
        }

        TruckFeatures();
    }
    void TruckFeatures()
    {
        foreach(GameObject go in speed)
        {
            go.SetActive(false);
        }
        foreach (GameObject go in pickup)
        {
            go.SetActive(false);
        }
        foreach (GameObject go in handling)
        {
            go.SetActive(false);
        }

        // Each level must not exceed its array's length, or indexing fails. A level of 5 needs at
        // least five objects in that array.
        for (int i = 0; i < SpeedL; i++)
        {
            speed[i].SetActive(true);
        }
        for (int i = 0; i < PickupL; i++)
        {
            pickup[i].SetActive(true);
        }
        for (int i = 0; i < HandlingL; i++)
        {
            handling[i].SetActive(true);
        }
    }
}
