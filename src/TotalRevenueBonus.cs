/*
 * While _startCounter is set, counts _rewards up toward _earnedRewards and shows it with a dollar
 * sign every frame. Setting _dbgTest jumps straight to the target once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalRevenueBonus : MonoBehaviour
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
        Debug.Log("$");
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
            if(_rewards < _earnedRewards)
            {
                // Rises about 9000 per second, truncated each frame: at 60 fps a step is 150, so
                // 3000 takes 20 frames. The last step can overshoot, and the next frame clamps it.
                _rewards += (int)( 9000.0f * Time.deltaTime);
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
