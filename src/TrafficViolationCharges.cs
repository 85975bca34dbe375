/*
 * Displays a charge amount as "$" plus _rewards each frame. _startCounter and _dbgTest both set it
 * straight to _earnedRewards.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrafficViolationCharges : MonoBehaviour
{

    public bool _startCounter;
    public float _rewards;
    public float _earnedRewards;
    public Text _thistext;

    public bool _dbgTest;
    // Start is called before the first frame update
    void Start()
    {
        _thistext = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // The plain number written here is replaced by the dollar-prefixed text at the end of the
        // same frame.
        if (_dbgTest)
        {
            _dbgTest = false;
            _rewards = _earnedRewards;
            _thistext.text = _rewards.ToString();
        }


        if (_startCounter)
        {
            // A counting run copies the target on its first frame and clears _startCounter on the
            // next, once the values are equal.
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
