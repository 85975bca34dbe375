// Stand-in for DOTween (DG.Tweening), the animation engine: nothing is tweened; each call records
// which way the animation last played.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public bool hasOnComplete;
        public string played;

        public void DOPlayForward()
        {
            played = "forward";
        }

        public void DOPlayBackwards()
        {
            played = "backwards";
        }

        public void DORestart()
        {
            played = "restart";
        }
    }
}
