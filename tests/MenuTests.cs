// The main menu's jobs, from the host's start through Intro.
using System;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Passing this as `initJson` makes the Play start a local game server, so the launch is
    /// online.
    /// </summary>
    const string Online = "{\"result\":{\"extras\":{}}}";

    static Play Menu(SystemLanguage language = SystemLanguage.English, string initJson = null)
    {
        // Each call is a fresh launch. The tap gets past the Intro scene.
        var play = new Play(language, initJson);
        play.Do("tap Intro.TapToContinue");
        return play;
    }

    static MainMenu Screen(Play play) => play.Find<MainMenu>();

    [Fact]
    public void StoryComesFirstThenTheCustomerTutorialRunsToItsEnd()
    {
        // A new install shows the story first, in the phone's language.
        using var play = Menu(SystemLanguage.French);
        Assert.True(Screen(play).storyScreen.activeSelf, play.Output);
        Assert.StartsWith("Hé toi!", play.Find<StoryLocalization>().storyText.text);
        // `ForwardStory` marks the story seen and opens the game-mode screen with the first
        // tutorial screen.
        play.Do("tap MainMenu.ForwardStory");
        Assert.True(GameConstants.isStorySeen);
        Assert.True(Screen(play).mainMenuSubScreens[(int)MainMenuSubScreensEnum.GameMode].activeSelf);
        var tutorial = play.Find<TutorialPlayer>();
        Assert.True(tutorial.TutorialScreens[0].activeSelf);
        // The argument is 1-based: 9 shows screen index 8, and 10 finishes the tutorial.
        play.Do("tap TutorialPlayer.ToggleScreen 9");
        Assert.True(tutorial.TutorialScreens[8].activeSelf);
        play.Do("tap TutorialPlayer.ToggleScreen 10");
        Assert.True(GameConstants.isFirstTutorialSeen);
        // The customer tutorial runs inside the menu and never loads the Tutorial scene.
        Assert.DoesNotContain("Tutorial", Engine.LoadedScenes);
    }

    [Fact]
    public void CustomerCardShowsTheCustomerAndAcceptingStartsCustomerMode()
    {
        using var play = Menu(SystemLanguage.German);
        play.Do("tap MainMenu.ForwardStory", "tap TutorialPlayer.EndTutorial", "tap MainMenu.Customer 1");
        var faces = play.Find<DynamicCustomerFaceLoader>();
        Assert.True(Screen(play).customerCard.activeSelf);
        Assert.Equal(GameplayConstants.allCustomers[0].customerName, faces.customerNameTexts[0].text);
        Assert.Equal(GameplayConstants.allCustomers[0].customerProfession, faces.customerProfessionTexts[0].text);
        // Free play is set first so the test can show that accepting forces customer mode.
        GameplayConstants.currentGameMode = GameModes.FreePlay;
        play.Do("tap MainMenu.AcceptCustomer");
        Assert.Equal(GameModes.CustomerMode, GameplayConstants.currentGameMode);
        Assert.Contains("scene 'Loading'", play.Output);
    }

    [Fact]
    public void CustomersPastTheNextOneAreLockedAndTheGalleryCountsStars()
    {
        GameplayConstants.allCustomerStars = new int[100];
        using var play = Menu();
        // Three customers with 4 stars each gives 12, shown as "012".
        GameplayConstants.allCustomerStars = Enumerable.Repeat(0, 100).Select((_, i) => i < 3 ? 4 : 0).ToArray();
        // With three customers attended, customer 4 is next. Customer 5 is past it and locked.
        GameplayConstants.totalCustomersAttendedAtleastOnce = 3;
        // `load MainMenu` rebuilds the screens from the values just set.
        play.Do("tap MainMenu.ForwardStory", "tap TutorialPlayer.EndTutorial", "load MainMenu", "tap MainMenu.Customer 5");
        Assert.True(Screen(play).customerLockPopup.activeSelf);
        Assert.False(Screen(play).customerCard.activeSelf);
        Assert.Equal("012", play.Find<ShowCustomerStars>().headerStarCount.text);
        // A locked customer's face is dimmed to alpha 0.75.
        Assert.Equal(new Color(1f, 1f, 1f, 0.75f), play.Find<ShowCustomerStars>().customerFaces[4].color);
    }

    [Fact]
    public void TheStreetLaysOutTheLastCustomersWithBlankSlotsPastTheHundredth()
    {
        using var play = Menu();
        // With 99 attended, index 99 (customer 100) is still laid out on the street.
        GameplayConstants.totalCustomersAttendedAtleastOnce = 99;
        play.Do("tap MainMenu.ForwardStory", "tap TutorialPlayer.EndTutorial", "load MainMenu");
        Assert.True(play.Find<CustomerStreetHandler>().customers[99].activeSelf);
    }

    [Fact]
    public void FreePlayNeedsStarsThenOpensACategoryAndStartsADesign()
    {
        using var play = Menu();
        play.Do("tap MainMenu.ForwardStory", "tap TutorialPlayer.EndTutorial", "tap MainMenu.FreePlayMode");
        // At zero stars, free play is locked and the popup shows the unlock cost.
        Assert.True(Screen(play).freeplayLockPopup.activeSelf);
        Assert.Equal(GameplayConstants.FreeplayUnlockCost.ToString(), Screen(play).freeplayPopupStarCount.text);
        // Five stars for each of the 100 customers gives 500.
        GameplayConstants.allCustomerStars = Enumerable.Repeat(5, 100).ToArray();
        // Escape closes the lock popup. The tutorial ends again before category 2 (birds) opens.
        play.Do("key Escape", "tap MainMenu.FreePlayMode", "tap TutorialPlayer.EndTutorial", "tap MainMenu.FreePlayChooseCategory 2");
        Assert.True(Screen(play).mainMenuSubScreens[(int)MainMenuSubScreensEnum.FreePlayBirds].activeSelf);
        // Choosing a tattoo sets `currentTattoo` to that category and number and loads Loading.
        play.Do("tap MainMenu.FreePlayChooseTattoo 3");
        Assert.Equal(TattooCategories.Bird, GameplayConstants.currentTattoo.GetTattooCategory());
        Assert.Equal(3, GameplayConstants.currentTattoo.subCategoryID);
        Assert.Contains("scene 'Loading'", play.Output);
    }

    [Fact]
    public void BackKeyWalksFromACategoryPageToTheCategoriesThenTheModes()
    {
        using var play = Menu();
        GameplayConstants.allCustomerStars = Enumerable.Repeat(5, 100).ToArray();
        play.Do("tap MainMenu.ForwardStory", "tap TutorialPlayer.EndTutorial", "tap MainMenu.FreePlayMode", "tap TutorialPlayer.EndTutorial",
            "tap MainMenu.FreePlayChooseCategory 1", "key Escape");
        // The first Escape goes back to the categories and the second to the modes.
        Assert.Equal(MainMenuSubScreensEnum.FreePlayCategories, MainMenu.currentMainMenuScreen);
        play.Do("key Escape");
        Assert.Equal(MainMenuSubScreensEnum.GameMode, MainMenu.currentMainMenuScreen);
    }

    [Fact]
    public void PurchaseIsRefusedByBillingUnlessBought()
    {
        using var play = Menu(initJson: Online);
        // Only the first bird is locked, to see whether the purchase unlocks it.
        GameplayConstants.BirdLocked = new bool[10] { true, false, false, false, false, false, false, false, false, false };
        // Unbought, the purchase changes neither the ads flag nor the lock.
        play.Do("tap MainMenu.PurchaseAll");
        Assert.False(AdMaker.isNoAdsPurchased);
        Assert.True(GameplayConstants.BirdLocked[0]);
        try
        {
            // Once billing reports the item bought, the same tap removes ads and unlocks the
            // tattoos.
            IAP.TestOnlyMarkPurchased(GameConstants.IAP_UnlockAllTattoosAndRemoveAds);
            play.Do("tap MainMenu.PurchaseAll");
            Assert.True(AdMaker.isNoAdsPurchased);
            Assert.False(GameplayConstants.BirdLocked[0]);
        }
        finally { IAP.TestOnlyMarkPurchased(GameConstants.IAP_UnlockAllTattoosAndRemoveAds, false); }
    }

    [Fact]
    public void AchievementsNeedTheNetwork()
    {
        // With no server the launch is offline, and the dashboard only shows a toast.
        using (var offline = Menu())
        {
            offline.Do("tap MainMenu.GameServicesDashboard");
            Assert.Contains("[Toast] No Internet Connection", offline.Output);
        }
        using var play = Menu(initJson: Online);
        // Online, the dashboard is tapped twice. Afterwards the player is signed in and
        // achievements are shown.
        play.Do("tap MainMenu.GameServicesDashboard", "tap MainMenu.GameServicesDashboard");
        Assert.True(PlayGameServices.isSignedIn());
        Assert.Contains("achievements", play.Output, StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public void RatingFromCustomerThreeOpensTheStoreAndSkippingLetsCustomerFourIn()
    {
        using var play = Menu(initJson: Online);
        // Two customers attended means the rating prompt for customer 3 is due.
        GameplayConstants.totalCustomersAttendedAtleastOnce = 2;
        // `NoThanks` raises the count to 3 and opens the customer card.
        play.Do("tap MainMenu.Customer3NoThanks");
        Assert.True(3 == GameplayConstants.totalCustomersAttendedAtleastOnce, play.Output);
        Assert.True(Screen(play).customerCard.activeSelf);
        play.Do("tap MainMenu.Customer3RateUs");
        // `RateUs` records the rating and opens the store link.
        Assert.True(GameConstants.isGameRated);
        Assert.Equal(GameConstants.rateUsLink, Application.OpenedUrls.Last());
    }

    [Fact]
    public void LocationPermissionPopupAsksANewInstallOnceAndTheGrantIsKept()
    {
        string data;
        using (var play = Menu(SystemLanguage.Italian))
        {
            var popup = play.Find<PermissionsPopupScript>();
            // A new install opens the location popup, in Italian here.
            Assert.True(MainMenu.IspermissioinPopUpActive);
            Assert.Contains("pubblicitarie", popup.popupBodyText.text);
            // The grant is printed with the Android permission, and the popup is destroyed.
            play.Do("tap PermissionsPopupScript.ShowPermission");
            Assert.Contains("granted android.permission.ACCESS_COARSE_LOCATION", play.Output);
            Assert.Null(play.Find<PermissionsPopupScript>());
            Assert.False(MainMenu.IspermissioinPopUpActive);
            // Keep the folder so a second launch can reuse the same install.
            data = play.DataFolder;
        }
        // The second launch runs on the same data, so the kept grant means no popup.
        using var again = new Play(dataFolder: data);
        again.Do("tap Intro.TapToContinue");
        Assert.Null(again.Find<PermissionsPopupScript>());
        Assert.False(MainMenu.IspermissioinPopUpActive);
    }

    [Fact]
    public void SettingsOpenOverTheMenuAndHoldTheBackKeyUntilClosed()
    {
        using var play = Menu();
        GameplayConstants.allCustomerStars = Enumerable.Repeat(5, 100).ToArray();
        play.Do("tap MainMenu.ForwardStory", "tap TutorialPlayer.EndTutorial", "tap MainMenu.FreePlayMode", "tap TutorialPlayer.EndTutorial",
            "tap MainMenu.FreePlayChooseCategory 1", "tap MainMenu.SettingsScreen");
        // Settings loads as an extra scene beside the menu.
        Assert.Contains("Settings", Engine.LoadedScenes);
        // Escape closes only Settings and leaves the menu on the page it was on.
        play.Do("key Escape");
        Assert.False(Settings.isSettingsOpen);
        Assert.DoesNotContain("Settings", Engine.LoadedScenes);
        Assert.Equal(MainMenuSubScreensEnum.FreePlayAnimals, MainMenu.currentMainMenuScreen);
    }
}
