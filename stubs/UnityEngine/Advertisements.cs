// A plain stand-in for the ad service: an ad is always ready, is "shown" by a printed line and always
// reports that it was watched to the end. Not the ad service.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed, Skipped, Finished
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
            Console.WriteLine("ad: shown");
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("ad: shown " + placementId);
            options.resultCallback(ShowResult.Finished);
        }
    }
}
