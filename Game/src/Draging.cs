/*
 * Lets the first touch drag this sprite, starting on a touch that begins inside its BoxCollider2D.
 * While the touch is held, the object follows it at a fixed offset, and on release it snaps back
 * to where it started. During the hold it can pause its iTween, swap to a held sprite, raise its
 * sorting order and toggle clickOff and clickOn; release undoes each of these. Other objects'
 * trigger handlers disable this component on a successful drop. OnDisable then restores the
 * resting look so nothing stays in the held state.
 */
using UnityEngine;

public class Draging : MonoBehaviour
{
    /// <summary>
    /// Lift added to the grab offset. The object jumps up by this many units when grabbed and keeps
    /// that height above the finger.
    /// </summary>
    public float moveAway;

    Vector3 initialPosition;

    Vector2 offset;

    /// <summary>
    /// True only while this object is being held. Each instance tracks its own hold, so only the
    /// object under the touch moves.
    /// </summary>
    bool check;

    public GameObject clickOff;
    public GameObject clickOn;

    /// <summary>
    /// Index 0 is the resting sprite and index 1 the held sprite, so a non-empty array needs at
    /// least two entries.
    /// </summary>
    public Sprite[] spriteToChange;

    public bool changeSorting;

    /// <summary>
    /// Used as a sortingOrder value while held, not as a layer.
    /// </summary>
    public int sortingLayer;

    public bool istween;

    public bool hasSound;

    public bool hasParticles;

    /// <summary>
    /// Saved on grab so release and OnDisable can put the original order back.
    /// </summary>
    int initialSortingOrder;

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
            {
                if (Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
                {
                    SoundManager.instance.PlaySound(SoundName.drag);

                    ParticlesController.instance.ClickedParticle();

                    if (istween == true)
                    {
                        iTween.Pause(this.gameObject);
                    }

                    // Example: the object is at y 1, the touch at y 0.8 and moveAway is 0.5. Then
                    // offset.y is 0.7, and the held object sits at y 1.5.
                    offset = new Vector2(this.gameObject.transform.position.x - Utility.getPositionVector2().x
                        ,
                        this.gameObject.transform.position.y + moveAway - Utility.getPositionVector2().y);

                    check = true;

                    // Recorded on grab, because release always returns the object here wherever
                    // the finger stops.
                    initialPosition = this.transform.position;

                    if (clickOff != null)
                    {
                        clickOff.SetActive(false);
                    }

                    if (changeSorting == true)
                    {
                        initialSortingOrder = GetComponent<SpriteRenderer>().sortingOrder;
                        GetComponent<SpriteRenderer>().sortingOrder = sortingLayer;
                    }

                    if (clickOn != null)
                    {
                        clickOn.SetActive(true);
                    }

                    if (spriteToChange.Length != 0)
                    {
                        GetComponent<SpriteRenderer>().sprite = spriteToChange[1];
                    }
                }
            }

            // Also runs on the Began frame, so the lift shows at once.
            if (check == true)
            {
                this.transform.position = new Vector3(
                    Utility.getPositionVector2().x + offset.x,
                    Utility.getPositionVector2().y + offset.y,
                    this.transform.position.z);

            }
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended)
            {
                if (check)
                {
                    check = false;

                    // Returns to the start position; a successful drop is handled by the target
                    // disabling this object instead.
                    this.transform.position = initialPosition;

                    if (spriteToChange.Length != 0)
                    {
                        GetComponent<SpriteRenderer>().sprite = spriteToChange[0];
                    }

                    if (clickOff != null)
                    {
                        clickOff.SetActive(true);
                    }

                    if (changeSorting == true)
                    {
                        GetComponent<SpriteRenderer>().sortingOrder = initialSortingOrder;
                    }

                    if (clickOn != null)
                    {
                        clickOn.SetActive(false);
                    }

                    if (istween == true)
                    {
                        iTween.Resume(this.gameObject);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Undoes the held state if the object is disabled mid-drag, such as by a drop target, so the
    /// drag, look, sorting, highlight and tween are not left stuck.
    /// </summary>
    private void OnDisable()
    {
        if (check)
        {
            check = false;

            if (spriteToChange.Length != 0)
            {
                GetComponent<SpriteRenderer>().sprite = spriteToChange[0];
            }

            if (clickOff != null)
            {
                clickOff.SetActive(true);
            }

            if (changeSorting == true)
            {
                GetComponent<SpriteRenderer>().sortingOrder = initialSortingOrder;
            }
        }

        // These two run whether or not a hold was active.
        if (clickOn != null)
        {
            clickOn.SetActive(false);
        }

        if (istween == true)
        {
            iTween.Resume(this.gameObject);
        }
    }
}
