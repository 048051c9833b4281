using UnityEngine;

/// <summary>
/// On a tap, gives feedback, briefly rescales and forwards a message to TragetObject.
/// </summary>
public class ButtonClicked : MonoBehaviour
{
    public GameObject TragetObject;     // Targeted object to contact or interact
    public string SendMessageToTraget; // Perform an action from script attach to Target Object
    public int IntParameter = -1;       // Send integer parameter to perform the action if any, default -1
    public string StringParameter = "None";
    public GameObject GameObjPar;
    public GameObject IndicatorOff;
    public bool hasSound;
    public bool hasParticles;
    public Vector3 scale = new Vector3(1, 1, 1);
    private Vector3 scaleintVal;


    void Update()
    {

        // checking if it has touch and it is began
        if (Input.touchCount > 0 &&
            Utility.getTouched_Phase2D(0) == TouchPhase.Began &&
            Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
        {
            if (hasSound)
            { SoundManager.instance.PlaySound(SoundName.click); }
            if (hasParticles)
            {
                ParticlesController.instance.ClickedParticle();
            }
            // The scale is stored before changing it, unless a ScaleBack is still due, so ScaleBack
            // can restore it 0.1 seconds later.
            if (!IsInvoking(nameof(ScaleBack)))
            {
                scaleintVal = gameObject.transform.localScale;
            }
            Invoke(nameof(ScaleBack), 0.1f);
            transform.localScale = scale;
            if (IndicatorOff != null)
            {
                IndicatorOff.SetActive(false);
            }
            if (TragetObject != null)
            {
                // Only one parameter is sent, in this order: IntParameter, StringParameter,
                // GameObjPar; -1 and "None" mean unset.
                if (IntParameter != -1)
                {
                    TragetObject.SendMessage(SendMessageToTraget, IntParameter);
                }
                else if (StringParameter != "None")
                {
                    TragetObject.SendMessage(SendMessageToTraget, StringParameter);
                }
                else
                    if (GameObjPar != null)
                {
                    TragetObject.SendMessage(SendMessageToTraget, GameObjPar);
                }
                else
                {
                    // With default options, SendMessage logs an error if nothing on TragetObject
                    // has this method.
                    TragetObject.SendMessage(SendMessageToTraget);    // Call the funcation in Target object

                }
            }
        }
    }
    void ScaleBack()
    {
        gameObject.transform.localScale = scaleintVal;
    }
}
