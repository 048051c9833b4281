/*
 * Whenever this component is enabled, it schedules objActive to be switched on after _delay
 * seconds.
 */
using UnityEngine;

public class ActiveGameObject : MonoBehaviour
{
    public float _delay = 0;
    public GameObject objActive;

    private void DelayWork()
    {
        objActive.SetActive(true);
    }


    void OnEnable()
    {
        Invoke("DelayWork", _delay);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
