/*
 * Plays a fixed, timed exchange between two characters, starting from Start. Each step plays a
 * voice clip and enables the speaker's Animator while disabling the other one. It also hides the
 * previous speaker's images and shows the new speaker's, then waits a set number of seconds.
 * Pacing comes only from the WaitForSeconds values; the code never reads clip lengths. After the
 * girl's last line, both character objects are deactivated and `completed` is switched on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialgoues : MonoBehaviour
{
    /// <summary>
    /// Needs at least six entries. Element 0 is shown with every girl line, and elements 1 to 5
    /// each appear for one line, in that order.
    /// </summary>
    public Image[] girlDialgoue;
    /// <summary>
    /// Needs at least five entries. Element 0 accompanies every boy line, and elements 1 to 4 each
    /// appear for one line, in that order.
    /// </summary>
    public Image[] boyDialgoue;

    public Animator boyTalking;
    public Animator girlTalking;

    /// <summary>
    /// Activated only after the whole sequence has finished.
    /// </summary>
    public GameObject completed;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(AnimDialogues());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Each step hides the previous speaker's pair before showing the next pair, so only one
    /// character's images are visible at a time. The waits add up to about 11.75 seconds before
    /// `completed` appears.
    /// </summary>
    IEnumerator AnimDialogues()
    {
        SoundManager.instance.PlaySound(SoundName.hellojacob);
        girlTalking.enabled = true;

        girlDialgoue[0].enabled = true;
        girlDialgoue[1].enabled = true;

        yield return new WaitForSeconds(0.9f);

        SoundManager.instance.PlaySound(SoundName.hiemly);
        girlTalking.enabled = false;
        boyTalking.enabled = true;

        girlDialgoue[0].enabled = false;
        girlDialgoue[1].enabled = false;

        boyDialgoue[0].enabled = true;
        boyDialgoue[1].enabled = true;
        yield return new WaitForSeconds(0.9f);

        SoundManager.instance.PlaySound(SoundName.welcomehome);
        girlTalking.enabled = true;
        boyTalking.enabled = false;

        boyDialgoue[0].enabled = false;
        boyDialgoue[1].enabled = false;

        girlDialgoue[0].enabled = true;
        girlDialgoue[2].enabled = true;
        yield return new WaitForSeconds(1.0f);

        SoundManager.instance.PlaySound(SoundName.whathapeng);
        girlTalking.enabled = false;
        boyTalking.enabled = true;

        girlDialgoue[0].enabled = false;
        girlDialgoue[2].enabled = false;

        boyDialgoue[0].enabled = true;
        boyDialgoue[2].enabled = true;
        yield return new WaitForSeconds(2f);

        SoundManager.instance.PlaySound(SoundName.bored);
        girlTalking.enabled = true;
        boyTalking.enabled = false;

        boyDialgoue[0].enabled = false;
        boyDialgoue[2].enabled = false;


        girlDialgoue[0].enabled = true;
        girlDialgoue[3].enabled = true;
        yield return new WaitForSeconds(2.2f);

        SoundManager.instance.PlaySound(SoundName.whatuwant);
        girlTalking.enabled = false;
        boyTalking.enabled = true;

        girlDialgoue[0].enabled = false;
        girlDialgoue[3].enabled = false;


        boyDialgoue[0].enabled = true;
        boyDialgoue[3].enabled = true;
        yield return new WaitForSeconds(1.2f);

        SoundManager.instance.PlaySound(SoundName.fun);
        girlTalking.enabled = true;
        boyTalking.enabled = false;

        boyDialgoue[0].enabled = false;
        boyDialgoue[3].enabled = false;

        girlDialgoue[0].enabled = true;
        girlDialgoue[4].enabled = true;
        yield return new WaitForSeconds(1.3f);

        SoundManager.instance.PlaySound(SoundName.letplay);
        girlTalking.enabled = false;
        boyTalking.enabled = true;

        girlDialgoue[0].enabled = false;
        girlDialgoue[4].enabled = false;

        boyDialgoue[0].enabled = true;
        boyDialgoue[4].enabled = true;
        yield return new WaitForSeconds(1.65f);

        SoundManager.instance.PlaySound(SoundName.okgreatidea);
        girlTalking.enabled = true;
        boyTalking.enabled = false;
        // The boy's whole object goes inactive here, one step before the girl's, because he has no
        // lines after this point.
        boyTalking.gameObject.SetActive(false);

        boyDialgoue[0].enabled = false;
        boyDialgoue[4].enabled = false;

        girlDialgoue[0].enabled = true;
        girlDialgoue[5].enabled = true;
        yield return new WaitForSeconds(1.7f);

        girlTalking.enabled = false;
        // The girl's object is deactivated after her final 1.7 second line.
        girlTalking.gameObject.SetActive(false);

        girlDialgoue[0].enabled = false;
        girlDialgoue[5].enabled = false;

        // Marks the end of the dialogue for whatever `completed` drives.
        completed.SetActive(true);
    }
}
