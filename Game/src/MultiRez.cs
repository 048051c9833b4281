/*
 * Once at Start, sets the main camera's orthographic size from the screen aspect ratio rounded to
 * two decimals. Narrower ratios get a larger size and so show more world height. For example, 1920
 * by 1080 gives 1.78, which falls in the 1.7 to 1.8 band and sets size 3.6. At 1.9 or wider the
 * code either shows blackLayer (notstreach) or forces a 16:9 camera aspect and makes the canvas
 * scaler match height.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiRez : MonoBehaviour
{
    public CanvasScaler canvasObj1;

    public bool notstreach;

    public GameObject blackLayer;

    // Start is called before the first frame update
    void Start()
    {

        float aspectP = (float)Screen.width / Screen.height;
        // Rounding closes the gaps between bands; for example 4:3 is 1.333, which becomes 1.33 and
        // falls in the 1.3 to 1.4 band.
        aspectP = (float)System.Math.Round(aspectP, 2);

        if (aspectP < 1.3f)
        {
            Camera.main.orthographicSize = 4.7f;
            // Below 1.3 the camera is also shifted 0.65 units right.
            Camera.main.transform.position = new Vector3(0.65f, 0, -10);
        }
        else if (aspectP >= 1.3f && aspectP < 1.4f)
        {
            Camera.main.orthographicSize = 4.7f;
        }
        else if (aspectP >= 1.4f && aspectP <= 1.5f)
        {

            Camera.main.orthographicSize = 4.2f;
        }

        else if (aspectP > 1.5f && aspectP <= 1.6f)
        {
            Camera.main.orthographicSize = 4f;
        }

        else if (aspectP > 1.6f && aspectP < 1.7f)
        {
            Camera.main.orthographicSize = 3.8f;
        }

        else if (aspectP >= 1.7f && aspectP < 1.8f)
        {


            Camera.main.orthographicSize = 3.6f;
        }
        else if (aspectP >= 1.8f && aspectP < 1.9f)
        {
            Camera.main.orthographicSize = 3.5f;
        }
        else if (aspectP >= 1.9f)
        {
            if (notstreach == true)
            {
                if (blackLayer != null)
                {
                    blackLayer.SetActive(true);
                }
            }
            else
            {
                Camera.main.orthographicSize = 3.6f;

                // Forces a 16:9 view on very wide screens, so the scene keeps the 1.78 framing.
                Camera.main.aspect = 1.7777778f;
                if (canvasObj1 != null)
                {
                    // A value of 1.0 makes the UI scale by screen height only.
                    canvasObj1.matchWidthOrHeight = 1.0f;
                }
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
