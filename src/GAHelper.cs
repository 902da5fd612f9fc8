/*
 * Static wrappers that send events and screens to GoogleAnalyticsV3.instance and rich events to
 * AppsFlyer, so callers need not build hit objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class GAHelper
{
    public GAHelper()
    {
    }
    
    public static void StartSession()
    {
        GoogleAnalyticsV3.instance.StartSession();
    }

    /// <summary>
    /// properties alternate key then value, so ("level", "3", "mode", "easy") gives {level: 3,
    /// mode: easy}. An odd count throws at the last unpaired key, and a repeated key throws through
    /// Dictionary.Add.
    /// </summary>
    public static void LogRichEvent(string eventName, params string[] properties)
    {            
        Dictionary<string, string> evenParamters = new Dictionary<string, string>();
        if (properties.Length > 0)
        {
            for (int i = 0; i < properties.Length; i += 2)
            {
                evenParamters.Add(properties[i], properties[i + 1]);
            }
        }
        AppsFlyer.trackRichEvent(eventName, evenParamters);
    }
    
    public static void LogEvent(string eventCategory, string eventAction)
    {
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                            .SetEventCategory(eventCategory)
                                            .SetEventAction(eventAction));
    }
    
    /// <summary>
    /// eventValue defaults to 0; the callers in this code pass 1 for each click or submit.
    /// </summary>
    public static void LogEvent(string eventCategory, string eventAction, string eventLabel, long eventValue = 0)
    {
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                            .SetEventCategory(eventCategory)
                                            .SetEventAction(eventAction)
                                            .SetEventLabel(eventLabel)
                                            .SetEventValue(eventValue));
    }
    
    public static void LogScreen(string screenTitle)
    {
        GoogleAnalyticsV3.instance.LogScreen(screenTitle);
    }
}
