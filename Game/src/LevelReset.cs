using UnityEngine;

/// <summary>
/// On load, restores the floor and wall sprites kept across a reload by FunctionEvents.ReloadScene
/// and skips straight to the jello state.
/// </summary>
public class LevelReset : MonoBehaviour
{
    public GameObject jelloOn;
    public GameObject OptionsOff;

    public SpriteRenderer floor;
    public SpriteRenderer walls;

    public static Sprite floorImg;
    public static Sprite wallsImg;
    // Start is called before the first frame update
    void Start()
    {

        if (FunctionEvents.resetval == 1)
        {
            floor.sprite = floorImg;
            walls.sprite = wallsImg;

            // Cleared right away so a later ordinary load of this scene starts fresh.
            FunctionEvents.resetval = 0;
            OptionsOff.SetActive(false);
            jelloOn.SetActive(true);

        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
