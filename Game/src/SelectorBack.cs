/*
 * Lets the scene reload straight into a sub-panel. The static valReload and type keep their values
 * across reloads. SceneReload1 sets valReload to 1 and reloads, so Start hides mainselection and
 * opens selectn or selectn1 with the back button. SceneReload2 clears the flag and reloads to the
 * default view. TypeSelector should run before SceneReload1 to pick the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectorBack : MonoBehaviour
{
    public static int valReload;

    public GameObject selectn;
    public GameObject selectn1;
    public GameObject mainselection;

    public GameObject backbtn;

    public static int type;
    // Start is called before the first frame update
    void Start()
    {
        if (valReload == 1)
        {
            mainselection.SetActive(false);

            // Type 0 opens selectn and any other value opens selectn1.
            if (type == 0)
            {
                selectn.SetActive(true);
            }
            else
            {
                selectn1.SetActive(true);
            }

            backbtn.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SceneReload1()
    {
        valReload = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void SceneReload2()
    {
        valReload = 0;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void TypeSelector(int val)
    {
        type = val;
    }
}
