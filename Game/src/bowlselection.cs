using UnityEngine;

/// <summary>
/// Needs a SpriteRenderer on this object and on its first child.
/// </summary>
public class bowlselection : MonoBehaviour
{
    public Sprite[] back;
    public Sprite[] front;
    // Start is called before the first frame update
    void Start()
    {
        // The same "bowl" index picks from back and front, so matching entries must be the same
        // bowl.
        GetComponent<SpriteRenderer>().sprite = back[PlayerPrefs.GetInt("bowl")];
        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = front[PlayerPrefs.GetInt("bowl")];
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
