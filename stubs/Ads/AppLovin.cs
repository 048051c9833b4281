// Stand-in for the AppLovin SDK: always ready; shows no ad, only logs it.
using UnityEngine;

public static class AppLovin
{
    public static bool HasPreloadedInterstitial(string zoneId)
    {
        return true;
    }

    public static void ShowInterstitial()
    {
        Debug.Log("AppLovin: interstitial ad");
    }

    public static bool IsIncentInterstitialReady(string zoneId)
    {
        return true;
    }

    public static void ShowRewardedInterstitial()
    {
        Debug.Log("AppLovin: rewarded interstitial ad");
    }
}
