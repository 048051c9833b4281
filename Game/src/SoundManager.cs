/*
 * Plays clips from the sounds array, using the SoundName value as the index. One-shot sounds are
 * spread over five sources so that overlapping effects do not cut each other off. The first idle
 * source from src1 to src5 takes the clip; when all five are busy, defaultsrc is restarted with
 * it. Looping sounds go through srcloop, and other scripts reach the manager through the static
 * instance.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    #region singleton
    public static SoundManager instance;
    private void Awake()
    {
        // Only the first SoundManager to wake becomes instance; later ones stay in the scene but
        // can't be reached through it.
        if (instance == null)
        {
            instance = this;
        }
    }
    #endregion
    public AudioClip[] sounds;
    [Header("Audio Source")]
    public AudioSource src1;
    [Header("Audio Source")]
    public AudioSource src2;
    [Header("Audio Source")]
    public AudioSource src3;
    [Header("Audio Source")]
    public AudioSource src4;
    [Header("Audio Source")]
    public AudioSource src5;
    [Header("Audio Source")]
    public AudioSource defaultsrc;
    [Header("Audio Source")]
    public AudioSource srcloop;
    private void Update()
    {
    }

    public void PlaySound(SoundName nameSound)
    {

        if (!src1.isPlaying)
        {
            // The enum value is cast straight to an array index, so the order of sounds must line
            // up with SoundName.
            src1.clip = sounds[(int)nameSound];
            src1.Play();
        }

        else if (!src2.isPlaying)
        {
            src2.clip = sounds[(int)nameSound];
            src2.Play();
        }

        else if (!src3.isPlaying)
        {
            src3.clip = sounds[(int)nameSound];
            src3.Play();
        }
        else if (!src4.isPlaying)
        {
            src4.clip = sounds[(int)nameSound];
            src4.Play();
        }
        else if (!src5.isPlaying)
        {
            src5.clip = sounds[(int)nameSound];
            src5.Play();
        }
        else
        {
            // defaultsrc is restarted even if it is still playing, which cuts off its previous
            // clip.
            defaultsrc.clip = sounds[(int)nameSound];
            defaultsrc.Play();
        }
    }

    public void PlaySoundLoop(SoundName nameSound)
    {
        srcloop.clip = sounds[(int)nameSound];
        srcloop.Play();
    }
    /// <summary>
    /// Uses src5 alone and drops the request while src5 is busy, so calling this every frame does
    /// not stack copies of the sound.
    /// </summary>
    public void playSpecificPlayer(SoundName nameSound)
    {
        if (!src5.isPlaying)
        {
            src5.clip = sounds[(int)nameSound];
            src5.Play();
        }
    }
    public void StopSound(SoundName nameSound)
    {
        try
        {
            // Stops only the first source whose clip matches, checking src1 to src5, then srcloop,
            // then defaultsrc; other sources holding the same clip keep playing. An out-of-range
            // enum index throws, and the catch logs it.
            if (src1.clip == sounds[(int)nameSound])
            {
             src1.Stop();   
            }
           else if (src2.clip == sounds[(int)nameSound])
            {
                src2.Stop();
            }
            else  if (src3.clip == sounds[(int)nameSound])
            {
                src3.Stop();
            }
            else if (src4.clip == sounds[(int)nameSound])
            {
                src4.Stop();
            }
            else if (src5.clip == sounds[(int)nameSound])
            {
                src5.Stop();
            }
           else if (srcloop.clip == sounds[(int)nameSound])
            {
                srcloop.Stop();
            }
            else if (defaultsrc.clip == sounds[(int)nameSound])
            {
                defaultsrc.Stop();
            }
        }
        catch (System.Exception e)
        {
            Debug.Log(e.ToString());
        }
    }
}
