// Stand-ins for the ad plug-ins (AdMob, Chartboost), not rebuilt: no ad is shown; each call prints
// one line and is counted.
using UnityEngine;

public class adMobManager : MonoBehaviour
{
    public int calls;

    public void ShowInterAdLevelCompletion()
    {
        calls++;
        Debug.Log("Ad: interstitial on level completion (none shown)");
    }

    public void ShowInterAdExit()
    {
        calls++;
        Debug.Log("Ad: interstitial on exit (none shown)");
    }
}

public class ChartBoostOnE : MonoBehaviour
{
    public int calls;

    public void CheckChartBoost()
    {
        calls++;
        Debug.Log("Ad: Chartboost check (none shown)");
    }
}
