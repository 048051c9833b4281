using UnityEngine;

/// <summary>
/// Turns on one child, chosen by the saved value under namepref.
/// </summary>
public class activeobjAnim : MonoBehaviour
{
    public string namepref;
    // Start is called before the first frame update
    void Start()
    {
        // The saved value is 1-based: 1 turns on child 0.
        transform.GetChild(PlayerPrefs.GetInt(namepref) - 1).gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
