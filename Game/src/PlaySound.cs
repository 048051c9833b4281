/*
 * When PlaySoundOnStart is set, each enable schedules nameToPlay through SoundManager after
 * `delay` seconds. The sound plays once or in a loop depending on loopSound. Disabling the object
 * stops that sound, and FunctionEvents.StopAnim calls StopSound directly.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{

    public SoundName nameToPlay;

    public bool loopSound;

    public bool PlaySoundOnStart;

    public float delay;

    /// <summary>
    /// Uses OnEnable, so the sound is scheduled again every time the object is reactivated.
    /// </summary>
    void OnEnable()
    {
        if (PlaySoundOnStart == true && loopSound == false)
        {
            Invoke("SoundOfObject", delay);
        }

        if (PlaySoundOnStart == true && loopSound == true)
        {
            Invoke("looper", delay);
        }
    }

    public void looper()
    {
        SoundManager.instance.PlaySoundLoop(nameToPlay);
    }

    public void SoundOfObject()
    {
        SoundManager.instance.PlaySound(nameToPlay);
    }

    public void StopSound()
    {
        SoundManager.instance.StopSound(nameToPlay);
    }

    private void OnDisable()
    {
        SoundManager.instance.StopSound(nameToPlay);
    }
}
