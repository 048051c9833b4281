/*
 * Drop target for colored items; every entering collider must carry DataAbout. The item's particle
 * color is applied to `particles`, its image goes to bttleAnim's sprite, and the item is
 * deactivated. Dragging is disabled on every child of itemsParent. In rainbow mode their tweens
 * are also paused, the item is parented under this target, and the target deactivates itself.
 * Otherwise the item group slides to x -10 over one second and DataAbout.selected records the
 * item's value. Both modes show activeObj and hide indCol.
 */
using UnityEngine;

public class MakingColorCol : MonoBehaviour
{
    public bool israinBow;

    public Transform itemsParent;

    public GameObject activeObj;

    public GameObject indCol;

    public GameObject bttleAnim;

    public ParticleSystem particles;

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

        SoundManager.instance.PlaySound(SoundName.colSound);

        // Read before the item is deactivated; an entering object without DataAbout would throw
        // here.
        particles.startColor = collision.GetComponent<DataAbout>().partColor;

        collision.gameObject.SetActive(false);


        if (israinBow == true)
        {
            for (var a = 0; a < itemsParent.childCount; a++)
            {

                if (itemsParent.GetChild(a).gameObject != null)
                {
                    // Every child must have a Draging component. Disabling it runs
                    // Draging.OnDisable, which restores a held item's look.
                    itemsParent.GetChild(a).GetComponent<Draging>().enabled = false;
                }

            }

            for (var a = 0; a < itemsParent.childCount; a++)
            {
                if (itemsParent.GetChild(a).gameObject != null)
                {
                    iTween.Pause(itemsParent.GetChild(a).gameObject);
                }
            }

            activeObj.SetActive(true);
            indCol.SetActive(false);

            bttleAnim.GetComponent<SpriteRenderer>().sprite = collision.GetComponent<DataAbout>().img;

            collision.gameObject.SetActive(false);


            // The item stays inactive under this target, and the target itself is deactivated
            // next, so neither fires again.
            collision.transform.parent = this.transform;

            this.gameObject.SetActive(false);
        }
        else
        {
            for (var a = 0; a < itemsParent.childCount; a++)
            {

                if (itemsParent.GetChild(a).gameObject != null)
                {
                    itemsParent.GetChild(a).GetComponent<Draging>().enabled = false;
                }

            }

            // Slides the remaining items off to x -10 over one second; Draging is already off, so
            // they cannot be grabbed on the way.
            iTween.MoveTo(itemsParent.gameObject, iTween.Hash(

                    "x", -10f, "time", 1.0f
                    ));


            bttleAnim.GetComponent<SpriteRenderer>().sprite = collision.GetComponent<DataAbout>().img;

            DataAbout.selected = collision.GetComponent<DataAbout>().val;

            activeObj.SetActive(true);
            indCol.SetActive(false);
        }
    }
}
