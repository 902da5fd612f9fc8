// Stand-in for the AppsFlyer attribution SDK: each tracked event is printed.
using System;
using System.Collections.Generic;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key)
    {
    }

    public static void setAppID(string appId)
    {
    }

    /// <summary>
    /// Empty: no conversion data ever reaches callbackObject, unlike the SDK.
    /// </summary>
    public static void loadConversionData(string callbackObject)
    {
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        List<string> parts = new List<string>();
        foreach (KeyValuePair<string, string> pair in eventValues)
        {
            parts.Add(pair.Key + "=" + pair.Value);
        }
        Console.WriteLine("[AppsFlyer] " + eventName + (parts.Count > 0 ? " {" + string.Join(", ", parts) + "}" : ""));
    }
}
