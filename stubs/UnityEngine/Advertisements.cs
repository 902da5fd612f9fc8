// Stand-in for Unity Ads (UnityEngine.Advertisements): a video is always ready; showing one is
// printed and the result callback hears Finished on the next frame, when the video has played.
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
        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("[UnityAds] video shown (" + placementId + ")");
            if (options != null && options.resultCallback != null)
            {
                Engine.NextFrame(() => options.resultCallback(ShowResult.Finished));
            }
        }
    }
}
