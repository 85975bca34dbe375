/*
 * Shows the job money bonus as dollar text on this object's Text component. Setting _startCounter
 * copies _earnedRewards into _rewards and clears the flag a frame later, and _dbgTest copies it
 * once.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class JobMoneyBonus : MonoBehaviour {

    public bool _startCounter;
    public float _rewards;
    public float _earnedRewards;
    public Text _thistext;

    public bool _dbgTest;

    // Use this for initialization
    void Start()
    {

        _thistext = gameObject.GetComponent<Text>();

    }

    // Update is called once per frame
    void Update()
    {
        if (_dbgTest == true)
        {
            _dbgTest = false;
            _rewards = _earnedRewards;
            _thistext.text = _rewards.ToString();
        }



        // Both branches copy the target. For example, 0 with a target of 75 becomes 75, and the
        // next frame stops the counter.
        if (_startCounter == true)
        {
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
