/*
 * Acts as a slot for dropped parts. On trigger it plays effects, hides ind and enables the bowl's
 * iTweenMoveHelper. It then disables its own PolygonCollider2D and the part's BoxCollider2D, so
 * this slot accepts only one part. The part is deactivated, parented under this slot, and the
 * slot's tint set to opaque white. When parentObj has no children left, the grid is shown.
 */
using UnityEngine;

public class partsCol : MonoBehaviour
{
    public Transform parentObj;

    public GameObject bowl;

    public GameObject grid;

    public SpriteRenderer ind;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        SoundManager.instance.PlaySound(SoundName.doneTask);
        ParticlesController.instance.CollisonDoneParticle();

        if (ind != null)
        {
            ind.enabled = false;
        }


        bowl.GetComponent<iTweenMoveHelper>().enabled = true;


        GetComponent<PolygonCollider2D>().enabled = false;
        collision.GetComponent<BoxCollider2D>().enabled = false;

        collision.gameObject.SetActive(false);

        // Opaque white draws the sprite in its own colors at full opacity.
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

        this.gameObject.SetActive(true);

        collision.transform.parent = this.transform;

        // Checked after the part is reparented. If parentObj was the part's former parent, it no
        // longer counts it, so placing the last of three parts leaves 0 and shows the grid.
        if(parentObj.childCount == 0)
        {
            grid.SetActive(true);
        }

     }
}
