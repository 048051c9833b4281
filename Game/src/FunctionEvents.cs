/*
 * Public handlers for UI events that store choices in PlayerPrefs, load scenes, toggle objects and
 * swap sprites. Static fields carry state across scene loads. isfirst sends MainPage to Talking
 * the first time and to Selection afterwards. resetval, together with LevelReset's static sprites,
 * lets ReloadScene reload the active scene and have LevelReset restore the floor and wall sprites.
 * StopAnim and PlayAnim swap each other in as the ButtonClicked target, so one button alternates
 * between them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FunctionEvents : MonoBehaviour
{
    public SpriteRenderer floor;
    public SpriteRenderer wall;

    public SpriteRenderer ref1;

    public string nameofScene;

    /// <summary>
    /// Set to 1 by ReloadScene. LevelReset.Start reads it after the reload and sets it back to 0.
    /// </summary>
    public static int resetval = 0;


    /// <summary>
    /// Static, so it keeps its value across scene loads while the app runs. It starts false.
    /// </summary>
    public static bool isfirst;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SelectionAnim(int val)
    {
        PlayerPrefs.SetInt("Animtype", val);
    }

    public void SelectionType(int val)
    {
        PlayerPrefs.SetInt("levelName", val);
    }

    public void GotoScene(string sceneName)
    {
        if(ind != null)
        {
            ind.SetActive(true);
        }

        SceneManager.LoadScene(sceneName);
    }

    public void SwitchToScene()
    {
        SceneManager.LoadScene(nameofScene);
    }

    public void MainPage()
    {
        // The first call goes to Talking and sets the flag; every later call goes to Selection.
        if (isfirst == true)
        {
            if (ind != null)
            {
                ind.SetActive(true);
            }

            SceneManager.LoadScene("Selection");
        }
        else
        {
            if (ind != null)
            {
                ind.SetActive(true);
            }

            isfirst = true;
            SceneManager.LoadScene("Talking");
        }
        
    }


    public GameObject ind;

    /// <summary>
    /// False until the first PlayAnim call, so StopAnim hides ind only after PlayAnim has shown it.
    /// </summary>
    private bool indcheck;
    public void StopAnim()
    {
         if (indcheck == true)
        {
            if (ind != null)
            {
                ind.SetActive(false);
            }
        }

        GetComponent<PlaySound>().StopSound();

        GetComponent<Animator>().enabled = false;
        // The next click then calls PlayAnim, which switches the target back to StopAnim.
        GetComponent<ButtonClicked>().SendMessageToTraget = "PlayAnim";
    }

    public void PlayAnim()
    {
        if (indcheck == false)
        {

            indcheck = true;
            if (ind != null)
            {
                ind.SetActive(true);
            }

        }

        GetComponent<Animator>().enabled = true;
        GetComponent<ButtonClicked>().SendMessageToTraget = "StopAnim";
    }

    /// <summary>
    /// Filled by SelectImage and read by ApplyToObject, so SelectImage has to run first or a null
    /// sprite is applied.
    /// </summary>
    Sprite imgApply;

    public GameObject ind1;

    public void SelectImage(Image img)
    {
        imgApply = img.sprite;
    }

    public void ApplyToObject(SpriteRenderer obj)
    {
        obj.sprite = imgApply;
    }

    public void CloseGameObject(GameObject obj)
    {
        obj.SetActive(false);
    }

    public void ActiveGameObject(GameObject obj)
    {
        obj.SetActive(true);
    }

    public void ReloadScene()
    {
        // Static, so it survives the reload; the sprites are copied into LevelReset's statics for
        // the same reason.
        resetval = 1;
        LevelReset.floorImg = floor.sprite;
        LevelReset.wallsImg = wall.sprite;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void SelectHorn(GameObject obj)
    {
        // The clicked object's name must parse as an integer, for example "3" stores 3; any other
        // name makes int.Parse throw.
        PlayerPrefs.SetInt("horn", int.Parse(obj.name));
        ParticlesController.instance.CollisonDoneParticle();
        // The floor, wall and ref1 renderers are reused here as previews for the horn, tail and
        // hair choices.
        floor.gameObject.SetActive(true);
        floor.sprite = obj.GetComponent<SpriteRenderer>().sprite;
    }

    public void SelectTail(GameObject obj)
    {
        PlayerPrefs.SetInt("tail", int.Parse(obj.name));
        ParticlesController.instance.CollisonDoneParticle();
        wall.gameObject.SetActive(true);
        wall.sprite = obj.GetComponent<SpriteRenderer>().sprite;
    }

    public void SelectHair(GameObject obj)
    {
        PlayerPrefs.SetInt("hair", int.Parse(obj.name));
        ParticlesController.instance.CollisonDoneParticle();
        ref1.gameObject.SetActive(true);
        ref1.sprite = obj.GetComponent<SpriteRenderer>().sprite;
    }

    public void ClickSound()
    {
        SoundManager.instance.PlaySound(SoundName.click);
    }

    public void ResetVal()
    {
        // Clears SelectorBack's flag so the next load of that scene shows the main selection.
        SelectorBack.valReload = 0;
    }

    public void DeActiveObjUnlock(GameObject obj)
    {
        ind1.SetActive(false);
        obj.SetActive(false);
    }
}
