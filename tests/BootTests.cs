// The game's start: boot scene jobs and the Intro scene, run from the host's start.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its own Play, disposed by using, and checks the static game state and the
/// scenes Engine records after the start.
/// </summary>
public class BootTests
{
    /// <summary>
    /// StarCountForPage03 holds "abc" so the first test can show that a value that fails to parse
    /// never reaches PlayerPrefs.
    /// </summary>
    const string Init = @"{""result"":{""interstitial_timer"":""45"",""extras"":{""extraColorsPunishValue"":""0.5"",
        ""StarCountForPage02"":""20"",""StarCountForPage03"":""abc"",""FPUnlockValue"":""40"",""FPUnlockBird"":""61""}}}";

    [Fact]
    public void RemoteTuningLandsInPrefsThenIntroOpens()
    {
        using var play = new Play(initJson: Init);
        // 45 comes from interstitial_timer in Init; the offline test expects 60 without it.
        Assert.Equal(45, GameConstants.interstitialTimer);
        Assert.Equal(0.5f, GameplayConstants.extraColorsPunishValue);
        Assert.Equal(20, GameConstants.StarCountForPage02);
        Assert.Equal(40, GameplayConstants.FreeplayUnlockCost);
        Assert.Equal(61, GameplayConstants.FreeplayBirdUnlockCost);
        // a value that does not parse keeps the stored one
        Assert.False(PlayerPrefs.HasKey("StarCountForPage03"));
        Assert.Equal(20, TattooUnlockCostsDynamic.GeometryTattoosStarCosts[3]);
        Assert.Equal("Intro", Engine.ActiveScene);
    }

    [Fact]
    public void OfflineStartLogsTheErrorAndStillOpensIntro()
    {
        // No initJson, so the request fails and its error is logged, yet the start still reaches
        // Intro with the default tuning.
        using var play = new Play();
        Assert.Contains("Req Error", play.Output);
        Assert.Equal("Intro", Engine.ActiveScene);
        Assert.Equal(60, GameConstants.interstitialTimer);
        // A reply with no result object must still open Intro.
        using var noResult = new Play(initJson: "{}");
        Assert.Equal("Intro", Engine.ActiveScene);
    }

    [Fact]
    public void FirstRunCopiesDataAndResetsProgressButASecondStartKeepsIt()
    {
        // Declared outside the first Play so the later starts reuse the same data folder.
        string data;
        using (var play = new Play())
        {
            data = play.DataFolder;
            Assert.True(File.Exists(Path.Combine(data, "std_customer_data_french")));
            Assert.True(File.Exists(Path.Combine(data, "TattooUnlockCosts")));
            // A first run resets progress to 100 customers with zero stars and marks the game as
            // played.
            Assert.Equal(new int[100], GameplayConstants.allCustomerStars);
            Assert.True(GameplayConstants.isNotFirstPlay);
            // Set by hand so the second start can show that saved progress survives.
            GameplayConstants.totalCustomersAttendedAtleastOnce = 7;
        }
        using (new Play(dataFolder: data))
            Assert.Equal(7, GameplayConstants.totalCustomersAttendedAtleastOnce);
        // a newer data version on the server, answered after Start, copies the bundled files again
        File.WriteAllText(Path.Combine(data, "std_customer_data_german"), "stale");
        // customer_data_version 1 is expected to trigger a new copy that overwrites the stale
        // German file.
        using (new Play(dataFolder: data, initJson: @"{""result"":{""extras"":{""customer_data_version"":""1""}}}"))
            Assert.NotEqual("stale", File.ReadAllText(Path.Combine(data, "std_customer_data_german")));
    }

    [Fact]
    public void CustomersAreLoadedInThePhonesLanguage()
    {
        using var play = new Play(SystemLanguage.French);
        var customers = GameplayConstants.allCustomers;
        Assert.Equal(100, customers.Count(c => c != null && c.customerName.Length > 0));
        var french = File.ReadAllText(Path.Combine(play.DataFolder, "std_customer_details_french"));
        Assert.Contains(customers[0].customerProfession, french);
        // The profession comes from the French details file and not from the default one, which
        // proves the language choice.
        Assert.DoesNotContain(customers[0].customerProfession, File.ReadAllText(Path.Combine(play.DataFolder, "std_customer_details")));
        Assert.True(customers[99].colorPaletteID_To_Use.Count > 0);
        // Each palette id used by the last customer pairs with a shade id, so the two lists have
        // equal length.
        Assert.Equal(customers[99].colorPaletteID_To_Use.Count, customers[99].shadeID_To_Use.Count);
    }

    [Fact]
    public void VideoCostsAreReadPerCategoryFromTheCopiedFile()
    {
        string costs;
        using (var first = new Play())
        {
            costs = Path.Combine(first.DataFolder, "TattooUnlockCosts");
            // Changes only the first Bird video cost from 1 to 9 in the copied file.
            File.WriteAllText(costs, File.ReadAllText(costs).Replace("\"BirdVideoCost\":{\"01\":1", "\"BirdVideoCost\":{\"01\":9"));
        }
        // The second start reads the edited copy, so Bird shows 9 while Animal stays 1.
        using var play = new Play(dataFolder: Path.GetDirectoryName(costs));
        Assert.Equal(9, GameplayConstants.BirdVideoCosts[0]);
        Assert.Equal(1, GameplayConstants.AnimalVideoCosts[0]);
        Assert.Equal(10, GameplayConstants.TribalVideoCosts.Length);
    }

    [Fact]
    public void MenuMusicPlaysAndToggleSoundMutes()
    {
        using var play = new Play();
        Assert.Contains("[Sound] play menuSound", play.Output);
        SoundManager.ToggleSound(false);
        Assert.Equal(0f, GameObject.Find("SoundMan").GetComponent<AudioSource>().volume);
        Assert.False(GameplayConstants.isSoundOn);
        // Last "[Sound]" line so far, to see how the latest music cue was logged.
        string LastSound() => play.Output.Split('\n').Last(l => l.StartsWith("[Sound]")).Trim();
        play.Do("tap Intro.TapToContinue");
        // Music started while muted is still logged, marked "(muted)".
        Assert.EndsWith("[Sound] play menuSound (muted)", LastSound());
        SoundManager.ToggleSound(true);
        play.Do("load MainMenu");
        Assert.EndsWith("[Sound] play menuSound", LastSound());
        play.Do("load Boot");
        // Reloading Boot must not add a second SoundManager.
        Assert.Single(Object.FindObjectsOfType<SoundManager>());
    }

    [Fact]
    public void BackKeyTogglesTheExitPopupAndExitQuits()
    {
        using var play = new Play();
        // Taken before the keys so the same popup is checked after each step.
        var popup = play.Find<Intro>().exitPopup;
        play.Do("key Escape");
        Assert.True(popup.activeSelf);
        play.Do("tap Intro.ExitNo");
        Assert.False(popup.activeSelf);
        play.Do("tap Intro.StaticExitBanner");
        Assert.Contains("exit_banner", Application.OpenedUrls.Last());
        play.Do("tap Intro.ExitYes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TapToContinueOpensTheMainMenu()
    {
        using var play = new Play();
        play.Do("tap Intro.TapToContinue");
        Assert.Contains("scene 'MainMenu'", play.Output);
    }
}
