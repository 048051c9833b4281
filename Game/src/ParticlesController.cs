/*
 * Scene-wide effects hub reached through the static instance. The instance is assigned in Start,
 * so other scripts can call it only after that Start has run. Each effect is replayed by switching
 * its object off and then on in the same call, so an effect already showing is restarted rather
 * than ignored.
 */
using UnityEngine;

public class ParticlesController : MonoBehaviour
{

    public GameObject clickParticle;
    public GameObject ColParticles;
    public GameObject taskDone;
    public GameObject levelCompleted;

    public static ParticlesController instance;

    int random;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ClickedParticle()
    {
        // Places the click effect at the mouse position converted to world space, with z set to 0.
        clickParticle.transform.position = new Vector3 ( Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0.0f);
        clickParticle.SetActive(false);
        clickParticle.SetActive(true);
    }

    public void CollisonDoneParticle()
    {
        // The integer Random.Range excludes its upper bound; with 4 children the index is 0 to 3.
        // The parent needs at least one child.
        random = Random.Range(0, ColParticles.transform.childCount);
        ColParticles.transform.GetChild(random).gameObject.SetActive(false);
        ColParticles.transform.GetChild(random).gameObject.SetActive(true);
    }

    public void TaskDoneParticles()
    {
        SoundManager.instance.PlaySound(SoundName.doneTask);
        random = Random.Range(0, taskDone.transform.childCount);
        taskDone.transform.GetChild(random).gameObject.SetActive(false);
        taskDone.transform.GetChild(random).gameObject.SetActive(true);

    }

    /// <summary>
    /// Same as TaskDoneParticles but without the sound.
    /// </summary>
    public void TaskDoneParticles1()
    {
        random = Random.Range(0, taskDone.transform.childCount);
        taskDone.transform.GetChild(random).gameObject.SetActive(false);
        taskDone.transform.GetChild(random).gameObject.SetActive(true);

    }
}
