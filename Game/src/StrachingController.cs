/*
 * Lets the player scratch away a surface by holding a touch over colliders tagged "strach". Each
 * frame on such a collider spawns a maskObj copy under maskParent at the touch point and plays a
 * sound. Once maskParent holds maxObj children, the PartsMoveToBowlAnim component is enabled and
 * afterDone stops reacting to sprite masks. The controller's own object is then deactivated, which
 * ends further scratching.
 */
using UnityEngine;

public class StrachingController : MonoBehaviour
{
    public GameObject maskObj , maskParent;
    public SpriteRenderer afterDone;
    public int maxObj;
    public PartsMoveToBowlAnim obj;
    public GameObject hand;
    void Start()
    {
        
    }

    // Update is called once per frame
    bool check;
    void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Utility.getTouched_Phase2D() == TouchPhase.Began)
            {
                check = true;
            }
            if (check)
            {
                RaycastHit2D raycastHit2D = Physics2D.Raycast(Utility.getPositionVector2(), Utility.getPositionVector2());
                if (raycastHit2D.collider != null)
                {
                    if (raycastHit2D.collider.tag == "strach")
                    {
                        if(hand != null)
                        {
                            hand.SetActive(false);
                        }
                        SoundManager.instance.PlaySound(SoundName.straching);
                        // One copy is spawned per frame, so holding still also adds masks and
                        // counts toward maxObj.
                        Instantiate(maskObj, new Vector3(Utility.getPositionVector2().x , Utility.getPositionVector2().y , -2), transform.rotation, maskParent.transform);
                        // maxObj is compared with every child of maskParent, including any that
                        // were there before scratching began.
                        if (maxObj <= maskParent.transform.childCount)
                        {
                            print("ended");
                            obj.enabled = true;
                            afterDone.maskInteraction = SpriteMaskInteraction.None;
                            gameObject.SetActive(false);
                        }
                    }
                }
            }
            if (Utility.getTouched_Phase2D() == TouchPhase.Ended && check)
            {
                check = false;
            }
        }
    }
}
