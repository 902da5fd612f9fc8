// Services: ads (AdMaker through the AdTest screen), push, local notifications, promos, analytics, device size
// and the tattoo transforms writer, run from the host's start.
using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts a Play host, either online with the Init reply or offline with no arguments,
/// drives it with Do commands, and then checks the printed Output, on-screen text or static game
/// state.
/// </summary>
public class ServicesTests
{
    /// <summary>
    /// The interstitial_timer of 2 is what the wait of 2 in the interstitial test has to outlast.
    /// Online swaps every IMG for a local picture, but slot two keeps its own http image, so the
    /// promo test expects that slot to get no texture.
    /// </summary>
    const string Init = @"{""result"":{""interstitial_timer"":""2"",""ingame_promo"":{""image_url"":""IMG"",""campaign"":""spring"",""click_url"":""https://promo.example/yoyo""},
        ""more_games"":{""one"":{""image_url"":""IMG"",""click_url"":""https://promo.example/1"",""campaign"":""c1""},
        ""two"":{""image_url"":""http://s01.ads.example/none.png"",""click_url"":""https://promo.example/2"",""campaign"":""c2""},
        ""three"":{""image_url"":""IMG"",""click_url"":""https://promo.example/3"",""campaign"":""c3""}}}}";

    /// <summary>Online, with the promo images a file:// URL of a 5×3 picture.</summary>
    static Play Online()
    {
        // GetTempFileName creates a new file with a unique name, so each call writes its own 5×3
        // PNG. The promo test checks that size: width 5 on the head image and height 3 on slot
        // three.
        var image = Path.GetTempFileName();
        File.WriteAllBytes(image, new Texture2D(5, 3).EncodeToPNG());
        // AbsoluteUri turns the local path into a file URI. Replace changes every IMG, so the head
        // promo and slots one and three all share the picture.
        return new Play(initJson: Init.Replace("IMG", new Uri(image).AbsoluteUri));
    }

    /// <summary>
    /// GameObject.Find returns null when no object has that name, so this throws instead of
    /// returning empty text.
    /// </summary>
    static string Shown(string textName) => GameObject.Find(textName).GetComponent<Text>().text;

    [Fact]
    public void AdTestScreenMakesAHiddenBannerAndShowsAnInterstitialOnceTheTimerHasPassed()
    {
        using var play = Online();
        play.Do("load AdTest");
        // EndsWith requires the banner's show at TopCenter followed by its hide to be the last two
        // lines printed after AdTest loads.
        Assert.EndsWith("[MoPub] banner YOUR_MOPUB_BANNER_ID_PHONE shown at TopCenter\n[MoPub] banner YOUR_MOPUB_BANNER_ID_PHONE hidden\n", play.Output);
        // Show is tapped right after the request, before the 2-second timer from Init has run out,
        // so the ad is loaded but only "Let Timer Pass" is printed.
        play.Do("tap AdTest.RequestInterstitial", "tap AdTest.ShowInterstitial");
        Assert.Equal("Interstitial Loaded", Shown("IntersStatusText"));
        Assert.Contains("Let Timer Pass", play.Output);
        Assert.DoesNotContain("interstitial shown", play.Output);
        // After waiting 2 seconds, the second Show goes through. After the show, the static timer
        // reads below 1.
        play.Do("wait 2", "tap AdTest.ShowInterstitial", "wait 0.1");
        Assert.Contains("[Supersonic] interstitial shown", play.Output);
        Assert.True(AdMaker.interstitialTimer < 1);
    }

    [Fact]
    public void RewardedVideoCountsTowardsTheTattooWhosePopupWasOpened()
    {
        using var play = Online();
        play.Do("load AdTest");
        var text = new GameObject("popupText").AddComponent<Text>();
        // One throwaway Text fills all three text slots. Opening the popup for Animal tattoo 9 is
        // what makes the later reward count towards that tattoo.
        TattooLockManager.DisplayLockPopup(text, text, text, TattooCategories.Animal, 9);
        play.Do("tap AdTest.ShowReward");
        Assert.Contains("[UnityAds] video shown", play.Output);
        // Tattoo 9 is read at index 8, and after one video it holds 2.
        Assert.Equal(2, GameplayConstants.AnimalVideoRemain[8]);
        Assert.Equal("Reward Recieved", Shown("RewardStatusText"));
    }

    [Fact]
    public void AfterTheNoAdsPurchaseNoBannerOrInterstitialIsMade()
    {
        // The purchase mark is static and outlives the Play, so the finally block clears it to
        // keep ads on for the other tests.
        IAP.TestOnlyMarkPurchased(GameConstants.IAP_UnlockAllTattoosAndRemoveAds);
        try
        {
            using var play = Online();
            play.Do("tap Intro.TapToContinue", "tap MainMenu.PurchaseAll");
            Assert.Contains("[MoPub] banner YOUR_MOPUB_BANNER_ID_PHONE destroyed", play.Output);
            // before marks where the output stood, so the MoPub check covers only what the AdTest
            // screen printed after the purchase.
            var before = play.Output.Length;
            play.Do("load AdTest", "tap AdTest.RequestInterstitial");
            Assert.DoesNotContain("[MoPub]", play.Output.Substring(before));
            Assert.DoesNotContain("request interstitial", play.Output);
        }
        finally { IAP.TestOnlyMarkPurchased(GameConstants.IAP_UnlockAllTattoosAndRemoveAds, false); }
    }

    [Fact]
    public void PushRegistrationReachesTheServerAndOnlyTheFirstNotificationOpensItsUrl()
    {
        using var play = Online();
        // Registration reaches the server in the background, so ServerOutput is polled up to 50
        // times at 100 ms, about 5 seconds in all.
        for (int i = 0; i < 50 && !play.ServerOutput.ToString().Contains("android_devices"); i++) System.Threading.Thread.Sleep(100);
        Assert.Contains("POST /android_devices/add registration_id=reg-YOUR_GCM_SENDER_ID&app_id=95&app_version=2.4&apns_env=production", play.ServerOutput.ToString());
        play.Do("push 3 https://promo.example/push Come back", "push 4 https://promo.example/later Again");
        // Single fails unless exactly one URL was opened, which shows the second push opened
        // nothing.
        Assert.Equal("https://promo.example/push", Application.OpenedUrls.Single());
    }

    [Fact]
    public void StartReschedulesTheTwoReminders()
    {
        using var play = new Play();
        // Both reminders are cancelled before #1 is set again for 86400 s, one day; #2 follows at
        // 172800 s, two days.
        Assert.Contains("[Notification] #1 cancelled\n[Notification] #2 cancelled\n[Notification] #1 in 86400 s", play.Output);
        Assert.Contains("[Notification] #2 in 172800 s", play.Output);
    }

    [Fact]
    public void PromosShowTheServedImagesAndOpenTheirLinks()
    {
        using var play = Online();
        GameplayConstants.currentTattoo = new Tattoo(TattooCategories.Animal, 1);
        // The 0.2-second wait gives the promo images time to load before their textures are read.
        play.Do("load GameOver", "wait 0.2");
        var head = play.Find<YoyoHeadImage>();
        Assert.Equal(5, head.yoyoImage.texture.width);
        Assert.True(head.yoyoImage.GetComponent<Animation>().isPlaying);
        var alsoPlay = play.Find<DynamicAlsoPlay>();
        Assert.Equal(3, alsoPlay.alsoPlay03[0].texture.height);
        Assert.True(alsoPlay.LblALsoPlay.activeSelf);
        // a slot whose image fails keeps its texture but takes the served link
        Assert.Null(alsoPlay.alsoPlay02[0].texture);
        play.Do("tap YoyoHeadImage.OpenURL", "tap DynamicAlsoPlay.promoClick2");
        Assert.Equal(new[] { "https://promo.example/yoyo", "https://promo.example/2" }, Application.OpenedUrls);
        // The head promo click is logged with its campaign name and a value of 1.
        Assert.Contains("[GA] event Promo Clicked / App Promoted / \"spring\" / 1", play.Output);
    }

    [Fact]
    public void OfflinePromosFallBackToTheBundledImages()
    {
        // A Play with no init reply stands for the offline case.
        using var play = new Play();
        GameplayConstants.currentTattoo = new Tattoo(TattooCategories.Animal, 1);
        play.Do("load GameOver", "tap YoyoHeadImage.OpenURL");
        var alsoPlay = play.Find<DynamicAlsoPlay>();
        // Same checks that slot one shows the very texture of its bundled default image.
        Assert.Same(alsoPlay.defaultImage01.texture, alsoPlay.alsoPlay01[0].texture);
        Assert.True(alsoPlay.LblALsoPlay.activeSelf);
        Assert.True(play.Find<YoyoHeadImage>().yoyoParent.activeSelf);
        Assert.Empty(Application.OpenedUrls);
        Assert.Contains("[Toast] No Internet Connection", play.Output);
    }

    [Fact]
    public void AnalyticsEventsPrintOneLineEach()
    {
        using var play = new Play();
        play.Do("tap Intro.TapToContinue");
        Assert.Contains("[AppsFlyer] Start Game\n", play.Output);
        Assert.Contains("[Flurry] session started\n", play.Output);
        Assert.Contains("[GA] event Game Start / Tap\n", play.Output);
    }

    [Fact]
    public void ALowDensityScreenIsATabletAndGetsTheTabletBanner()
    {
        // With 160 dpi the device counts as a tablet and gets the tablet banner. Once the play is
        // disposed and the variable cleared, isPhone is true again.
        Environment.SetEnvironmentVariable("SCREEN_DPI", "160");
        try
        {
            using var play = new Play();
            Assert.False(DeviceSize.isPhone());
            play.Do("load AdTest");
            Assert.Contains("[MoPub] banner YOUR_MOPUB_BANNER_ID_TAB shown", play.Output);
            Assert.Contains("Aspect Ratio: ASPECT_", play.Output);
        }
        finally { Environment.SetEnvironmentVariable("SCREEN_DPI", null); }
        Assert.True(DeviceSize.isPhone());
    }

    [Fact]
    public void WriterSavesTheRenderersTransformsAndRefusesToOverwrite()
    {
        var cwd = Directory.GetCurrentDirectory();
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, so the expected "1.5" requires the writer to format
        // numbers independently of the current culture.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        using var play = new Play();
        // The writer saves under the relative Assets/Resources/DataFiles path, so the working
        // directory is moved into the play's data folder and restored in finally.
        Directory.SetCurrentDirectory(play.DataFolder);
        try
        {
            play.Do("load WriteTattoosToFile");
            // The second renderer's material is changed, and its line is lines[1].
            var material = play.Find<WriteTattoosToFile>().tattooObjects[1].material;
            material.mainTextureScale = new Vector2(2, 1.5f);
            material.SetFloat("_RotationDegrees", 30);
            play.Do("set inputFileName Arm_Animal_Data", "tap WriteTattoosToFile.WriteToFile");
            // Rotation changes to 90 before a second write. The file still reads 30 and a warning
            // is printed, so the first file is left as it was.
            material.SetFloat("_RotationDegrees", 90);
            play.Do("tap WriteTattoosToFile.WriteToFile");
            var lines = File.ReadAllLines("Assets/Resources/DataFiles/Arm_Animal_Data.txt");
            Assert.Equal(10, lines.Length);
            Assert.Equal("Tiling:2,1.5;Rotation:30", lines[1]);
            Assert.Contains("[Warning] File already exists: Arm_Animal_Data.txt", play.Output);
        }
        finally { Directory.SetCurrentDirectory(cwd); System.Globalization.CultureInfo.CurrentCulture = culture; }
    }
}
