using UnityEngine;

public class PlayingSelection : MonoBehaviour
{

    public GameObject[] objs;

    // Start is called before the first frame update
    void Start()
    {

        // The stored value indexes objs directly; a missing key gives 0, and an out-of-range value
        // throws.
        objs[PlayerPrefs.GetInt("levelName")].SetActive(true);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
