using UnityEngine;

public class DoneFun : MonoBehaviour
{

    public GameObject next;
    public GameObject current;

    public GameObject currentPony;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Swaps the current step for the next one and hides this controller so it cannot fire twice.
    /// </summary>
    public void Done()
    {
        next.SetActive(true);
        current.SetActive(false);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same swap as Done, plus task-done particles and hiding the current pony.
    /// </summary>
    public void DoneAnim()
    {
        ParticlesController.instance.TaskDoneParticles1() ;
        currentPony.SetActive(false);
        next.SetActive(true);
        current.SetActive(false);
        this.gameObject.SetActive(false);
    }
}
