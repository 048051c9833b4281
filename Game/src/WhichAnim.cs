using UnityEngine;

/// <summary>
/// Turns on one entry of objs, chosen by the saved "Animtype" index.
/// </summary>
public class WhichAnim : MonoBehaviour
{
    public GameObject[] objs;
    // Start is called before the first frame update
    void Start()
    {
        // A missing key reads as 0 and shows the first object.
        objs[PlayerPrefs.GetInt("Animtype")].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
