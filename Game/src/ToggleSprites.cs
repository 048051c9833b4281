/*
 * Swaps the sprite of a SpriteRenderer, or of a UI Image when there is no SpriteRenderer, to a
 * random entry of spritesToToggle. The swaps run in an endless coroutine started on each enable
 * unless OnOffOnClick is set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ToggleSprites : MonoBehaviour
{
    public Sprite[] spritesToToggle;
    public bool onOffRandomly;
    public bool OnOffOnClick;
    [Range(0f, 5f)]
    public float toggleAfterTime = 1f;
    public float minRange = 0.2f;
    public float maxRange = 0.8f;
    private void OnEnable()
    {
        if (onOffRandomly)
        {
            // The random delay is drawn once per enable and then used for every swap.
            toggleAfterTime = Random.Range(minRange , maxRange);
        }
        if (!OnOffOnClick)
        {
            StartCoroutine(ChangeSprite());
        }
        
    }

    public IEnumerator ChangeSprite()
    {
        while (true)
        {
            if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                // The integer Random.Range excludes its upper bound, so any index from 0 to Length
                // - 1 can come up, including the current sprite again; an empty array throws here.
                gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[Random.Range(0, spritesToToggle.Length)];
                yield return new WaitForSeconds(toggleAfterTime);
            }
            else
            {
                gameObject.GetComponent<Image>().sprite = spritesToToggle[Random.Range(0, spritesToToggle.Length)];
                yield return new WaitForSeconds(toggleAfterTime);
            }
            // Each cycle waits toggleAfterTime plus 0.3 s, so the default of 1 gives a swap every
            // 1.3 s.
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// The click path toggles visibility, not the sprite, and only for a SpriteRenderer.
    /// </summary>
    public void OnClickSpriteOnOff()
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
