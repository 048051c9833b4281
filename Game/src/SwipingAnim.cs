/*
 * Stretches a slime sprite with vertical drags that start on this object's BoxCollider2D. Moving
 * up steps forward through imgs, and moving down steps back. The direction comes from comparing
 * the touch with movepos, the previous frame's position. initialPosition marks where the current
 * direction began, and a step is taken only once the finger is far enough from it. The particle
 * effect fires on reaching full stretch and again on returning fully.
 */
using UnityEngine;

public class SwipingAnim : MonoBehaviour
{
    Vector2 initialPosition, movepos;
    public float moveAway;
    bool check;
    public GameObject clickOff;
    public Sprite[] imgs;
    /// <summary>
    /// val indexes imgs within 0 to 4, so imgs needs at least five sprites.
    /// </summary>
    int val;
    public bool swipeup, swipedown;
    bool fullyStretched;
    void Update()
    {
        if (Utility.getTouched_Phase2D() == TouchPhase.Began && Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
        {
            movepos = Utility.getPositionVector2();
            initialPosition = Utility.getPositionVector2();
            check = true;
            if(clickOff != null)
            {
                clickOff.SetActive(false);
            }
        }
        
        if(check)
        {
            if (movepos.y < Utility.getPositionVector2().y)
            {
                // The start point is reset when a drag first moves up or turns from down to up, so
                // distance is measured from the turn.
                if (!swipeup && !swipedown || !swipeup && swipedown)
                {
                    initialPosition = Utility.getPositionVector2();
                }
                 swipeup = true;
                swipedown = false;
                // The cast truncates before Abs, so a 1.9-unit move gives 1 and does nothing,
                // while 2.3 gives 2 and steps. Past that point every further upward frame steps
                // again, because initialPosition is not reset.
                if(Mathf.Abs((int)(initialPosition.y - Utility.getPositionVector2().y)) > 1)
                {
                    SoundManager.instance.playSpecificPlayer(SoundName.strechSlime);
                    // The sprite is set before val changes, so the shown frame lags by one: moving
                    // up from 0 shows imgs[0] and leaves val at 1.
                    GetComponent<SpriteRenderer>().sprite = imgs[val];
                    val++;
                    if (val >= 4)
                        val = 4;

                    // fullyStretched makes the particles fire once on reaching full stretch and once
                    // on returning to 0, not on every frame.
                    if (!fullyStretched && val == 4)
                    {
                        fullyStretched = true;
                        ParticlesController.instance.CollisonDoneParticle();
                    }
                }
            }
            
            if (movepos.y > Utility.getPositionVector2().y)
            {
                if (!swipeup && !swipedown || swipeup && !swipedown)
                {
                    initialPosition = Utility.getPositionVector2();
                }
                 swipedown = true;
                swipeup = false;
                if (Mathf.Abs((int)(initialPosition.y - Utility.getPositionVector2().y)) > 1)
                {
                    SoundManager.instance.playSpecificPlayer(SoundName.strechSlime);
                    GetComponent<SpriteRenderer>().sprite = imgs[val];
                    // Going down shows imgs[val] before the decrement, so from val 4 the first
                    // step down shows frame 4 and val becomes 3.
                    val--;
                    if (val <= 0)
                        val = 0;

                    if(fullyStretched && val == 0)
                    {
                        fullyStretched = false;
                        ParticlesController.instance.CollisonDoneParticle();
                    }
                }
            }
            movepos = Utility.getPositionVector2();

        }
        // Releasing the touch clears both direction flags, so the next drag re-anchors
        // initialPosition.
        if (Utility.getTouched_Phase2D() == TouchPhase.Ended && check)
        {
            check = false;
            swipeup = false;
            swipedown = false;
        }
    }
}
