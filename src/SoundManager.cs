/*
 * On each physics step, copies PlayManager's effect and music slider values into the horn and
 * background music volumes. An unassigned source is skipped.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource Horn;
    public AudioSource BGMusic;

    private void FixedUpdate()
    {
        if (Horn)
        {
            Horn.volume = PlayManager.instance.EffectSlider.value;
        }
        if (BGMusic)
        {
            BGMusic.volume = PlayManager.instance.MusicSlider.value;
        }
    }

    public void PlayHorn()
    {
        Horn.Play();
    }

    /// <summary>
    /// Each call flips BGMusic.playOnAwake; it does not start or stop playback itself.
    /// </summary>
    public void PlayMusic()
    {
        if (BGMusic.playOnAwake == false)
        {
            BGMusic.playOnAwake = true;
        }
        else
        {
            BGMusic.playOnAwake = false;
        }
    }
}
