// Stand-in for the IronSource SDK: always ready; shows no ad, only logs it.
using UnityEngine;

public class IronSource
{
    public static IronSource Agent { get; } = new IronSource();

    public bool isRewardedVideoAvailable()
    {
        return true;
    }

    public void showRewardedVideo()
    {
        Debug.Log("IronSource: rewarded video ad");
    }

    public bool isInterstitialReady()
    {
        return true;
    }

    public void showInterstitial()
    {
        Debug.Log("IronSource: interstitial ad");
    }
}
