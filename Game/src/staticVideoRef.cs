using UnityEngine;

public class staticVideoRef : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it holds nothing before this object's Start has run.
    /// </summary>
    public static staticVideoRef instance; 
    public GameObject abc;
    // Start is called before the first frame update
    void Start()
    {
        instance = this; 
    }

    // Update is called once per frame
    void Update()
    {
        
    }
 /// <summary>
 /// Asks for the rewarded ad first, then hides the prompt. No click sound plays here.
 /// </summary>
 public void SureForVideo()
    {
        
        WatchVideo.instance.CallRewardedAd();
        abc.SetActive(false);
    }
    /// <summary>
    /// Hiding the prompt is the only other effect.
    /// </summary>
    public void NoVideo()
    {
        
        SoundManager.instance.PlaySound(SoundName.click);
        abc.SetActive(false);
    }
}
