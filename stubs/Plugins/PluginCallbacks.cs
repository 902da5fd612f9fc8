// Stand-in for the plug-ins' native side calling back into the game (UnitySendMessage to their
// manager objects): answers posted here reach the game on the next frame, as on a device, so a
// caller that subscribes just after its request still hears the answer.
using System;
using System.Collections.Generic;
using UnityEngine;

internal sealed class PluginCallbacks : MonoBehaviour
{
    private static readonly Queue<Action> pending = new Queue<Action>();
    private static PluginCallbacks runner;

    internal static void Post(Action answer)
    {
        if (runner == null || runner.gameObject == null)
        {
            if (!ReferenceEquals(runner, null))
            {
                // The engine was reset (between tests): answers meant for the old world are dropped.
                pending.Clear();
            }
            GameObject host = new GameObject("PluginCallbacks");
            DontDestroyOnLoad(host);
            runner = host.AddComponent<PluginCallbacks>();
        }
        pending.Enqueue(answer);
    }

    private void Update()
    {
        // Answers posted while these run (a close that asks for the next ad) wait for the next frame.
        for (int count = pending.Count; count > 0 && pending.Count > 0; count--)
        {
            pending.Dequeue()();
        }
    }
}
