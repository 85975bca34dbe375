/*
 * Shows a reward amount as dollar text on the Text component of this object. Setting _startCounter
 * makes Update copy _earnedRewards into _rewards and clear the flag a frame later, and _dbgTest
 * copies it once.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DistanceBonus : MonoBehaviour
{

    public bool _startCounter;
    public float _rewards;
    public float _earnedRewards;
    public Text _thistext;

    public bool _dbgTest;

    // Use this for initialization
    void Start()
    {

        _thistext = gameObject.GetComponent<Text>();

        Debug.Log("$");

    }

    // Update is called once per frame
    void Update()
    {
        if (_dbgTest == true)
        {
            _dbgTest = false;
            _rewards = _earnedRewards;
            // This plain number is replaced later in the same Update by the dollar-prefixed text.
            _thistext.text = _rewards.ToString();
        }



        if (_startCounter == true)
        {
            // Both branches copy the target. With _rewards 0 and _earnedRewards 50, the first
            // frame sets 50, and the next frame takes the second branch and clears _startCounter.
            if (_rewards < _earnedRewards)
            {
                _rewards = _earnedRewards;

            }
            else if (_rewards >= _earnedRewards)
            {
                _rewards = _earnedRewards;
                _startCounter = false;
            }

        }
        _thistext.text = "$" + _rewards.ToString();


    }
}
