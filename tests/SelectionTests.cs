// Loading and TattooSelection: routing a customer on, picking the tattoo, locked tattoos and the unlock by video.
// The customer is sent to Loading the way MainMenu.AcceptCustomer leaves the state.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests
{
    /// <summary>
    /// This sets the state `MainMenu.AcceptCustomer` leaves. Loading then gets 0.5 s to route
    /// onwards.
    /// </summary>
    static void Customer(Play play, int id)
    {
        GameplayConstants.currentCustomerID = id;
        GameplayConstants.currentGameMode = GameModes.CustomerMode;
        play.Do("load Loading", "wait 0.5");
    }

    /// <summary>
    /// Bird numbers are 1-based. The array is read, changed and assigned back.
    /// </summary>
    static void Lock(int id)
    {
        var locked = GameplayConstants.BirdLocked;
        locked[id - 1] = true;
        GameplayConstants.BirdLocked = locked;
    }

    [Fact]
    public void LoadingOpensSelectionWithoutASaveAndGameplayWithOne()
    {
        using var play = new Play();
        // With no save for customer 4, Loading plays its sound and opens TattooSelection.
        Customer(play, 4);
        Assert.Contains("[Sound] play gameplaySound02", play.Output);
        Assert.Equal("TattooSelection", Engine.ActiveScene);
        // Any PNG under the customer's two-digit save name counts as a save. With one present,
        // Loading goes to Gameplay.
        File.WriteAllBytes(Path.Combine(play.DataFolder, "save_customer04.ftds"), new Texture2D(2, 2).EncodeToPNG());
        Customer(play, 4);
        Assert.Contains("scene 'Gameplay'", play.Output);
    }

    [Fact]
    public void TheCustomersBestTattooIsPlacedAndAnotherPickGoesOnToGameplay()
    {
        using var play = new Play();
        Customer(play, 2);
        var loader = play.Find<DynamicTattooOptionsLoader>();
        // Customer 2's best tattoo, Bird 4, is placed with three wished swatches.
        Assert.Equal((TattooCategories.Bird, 4), (GameplayConstants.currentTattoo.GetTattooCategory(), GameplayConstants.currentTattoo.subCategoryID));
        Assert.Equal(3, play.Find<DisplayColorSwatches>().swatches.Count(s => s.gameObject.activeSelf));
        // Picking Skull 3 shows the customer's description and switches the visible option group.
        play.Do("show", "tap DynamicTattooOptionsLoader.Skulls", "tap DynamicTattooOptionsLoader.ApplySkull 3");
        Assert.Contains("TattooDescription: " + GameplayConstants.allCustomers[1].tattooDesciptionText, play.Output);
        Assert.True(loader.tattooMainOptions[8].activeSelf);
        Assert.False(loader.tattooMainOptions[1].activeSelf);
        // The picked skull is put on the plane at once, before Gameplay.
        Assert.Equal("Skull03", TattooManager.tattooPlaneStatic.material.mainTexture.name);
        // Going on carries the picked skull into `currentTattoo`.
        play.Do("tap TattooSelectionUIManager.GoToGameplay");
        Assert.Contains("scene 'Gameplay'", play.Output);
        Assert.Equal(TattooCategories.Skull, GameplayConstants.currentTattoo.GetTattooCategory());
        Assert.Equal(3, GameplayConstants.currentTattoo.subCategoryID);
    }

    [Fact]
    public void ALockedTattooOpensTheLockPopupInThePhonesLanguageInsteadOfPlacingIt()
    {
        using var play = new Play(SystemLanguage.French);
        // Bird 8 is locked before the launch reaches selection.
        Lock(8);
        Customer(play, 1);
        var loader = play.Find<DynamicTattooOptionsLoader>();
        play.Do("tap DynamicTattooOptionsLoader.Birds", "tap DynamicTattooOptionsLoader.ApplyBird 8");
        Assert.True(loader.lockedPopup.activeSelf);
        Assert.True(loader.Locks[7].gameObject.activeSelf);
        // The tapped locked tattoo is not placed, so Bird01 stays on.
        Assert.Equal("Bird01", GameplayConstants.currentTattoo.GetImage().name);
        // None of the two required videos has been watched yet.
        Assert.Equal(("0", "/2"), (loader.lockedPopupRequiredVideoText.text, loader.lockedPopupTotalVideosText.text));
        Assert.StartsWith("Ce tatouage déverrouille dans Palmer Hills!", loader.lockedPopupRequiredStarsText.text);
        // The lock popup sends the selection screen to the Shop state.
        Assert.Equal(TattooSelectionSubScreensEnum.Shop, TattooSelectionUIManager.tattooScreen);
    }

    [Fact]
    public void TwoWatchedVideosUnlockATattooThatCostsTwo()
    {
        // The empty JSON only makes the launch online.
        using var play = new Play(initJson: "{}");
        Lock(8);
        Customer(play, 1);
        play.Do("tap DynamicTattooOptionsLoader.ApplyBird 8", "tap TattooLockManager.WatchVideoForGivenTattoo");
        Assert.Contains("[UnityAds] video shown", play.Output);
        // Each watched video lowers the remaining count. Bird 8 stays locked until it reaches 0.
        Assert.Equal(1, GameplayConstants.BirdVideoRemain[7]);
        Assert.True(GameplayConstants.BirdLocked[7]);
        // After the second video, tapping Bird 8 places it.
        play.Do("tap TattooLockManager.WatchVideoForGivenTattoo", "tap DynamicTattooOptionsLoader.ApplyBird 8");
        Assert.False(GameplayConstants.BirdLocked[7]);
        Assert.Equal("Bird08", GameplayConstants.currentTattoo.GetImage().name);
    }

    [Fact]
    public void OfflineTheVideoIsNotShownAndNothingIsCounted()
    {
        using var play = new Play();
        Lock(8);
        Customer(play, 1);
        // Offline, no ad is shown and the count stays at 2.
        play.Do("tap DynamicTattooOptionsLoader.ApplyBird 8", "tap TattooLockManager.WatchVideoForGivenTattoo");
        Assert.DoesNotContain("[UnityAds]", play.Output);
        Assert.Equal(2, GameplayConstants.BirdVideoRemain[7]);
    }

    [Fact]
    public void WithTheCustomersTattooLockedNothingGoesOnToGameplay()
    {
        using var play = new Play();
        // Bird 4 is customer 2's best tattoo.
        Lock(4);
        Customer(play, 2);
        // With it locked, nothing is placed and `GoToGameplay` does not load Gameplay.
        play.Do("tap TattooSelectionUIManager.GoToGameplay");
        Assert.Null(GameplayConstants.currentTattoo);
        Assert.DoesNotContain("scene 'Gameplay'", play.Output);
    }

    [Fact]
    public void FreePlayPassesStraightThroughWithTheMenusTattoo()
    {
        using var play = new Play();
        // Free play skips selection and keeps the tattoo the menu set.
        GameplayConstants.currentGameMode = GameModes.FreePlay;
        GameplayConstants.currentTattoo = new Tattoo(TattooCategories.Heart, 2);
        play.Do("load Loading", "wait 0.5");
        Assert.Contains("scene 'Gameplay'", play.Output);
        Assert.Equal("Heart02", GameplayConstants.currentTattoo.GetImage().name);
    }
}
