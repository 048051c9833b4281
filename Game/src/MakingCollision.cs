/*
 * On any trigger entry, plays the collision sound and particle, then activates every non-null
 * entry of objectToActive. After that it hides and deactivates each non-null entry of
 * deactiveObjects. Their SpriteRenderers are also disabled, so those objects stay invisible even
 * if something reactivates them later.
 */
using UnityEngine;

public class MakingCollision : MonoBehaviour
{

    public GameObject[] objectToActive;
    public GameObject[] deactiveObjects;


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

        SoundManager.instance.PlaySound(SoundName.colSound);
        ParticlesController.instance.CollisonDoneParticle();

        // Activation runs before deactivation, so an object listed in both arrays ends up
        // inactive.
        for(int a = 0; a < objectToActive.Length; a++)
        {
            if(objectToActive[a] != null)
            {
                objectToActive[a].SetActive(true);
            }
        }

        for (int a = 0; a < deactiveObjects.Length; a++)
        {
            if (deactiveObjects[a] != null)
            {
                if(deactiveObjects[a].GetComponent<SpriteRenderer>())
                {
                    deactiveObjects[a].GetComponent<SpriteRenderer>().enabled = false;
                }
                deactiveObjects[a].SetActive(false);
            }
        }
    }
}
