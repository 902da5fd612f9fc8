// Stand-in for the Supersonic (ironSource) ads SDK: interstitials only. Init and load answer on the
// next frame; a shown interstitial is printed and opens, succeeds and closes on the next frame.
using System;

public class Supersonic
{
    private bool initialized;
    private bool ready;

    public static Supersonic Agent { get; } = new Supersonic();

    public void start()
    {
    }

    public void reportAppStarted()
    {
    }

    /// <summary>
    /// Empty; the SDK's integration check writes its report to the log, nothing happens here.
    /// </summary>
    public void validateIntegration()
    {
    }

    /// <summary>
    /// Always succeeds on the next frame; appKey and userId are ignored.
    /// </summary>
    public void initInterstitial(string appKey, string userId)
    {
        UnityEngine.Engine.NextFrame(() =>
        {
            initialized = true;
            SupersonicEvents.InitSucceeded();
        });
    }

    public void loadInterstitial()
    {
        UnityEngine.Engine.NextFrame(() =>
        {
            if (!initialized)
            {
                SupersonicEvents.LoadFailed(new SupersonicError(510, "loadInterstitial can't be called before the Interstitial ad unit initialization completed successfully"));
                return;
            }
            ready = true;
            SupersonicEvents.Ready();
        });
    }

    public bool isInterstitialReady()
    {
        return ready;
    }

    public void showInterstitial()
    {
        if (!ready)
        {
            UnityEngine.Engine.NextFrame(() => SupersonicEvents.ShowFailed(new SupersonicError(509, "No ads to show")));
            return;
        }
        ready = false;
        Console.WriteLine("[Supersonic] interstitial shown");
        UnityEngine.Engine.NextFrame(SupersonicEvents.Shown);
    }
}

public class SupersonicConfig
{
    public static SupersonicConfig Instance { get; } = new SupersonicConfig();

    public void setClientSideCallbacks(bool status)
    {
    }
}

public class SupersonicError
{
    private readonly int code;
    private readonly string description;

    public SupersonicError(int code, string description)
    {
        this.code = code;
        this.description = description;
    }

    public int getCode()
    {
        return code;
    }

    public string getDescription()
    {
        return description;
    }
}

public static class SupersonicEvents
{
    public static event Action onInterstitialInitSuccessEvent;
    public static event Action onInterstitialReadyEvent;
    public static event Action<SupersonicError> onInterstitialLoadFailedEvent;
    public static event Action onInterstitialShowSuccessEvent;
    public static event Action<SupersonicError> onInterstitialShowFailedEvent;
    public static event Action onInterstitialOpenEvent;
    public static event Action onInterstitialCloseEvent;
#pragma warning disable CS0067 // init never fails and nobody taps here
    public static event Action<SupersonicError> onInterstitialInitFailedEvent;
    public static event Action onInterstitialClickEvent;
#pragma warning restore CS0067

    internal static void InitSucceeded()
    {
        onInterstitialInitSuccessEvent?.Invoke();
    }

    internal static void Ready()
    {
        onInterstitialReadyEvent?.Invoke();
    }

    internal static void LoadFailed(SupersonicError error)
    {
        onInterstitialLoadFailedEvent?.Invoke(error);
    }

    internal static void ShowFailed(SupersonicError error)
    {
        onInterstitialShowFailedEvent?.Invoke(error);
    }

    /// <summary>
    /// All three fire back to back here; with the SDK, close comes only when the player dismisses
    /// the ad.
    /// </summary>
    internal static void Shown()
    {
        onInterstitialOpenEvent?.Invoke();
        onInterstitialShowSuccessEvent?.Invoke();
        onInterstitialCloseEvent?.Invoke();
    }
}
