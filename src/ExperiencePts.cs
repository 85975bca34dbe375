using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ExperiencePts : MonoBehaviour {

    public bool _startCounter;
    public float _rewards;
    public float _earnedRewards;
    public Text _thistext;

    // Use this for initialization
    void Awake () {


        // Seeds the level key with 0 on first run so later reads find it.
        if (!PlayerPrefs.HasKey("curLvl"))
        {
            PlayerPrefs.SetInt("curLvl", 0);
        }

        _thistext = gameObject.GetComponent<Text>();

    }

    // Update is called once per frame
    void Update()
    {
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
        // Points, not dollars, so the plain number is shown.
        _thistext.text = _rewards.ToString();
    }
}
