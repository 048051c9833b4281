/*
 * Handlers that toggle linked GameObjects, swap sprites and move from one packet to the next.
 * ChangeImg and LayerAnimMixnig index ActiveObj and imgs by DataAbout.selected, so both arrays
 * need an entry for every value it can hold. ReActive turns dragging back on for the children of
 * itemsParent, or moves to the next packet once none remain. Blast and ActiveAnim switch this
 * object between a fixed sprite and its animation.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class AnimEventController : MonoBehaviour
{
    public GameObject[] ActiveObj;
    public Sprite[] imgs;
    public string nameAnim;
    public Transform itemsParent;
    public GameObject activeLayer;
    public GameObject activeObj;
    public GameObject currentObj;
    public GameObject nextObj;
    bool isfirst;
    void Start()
    {
    }

    public void LayerAnimMixnig()
    {
        ActiveObj[DataAbout.selected].SetActive(true);

    }
    public void ChangeImg()
    {
        // The Animator is turned off first so it no longer drives the SpriteRenderer and the
        // sprite set on the next line can stay.
        this.ActiveObj[DataAbout.selected].GetComponent<Animator>().enabled = false;
        ActiveObj[DataAbout.selected].GetComponent<SpriteRenderer>().sprite = this.imgs[DataAbout.selected];
    }
    public void ReActive()
    {
        if (itemsParent.childCount != 0)
        {
            for (int i = 0; i < itemsParent.childCount; i++)
            {
                if (itemsParent.GetChild(i).gameObject != null)
                {
                    itemsParent.GetChild(i).GetComponent<Draging>().enabled = true;
                }
            }
            for (int j = 0; j < itemsParent.childCount; j++)
            {
                if (itemsParent.GetChild(j).gameObject != null)
                {
                    iTween.Resume(itemsParent.GetChild(j).gameObject);
                }
            }

            // These fixed indices need at least three entries in ActiveObj: the first two are
            // shown and the third is hidden.
            ActiveObj[0].SetActive(true);
            ActiveObj[1].SetActive(true);
            ActiveObj[2].SetActive(false);

        }
        else
        {
            print("ended");
            // An empty itemsParent means every item is gone, so the packet counts as finished.
            this.NextPacket();
        }

    }

    public void ActiveLayer()
    {
        activeLayer.SetActive(true);
    }
    public void ActiveObjectInBowl()
    {
        activeObj.SetActive(true);
    }

    public void NextPacket()
    {
        ParticlesController.instance.TaskDoneParticles();
        nextObj.SetActive(true);
        currentObj.SetActive(false);

    }
    public void Blast()
    {
        activeObj.SetActive(true);
        GetComponent<Animator>().enabled = false; GetComponent<SpriteRenderer>().sprite = imgs[0];
        GetComponent<ButtonClicked>().enabled = false;
        // Touches on this object are ignored for 0.3 seconds, until ActiveBtn turns ButtonClicked
        // back on.
        StartCoroutine(ActiveBtn());
    }
    IEnumerator ActiveBtn()
    {
        yield return new WaitForSeconds(0.3f);
        GetComponent<ButtonClicked>().enabled = true;
    }
    public void ActiveAnim()
    {
        // Only the first call turns on an attached ActiveGameObject, whose OnEnable then schedules
        // its delayed activation.
        if (!isfirst)
        {
            isfirst = true;
            if (GetComponent<ActiveGameObject>())
            {
                GetComponent<ActiveGameObject>().enabled = true;
            }
        }


        // Rebind resets the Animator before it is turned back on, replacing the fixed sprite that
        // Blast set.
        GetComponent<Animator>().Rebind();
        activeObj.SetActive(false);
        GetComponent<Animator>().enabled = true;
    }

    public void DeactiveLayer()
    {
        activeLayer.SetActive(false);
    }
    public void DeActiveObj()
    {
        activeObj.SetActive(false);
    }
    public void CurrentDeactive()
    {
        currentObj.SetActive(false);
    }
}
