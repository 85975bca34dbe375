/*
 * Holds one trailer object and a set of loader objects, of which only the one at CurrentTrailer is
 * shown. Start shows that loader, resets its cargo, then hides the trailer. GetTrailer switches to
 * another loader.
 */
using UnityEngine;

public class TrailerManager : MonoBehaviour
{
    [Separator("Trailer Settings")]
    public GameObject Trailer;
    public GameObject[] PlayerLoader;

    public int CurrentTrailer;

    // Start is called before the first frame update
    void Start()
    {
        TrailerActive();
        TrailerOff();
    }

    public void TrailerOn()
    {
        Trailer.SetActive(true);
    }
    public void TrailerOff()
    {
        Trailer.SetActive(false);
    }

    public void GetTrailer(int num)
    {
        CurrentTrailer = num;
        TrailerActive();
    }

    void TrailerActive()
    {
        // CurrentTrailer must be a valid index into PlayerLoader. All loaders are hidden first so
        // that only the chosen one stays active.
        foreach (GameObject go in PlayerLoader)
        {
            go.SetActive(false);
        }

        // Which Truck (Set Trailer)
        PlayerLoader[CurrentTrailer].SetActive(true);
        // CargoReset
        if(PlayerLoader[CurrentTrailer].GetComponent<TransportCargo>())
            PlayerLoader[CurrentTrailer].GetComponent<TransportCargo>().ResetCargoTransform();

    }
}
