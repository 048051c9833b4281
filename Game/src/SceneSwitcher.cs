using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Stores val as the level index after _delay seconds, then loads sceneName.
/// </summary>
public class SceneSwitcher : MonoBehaviour
{

    public float _delay;

    public string sceneName;

    public int val;
    // Start is called before the first frame update
    void Start()
    {

        Invoke("DD", _delay);
    }

    public void DD()
    {
        PlayerPrefs.SetInt("levelName", val);
        SceneManager.LoadScene(sceneName);
    }
}
