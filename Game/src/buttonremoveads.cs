/*
 * Hides this button at start once the saved PlayerPrefs flag named by prefabname is 1.
 */
using UnityEngine;
public class buttonremoveads : MonoBehaviour
{
    public string prefabname;     
    
    void Start()
    {
        // An unsaved key reads as 0, so the button stays visible.
        if (PlayerPrefs.GetInt(prefabname) == 1){
             gameObject.SetActive(false);
        }
        
    }

    
    void Update()
    {
        
    }
}
