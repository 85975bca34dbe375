using UnityEngine;

/// <summary>
/// Holds a trailer's cargo. The mission fails once no CargoDamage remains among its children.
/// </summary>
public class TransportCargo : MonoBehaviour
{
    public GameObject[] cargo;
    public GameObject[] cargoPos;

    int count;

    /// <summary>
    /// cargoPos must be at least as long as cargo, because both are indexed by the same i.
    /// </summary>
    public void ResetCargoTransform()
    {
        Debug.Log("Cargo Transform Set");

        // arrange the boxes in the particular position
        for (int i = 0; i < cargo.Length; i++)
        {
            cargo[i].transform.position = cargoPos[i].transform.position;
            cargo[i].transform.rotation = cargoPos[i].transform.rotation;
        }

        // if the current truck is activated then we set the cargo reset
        // if mission acheived that means it is a reseting position when its not activated
        if (this.gameObject.activeInHierarchy && this.transform.parent.gameObject.activeInHierarchy
            && PlayManager.instance.MissionActive)
        {
            Debug.Log("Cargo Transform Se 1 t");
        }
        
    }
    void parentNull()
    {
        for (int i = 0; i < cargo.Length; i++)
        {
            cargo[i].transform.parent = null;
        }
    }

    /// <summary>
    /// While a mission is active it counts the CargoDamage components each frame.
    /// GetComponentsInChildren skips inactive objects, so disabled or detached cargo counts as
    /// lost.
    /// </summary>
    void LateUpdate()
    {
        if (PlayManager.instance.MissionActive)
        {
            count = 0;
            foreach (CargoDamage go in GetComponentsInChildren<CargoDamage>())
            {
                count += 1;
            }

            // With every piece lost, the damage bar drops to zero and panel 19 opens; this repeats
            // each frame while the mission stays active.
            if (count == 0)
            {
                PlayManager.instance.GoodsDamageSlider.value = 0f;
                PlayManager.instance.PanelSettings(19);
            }
        }
    }

}
