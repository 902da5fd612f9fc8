// Stand-in for Unity Ads (UnityEngine.Advertisements): a video is always ready; showing one is
// printed and the result callback hears Finished on the next frame, when the video has played.
using System;
using System.Collections.Generic;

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
                VideoEnd.Post(() => options.resultCallback(ShowResult.Finished));
            }
        }
    }

    // Runs the results on the next frame.
    internal sealed class VideoEnd : MonoBehaviour
    {
        private static readonly Queue<Action> pending = new Queue<Action>();
        private static VideoEnd runner;

        internal static void Post(Action result)
        {
            if (runner == null || runner.gameObject == null)
            {
                if (!ReferenceEquals(runner, null))
                {
                    // The engine was reset (between tests): answers meant for the old world are dropped.
                    pending.Clear();
                }
                GameObject host = new GameObject("UnityAds");
                DontDestroyOnLoad(host);
                runner = host.AddComponent<VideoEnd>();
            }
            pending.Enqueue(result);
        }

        private void Update()
        {
            for (int count = pending.Count; count > 0 && pending.Count > 0; count--)
            {
                pending.Dequeue()();
            }
        }
    }
}
