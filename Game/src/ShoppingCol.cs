/*
 * Runs a shopping scene where a girl and her mother walk in, stop, and wait while items are
 * dragged into the cart collider, which parents each item to the cart. Turning off the Animators
 * freezes the walk, and turning them on resumes it. Invoke timers are set to match the
 * three-second tweens. The count val sends the group forward after the third item. The cart's
 * child count decides when they walk off and the end panel appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShoppingCol : MonoBehaviour
{
    public Transform objsColor, bowls;
    public bool isNotRainbow;
    public GameObject GameEnd;
    public  Animator girl, momy;
    public GameObject cart;
    public Sprite legmom, legchild;
    /// <summary>
    /// Counts item entries into the trigger; only the value 3 starts the walk forward.
    /// </summary>
    int val = 0;
    void Start()
    {
        // Freezes the characters three seconds after the scene starts.
        Invoke("StopWalking", 3);
    }
    void StopWalking()
    {
        // Disabling the Animator holds the current frame, and the sprite swaps below replace it
        // with legchild and legmom.
        girl.enabled = false;
        girl.GetComponent<PlaySound>().StopSound();
        momy.enabled = false;
        girl.GetComponent<SpriteRenderer>().sprite = legchild;
        momy.GetComponent<SpriteRenderer>().sprite = legmom;
    }
    void StartWalking()
    {
        girl.GetComponent<PlaySound>().looper();
        girl.enabled = true;
        momy.enabled = true;
        // Cart and camera move for the same three seconds, so the StopWalking call below halts the
        // walk exactly as they arrive.
        iTween.MoveTo(cart, iTween.Hash("x", 3.8f, "time", 3.0f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("x", 3.3f, "time", 3.0f, "easetype", iTween.EaseType.linear));
        Invoke("StopWalking", 3);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        val++;
        ParticlesController.instance.CollisonDoneParticle();
        SoundManager.instance.PlaySound(SoundName.doneTask);
        // Turning off the item's collider and drag script stops it from triggering again or being
        // dragged back out after it lands.
        collision.GetComponent<BoxCollider2D>().enabled = false;
        collision.GetComponent<Draging>().enabled = false;
        // Parenting makes the item ride along with the cart's tweens and adds it to
        // transform.childCount, which the end checks below read.
        collision.transform.parent = transform;
        collision.transform.position = transform.position;
        collision.GetComponent<SpriteRenderer>().sortingOrder = 17;

        // The chosen bowl's index, 0 to 2, is stored in PlayerPrefs under the "bowl" key.
        if (collision.name == "bowl-1")
            PlayerPrefs.SetInt("bowl", 0);
        if (collision.name == "bowl-2")
            PlayerPrefs.SetInt("bowl", 1);
        if (collision.name == "bowl-3")
            PlayerPrefs.SetInt("bowl", 2);

        if(isNotRainbow)
        {
            if (val == 3)
                Invoke("StartWalking", 1);
            // Once one color item lands, every color item is locked and its tween paused, so only
            // one color can be picked; bowls get the same treatment below.
            if (collision.name.Contains("color"))
            {
                for (int i = 0; i < objsColor.childCount; i++)
                {
                    objsColor.GetChild(i).GetComponent<BoxCollider2D>().enabled = false;
                    objsColor.GetChild(i).GetComponent<Draging>().enabled = false;
                    iTween.Pause(objsColor.GetChild(i).gameObject);
                }
            }
            if (collision.name.Contains("bowl"))
            {
                for (int i = 0; i < bowls.childCount; i++)
                {
                    bowls.GetChild(i).GetComponent<BoxCollider2D>().enabled = false;
                    bowls.GetChild(i).GetComponent<Draging>().enabled = false;
                    iTween.Pause(bowls.GetChild(i).gameObject);
                }
            }
        }
        // In the rainbow variant only bowls are locked after the first one lands, so several color
        // items can go into the cart.
        if(!isNotRainbow)
        {
            if (val == 3)
                Invoke("StartWalking", 1);
            if (collision.name.Contains("bowl"))
            {
                for (int i = 0; i < bowls.childCount; i++)
                {
                    bowls.GetChild(i).GetComponent<BoxCollider2D>().enabled = false;
                    bowls.GetChild(i).GetComponent<Draging>().enabled = false;
                    iTween.Pause(bowls.GetChild(i).gameObject);
                }
            }
        }
        iTween.Pause(collision.gameObject);

        // The punch lasts 0.8 s. The drop to y -0.5 starts 0.3 s in, so the two overlap.
        iTween.PunchScale(collision.gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.8f));
        iTween.MoveTo(collision.gameObject, iTween.Hash("y", -0.5f, "time", 0.5f, "delay", 0.3f, "easetype", iTween.EaseType.easeInBounce));
        // The end test counts all children of the cart, including any it already had: six in the
        // normal variant, ten in the rainbow one.
        if (isNotRainbow && transform.childCount == 6)
        {
            print("Ends");
            StartCoroutine(Ended());
        }
        if (!isNotRainbow && transform.childCount == 10)
        {
            print("Ends");
            StartCoroutine(Ended());
        }
    }
    IEnumerator Ended()
    {
        yield return new WaitForSeconds(1);
        girl.GetComponent<PlaySound>().looper();
        girl.enabled = true;
        momy.enabled = true;
        // Flipping the x scale mirrors the cart so it faces left before it moves to x -6.
        cart.transform.localScale = new Vector3(-1, 1, 1);
        iTween.MoveTo(cart, iTween.Hash("x", -6.0f, "time", 3.0f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(3);
        // The end panel shows four seconds after the last item: a 1 s wait plus the 3 s walk.
        GameEnd.SetActive(true);
    }
}
