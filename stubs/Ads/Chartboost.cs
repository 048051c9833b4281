// Stand-in for the Chartboost SDK (ChartboostSDK): an interstitial is there only once cached; showing logs it and uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLocation
    {
        MainMenuStart
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static bool hasInterstitial(CBLocation location)
        {
            return cached.Contains(location);
        }

        public static void cacheInterstitial(CBLocation location)
        {
            cached.Add(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location))
            {
                Debug.Log("Chartboost: interstitial ad at " + location);
            }
        }
    }
}
