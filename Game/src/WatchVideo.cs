using UnityEngine;

/// <summary>
/// Shows AdMob's rewarded ad when one is loaded.
/// </summary>
public class WatchVideo : MonoBehaviour
{
    public static WatchVideo instance;

    void Awake()
    {
        instance = this;
    }

    public void CallRewardedAd()
    {
        if (AdmobIntilization._instance.HasRewardedAvaiable())
        {
            AdmobIntilization._instance.ShowRewardedAds();
        }
    }
}
