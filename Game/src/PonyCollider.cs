/*
 * Handles a part dropped onto this spot. It turns on the optional particle, hides ind and plays
 * effects, then disables the entering object's BoxCollider2D and Draging and enables its Animator.
 * It also disables its own BoxCollider2D so it fires only once and starts animBowl and animshape.
 * The entering object must have a BoxCollider2D, a Draging and an Animator.
 */
using UnityEngine;

public class PonyCollider : MonoBehaviour
{
    public GameObject particleToActive;

    public Animator animBowl;
    public Animator animshape;

    public SpriteRenderer ind;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (particleToActive != null)
        {
            particleToActive.SetActive(true);
        }

        if(ind != null)
        {
            ind.enabled = false;
        }

        ParticlesController.instance.CollisonDoneParticle();

        SoundManager.instance.PlaySound(SoundName.colSound);
        collision.GetComponent<BoxCollider2D>().enabled = false;
        // Disabling Draging runs its OnDisable, which restores the held sprite, sorting order and
        // tween.
        collision.GetComponent<Draging>().enabled = false;

        collision.GetComponent<Animator>().enabled = true;
        // Turning off this collider prevents a second drop from firing the handler again.
        GetComponent<BoxCollider2D>().enabled = false;

        animBowl.enabled = true;
        animshape.enabled = true;
    }
}
