// Stand-in for the MoPub ads plug-in (banners): creating, hiding/showing and destroying a banner is
// printed (showing/hiding only when it changes); a created banner reports loaded on the next frame.
using System;
using System.Collections.Generic;

/// <summary>
/// Only TopCenter here; the SDK's enum has further positions.
/// </summary>
public enum MoPubAdPosition
{
    TopCenter
}

public static class MoPub
{
    /// <summary>
    /// Every load reports this fixed height; the SDK reports the loaded banner's own height.
    /// </summary>
    private const float BannerHeight = 50f;
    // ad unit id -> visible
    private static readonly Dictionary<string, bool> banners = new Dictionary<string, bool>();

    /// <summary>
    /// Empty here; the SDK sets up the ad network plug-ins for these units.
    /// </summary>
    public static void loadBannerPluginsForAdUnits(string[] bannerAdUnitIds)
    {
    }

    public static void loadInterstitialPluginsForAdUnits(string[] interstitialAdUnitIds)
    {
    }

    public static void createBanner(string adUnitId, MoPubAdPosition position)
    {
        banners[adUnitId] = true;
        Console.WriteLine("[MoPub] banner " + adUnitId + " shown at " + position);
        UnityEngine.Engine.NextFrame(() =>
        {
            if (banners.ContainsKey(adUnitId))
            {
                MoPubManager.RaiseAdLoaded(BannerHeight);
            }
        });
    }

    public static void showBanner(string adUnitId, bool shouldShow)
    {
        bool visible;
        if (banners.TryGetValue(adUnitId, out visible) && visible != shouldShow)
        {
            banners[adUnitId] = shouldShow;
            Console.WriteLine("[MoPub] banner " + adUnitId + (shouldShow ? " shown" : " hidden"));
        }
    }

    public static void destroyBanner(string adUnitId)
    {
        if (banners.Remove(adUnitId))
        {
            Console.WriteLine("[MoPub] banner " + adUnitId + " destroyed");
        }
    }
}

public static class MoPubManager
{
    public class RewardedVideoData
    {
    }

    public static event Action<float> onAdLoadedEvent;
#pragma warning disable CS0067 // only banners are served here: no failures, interstitials or rewarded videos
    public static event Action<string> onAdFailedEvent;
    public static event Action<string> onInterstitialLoadedEvent;
    public static event Action<string> onInterstitialFailedEvent;
    public static event Action<string> onInterstitialDismissedEvent;
    public static event Action<string> onRewardedVideoLoadedEvent;
    public static event Action<string> onRewardedVideoFailedEvent;
    public static event Action<string> onRewardedVideoExpiredEvent;
    public static event Action<string> onRewardedVideoFailedToPlayEvent;
    public static event Action<RewardedVideoData> onRewardedVideoReceivedRewardEvent;
#pragma warning restore CS0067

    internal static void RaiseAdLoaded(float height)
    {
        onAdLoadedEvent?.Invoke(height);
    }
}
