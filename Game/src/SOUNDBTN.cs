/*
 * Mutes or unmutes the game through the global AudioListener volume and shows the matching button;
 * the static val keeps the choice across scene loads.
 */
using UnityEngine;

public class SOUNDBTN : MonoBehaviour
{
   public  static int val =2;
    public GameObject soundOffBtn, soundOnBtn;

    void Start()
    {
        // val starts at 2 and SoundOn sets 1, so both show the on button; SoundOff's 0 shows the
        // off button.
        if (val == 1 || val == 2)
        {
            soundOnBtn.SetActive(true);
            soundOffBtn.SetActive(false);
        }
        else
        {
            soundOffBtn.SetActive(true);
            soundOnBtn.SetActive(false);
        }
    }
    public void SoundOff()
    {
        val = 0;
        AudioListener.volume = 0;
        soundOffBtn.SetActive(true);
        soundOnBtn.SetActive(false);
    }
    public void SoundOn()
    {
        val = 1;
        AudioListener.volume = 1;
        soundOnBtn.SetActive(true);
        soundOffBtn.SetActive(false);
    }
}
