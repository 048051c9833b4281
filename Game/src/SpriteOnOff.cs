/*
 * Blinks a SpriteRenderer, or a UI Image when there is no SpriteRenderer, by flipping its enabled
 * flag. The flip runs either on a timer started each time the object is enabled, or once per call
 * to the click handler.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SpriteOnOff : MonoBehaviour
{
    public bool onOffRandomly;
    public bool OnOffOnClick;
    [Range(0f,5f)]
    public float onOffAfterTime = 1f;
    public float minRange = 0.2f;
    public float maxRange = 0.8f;
    public bool loop;

    private void OnEnable()
    {
        if (!OnOffOnClick)
        {
            StartCoroutine(ChangeSprite());
        }
    }
    public IEnumerator ChangeSprite()
    {
        if (onOffRandomly)
        {
            // In random mode a fresh delay between minRange and maxRange is drawn before every
            // flip.
            onOffAfterTime = Random.Range(minRange , maxRange);
        }
        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            if (!gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        else
        {
            if (!gameObject.GetComponent<Image>().enabled)
            {
                gameObject.GetComponent<Image>().enabled = true;
            }
            else
            {
                gameObject.GetComponent<Image>().enabled = false;
            }
        }
        yield return new WaitForSeconds(onOffAfterTime);
        // Each step starts a new coroutine instead of looping in place. Without loop, the object
        // flips once and stops; with loop and a 1 s delay, it flips every second.
        if(loop)
        StartCoroutine(ChangeSprite());
    }

    /// <summary>
    /// The click path handles only SpriteRenderer; on an Image object it changes nothing.
    /// </summary>
    public  void OnClickSpriteOnOff()
    {
        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            if (!gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }
}
