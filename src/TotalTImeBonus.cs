/*
 * Shows _rewards with a dollar sign every frame. Setting _startCounter or _dbgTest copies
 * _earnedRewards in with no gradual count.
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalTImeBonus : MonoBehaviour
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

        if (_dbgTest)
        {
            _dbgTest = false;
            _rewards = _earnedRewards;
            _thistext.text = _rewards.ToString();
        }


        if (_startCounter)
        {
            // The first counting frame jumps to the target. The next frame finds the values equal
            // and clears _startCounter, so a count takes two frames.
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
