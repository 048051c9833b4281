/*
 * Hides this skip button on the first visit to each kind of scene and records that visit in
 * PlayerPrefs. Pressing it shows the loading object and calls DD on sendTo's SceneSwitcher.
 */
using UnityEngine;

public class skip : MonoBehaviour
{
    public bool ismaking;
    public GameObject sendTo;
    public GameObject loading;
    void Start()
    {
        if(ismaking)
        {
            // A missing key reads as 0, so the first run hides the button and stores 1; later runs
            // leave it visible.
            if(PlayerPrefs.GetInt("valmaking") == 0)
            {
                PlayerPrefs.SetInt("valmaking", 1);
                gameObject.SetActive(false);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("valshoping") == 0)
            {
                PlayerPrefs.SetInt("valshoping", 1);
                gameObject.SetActive(false);
            }
        }
    }
    public void Skiped()
    {
        if(loading != null)
        loading.SetActive(true);
        sendTo.GetComponent<SceneSwitcher>().DD();
    }
}
