// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): always ready; shows no ad, logs it and reports it finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady()
        {
            return true;
        }

        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show()
        {
            Debug.Log("Unity Ads: video ad");
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Unity Ads: " + placementId + " ad");
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
