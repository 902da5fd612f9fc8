// Stand-in for the Google Analytics v3 Unity plug-in (GoogleAnalyticsV3, EventHitBuilder): the
// session start, each event and each screen are printed. Its instance always exists.
using System;

/// <summary>
/// A plain class here, though the plug-in's GoogleAnalyticsV3 is a MonoBehaviour set up in a scene.
/// </summary>
public class GoogleAnalyticsV3
{
    public static GoogleAnalyticsV3 instance { get; } = new GoogleAnalyticsV3();

    public void StartSession()
    {
        Console.WriteLine("[GA] session started");
    }

    public void LogEvent(EventHitBuilder builder)
    {
        Console.WriteLine("[GA] event " + builder);
    }

    public void LogScreen(string title)
    {
        Console.WriteLine("[GA] screen " + title);
    }
}

public class EventHitBuilder
{
    private string category;
    private string action;
    private string label;
    private long? value;

    public EventHitBuilder SetEventCategory(string eventCategory)
    {
        category = eventCategory;
        return this;
    }

    public EventHitBuilder SetEventAction(string eventAction)
    {
        action = eventAction;
        return this;
    }

    public EventHitBuilder SetEventLabel(string eventLabel)
    {
        label = eventLabel;
        return this;
    }

    public EventHitBuilder SetEventValue(long eventValue)
    {
        value = eventValue;
        return this;
    }

    public override string ToString()
    {
        return category + " / " + action + (label != null ? " / " + label : "") + (value.HasValue ? " / " + value.Value : "");
    }
}
