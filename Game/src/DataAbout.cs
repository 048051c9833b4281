using UnityEngine;

/// <summary>
/// The data a colour item carries; selected keeps the last chosen val for later steps.
/// </summary>
public class DataAbout : MonoBehaviour
{
    public Color partColor;
    public Sprite img;
    public int val;

    public static int selected;
}
