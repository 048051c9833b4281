/*
 * On Start, turns off mask and layer, stops visibleActive from interacting with sprite masks,
 * hides its own sprite and plays a collision particle. It then runs a timed iTween sequence.
 * moveObj gets a punch scale, this object moves to desPoint in local space over one second, and
 * moveObj shrinks to 0.6. Two sounds are timed inside the sequence. At about 1.6 seconds it shows
 * activeObj and NextObj and deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PartsMoveToBowlAnim : MonoBehaviour
{
    public Vector3 desPoint;

    public SpriteRenderer visibleActive;

    public GameObject mask;
    public GameObject layer;

    public GameObject moveObj;
    public GameObject activeObj;
    public GameObject NextObj;

    // Start is called before the first frame update
    void Start()
    {
        mask.SetActive(false);
        layer.SetActive(false);
        visibleActive.maskInteraction = SpriteMaskInteraction.None;
        ParticlesController.instance.CollisonDoneParticle();
        GetComponent<SpriteRenderer>().enabled = false;
        StartCoroutine(Anim());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator Anim()
    {
        iTween.PunchScale(moveObj, iTween.Hash(

            "x", 0.8f,
            "y", 0.8f,
            "time", 0.5f,
            "easetype", iTween.EaseType.easeInBounce
            ));

        // The move sound comes at 0.3 seconds and the move itself starts at 0.5 seconds.
        yield return new WaitForSeconds(0.3f);

        SoundManager.instance.PlaySound(SoundName.move2);

        yield return new WaitForSeconds(0.2f);

        iTween.MoveTo(this.gameObject, iTween.Hash(

            "position", desPoint,
            "time",1.0f,
            "islocal",true
            ));


        // At 1.15 seconds, part way through the one-second move, the second sound plays.
        yield return new WaitForSeconds(0.65f);

        SoundManager.instance.PlaySound(SoundName.move1);

        yield return new WaitForSeconds(0.15f);

        // The shrink starts at 1.3 seconds and overlaps the end of the move, which finishes at 1.5
        // seconds.
        iTween.ScaleTo(moveObj, iTween.Hash(

            "x", 0.6f,
            "y", 0.6f,
            "time", 0.3f,
            "easetype", iTween.EaseType.easeInBounce
            ));

        yield return new WaitForSeconds(0.3f);
        activeObj.SetActive(true);
        NextObj.SetActive(true);
        // Runs at 1.6 seconds, after the shrink has finished.
        this.gameObject.SetActive(false);
    }

}
