// Stand-in for the Unity Ads service: always initialized and ready; Show plays no ad and reports
// it Finished to the caller's callback.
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
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized
        {
            get { return true; }
        }

        public static bool IsReady()
        {
            return isInitialized;
        }

        public static void Show(string zoneId = null, ShowOptions options = null)
        {
            Debug.Log("Ad shown" + (zoneId == null ? string.Empty : " in zone " + zoneId));
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(ShowResult.Finished);
            }
        }
    }
}
