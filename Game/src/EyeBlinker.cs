using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EyeBlinker : MonoBehaviour
{

    public GameObject eye;
    public GameObject face;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Anim());
    }

    /// <summary>
    /// Shows the closed-eye object and the face alternately for 0.4 s each, forever, by restarting
    /// itself.
    /// </summary>
    IEnumerator Anim()
    {
        eye.SetActive(true);
        face.SetActive(false);

        yield return new WaitForSeconds(0.4f);

        eye.SetActive(false);
        face.SetActive(true);

        yield return new WaitForSeconds(0.4f);
        // Each cycle starts a new coroutine rather than looping; it ends only when the object is
        // disabled or destroyed.
        StartCoroutine(Anim());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
