// The end screen: results, unlock popups, navigation, store and promo links, settings, achievements and the
// feedback form, reached with the state a finished customer leaves.
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class GameOverTests
{
    const string Init = @"{""result"":{""extras"":{},
        ""ingame_promo"":{""image_url"":""http://s01.ads.example/promo.png"",""campaign"":""ink"",""click_url"":""https://promo.example/ink""},
        ""more_games"":{""one"":{""image_url"":"""",""click_url"":""https://one.example"",""campaign"":""a""},
            ""two"":{""image_url"":"""",""click_url"":""https://two.example"",""campaign"":""b""},
            ""three"":{""image_url"":"""",""click_url"":""https://three.example"",""campaign"":""c""}}}}";

    /// <summary>What the gameplay leaves when a customer is done: who it was, the mode, the tattoo and the stars.</summary>
    static void Finish(int id, int stars, int starsPerEarlierCustomer = 0)
    {
        // customerIDs are one-based: Finish(10, 5, 5) sets indices 0 to 8 to five stars, 45 in
        // all, and leaves index 9, the current customer, at zero for the end screen to fill.
        var all = new int[100];
        for (int i = 0; i < id - 1; i++) all[i] = starsPerEarlierCustomer;
        GameplayConstants.allCustomerStars = all;
        GameplayConstants.currentCustomerID = id;
        GameplayConstants.currentGameMode = GameModes.CustomerMode;
        GameplayConstants.currentTattoo = new Tattoo(TattooCategories.Animal, 1);
        Scoring.SetDefaultFinalStars(stars);
    }

    [Fact]
    public void ResultsShowTheStarsInThePhonesLanguageKeepTheBestAndGrantAchievements()
    {
        using var play = new Play(SystemLanguage.French);
        Finish(1, 0);
        var best = GameplayConstants.allCustomerStars;
        // A previous best of 2 for customer 1, below the 3 this tattoo earns.
        best[0] = 2;
        GameplayConstants.allCustomerStars = best;
        var scoring = new GameObject("Scoring").AddComponent<Scoring>();
        // Wired by hand because this Scoring is built in code and not loaded from a scene.
        scoring.tattooQualifier = scoring.gameObject.AddComponent<TattooQualifyingCategoriesReader>();
        // the lion customer 1 wished for, in one of the two colours asked
        scoring.CalculateStars(TattooCategories.Animal, 1, new List<int> { 1 }, new Dictionary<int, List<string>>());
        play.Do("load GameOver");
        var gameOver = play.Find<GameOver>();
        // The three stars from CalculateStars replace the zero that Finish set.
        Assert.Equal(3, gameOver.stars.Count(s => s.sprite == gameOver.starWon));
        Assert.Equal("Peut faire mieux!", gameOver.resultText.text);
        Assert.Equal("Utilisez des couleurs que le client demande", gameOver.resultText02.text);
        // 3 beats the earlier best of 2, so it is stored.
        Assert.Equal(3, GameplayConstants.allCustomerStars[0]);
        Assert.Equal(1, GameplayConstants.totalCustomersAttendedAtleastOnce);
        Assert.Contains("achievement unlocked: " + GameConstants.achievement_FirstTattoo, play.Output);
        Assert.DoesNotContain("achievement unlocked: " + GameConstants.achievement_5StarsAnyTattoo, play.Output);

        // A worse result of 1 star on a second visit must leave the best of 3 in place.
        Scoring.SetDefaultFinalStars(1);
        play.Do("load GameOver");
        Assert.Equal(3, GameplayConstants.allCustomerStars[0]);
    }

    [Fact]
    public void FreeplayUnlockPopupShowsOnlyTheFirstTimeTheStarsReachTheCost()
    {
        using var play = new Play();
        // Nine earlier customers at five stars, plus this one's five.
        Finish(10, 5, 5);
        play.Do("load GameOver");
        var popup = play.Find<GameOver>().freeplayUnLockPopup;
        Assert.True(popup.activeSelf);
        Assert.Equal("You've unlocked the\nFreestyle Mode.", popup.GetComponentInChildren<UnityEngine.UI.Text>().text);
        // After Later, a second visit with the same stars keeps the popup hidden, so it shows only
        // once.
        play.Do("tap GameOver.laterClick", "load GameOver");
        Assert.False(play.Find<GameOver>().freeplayUnLockPopup.activeSelf);
    }

    [Fact]
    public void UnlockedTattoosAreListedAndTheTripWaitsUntilThePopupCloses()
    {
        using var play = new Play();
        var locked = new bool[10];
        // Only Animal index 5 is locked; the popup lists it one-based as "Animal 6".
        locked[5] = true;
        GameplayConstants.AnimalLocked = locked;
        Finish(8, 5, 5);
        play.Do("load GameOver", "tap GameOver.Restart");
        var unlocker = play.Find<TattooUnlockHelper>();
        Assert.True(unlocker.unlockPopup.activeSelf);
        Assert.Equal("Animal 6", unlocker.unlockedTattoosText.text);
        Assert.False(GameplayConstants.AnimalLocked[5]);
        // Restart's trip to Loading waits until the unlock popup is closed.
        Assert.DoesNotContain("scene 'Loading'", play.Output);
        play.Do("tap GameOver.CloseUnlockPopupWithDestination");
        Assert.Contains("scene 'Loading'", play.Output);
    }

    [Fact]
    public void FiveStarsOnEveryCustomerEarnTheMemoryTattoosAchievement()
    {
        using var play = new Play();
        // Indices 0 to 98 hold five stars and the current customer's five fills index 99, so every
        // customer has five.
        Finish(100, 5, 5);
        play.Do("load GameOver");
        Assert.Contains("achievement unlocked: " + GameConstants.achievement_5StarsAllMemories, play.Output);
    }

    [Fact]
    public void NextCustomerWrapsAfterTheLastAndFreePlayIsStarGated()
    {
        using var play = new Play();
        Finish(100, 3);
        // Set to 99 so the attended count is expected back at 0 once the last customer wraps to
        // the first.
        GameplayConstants.totalCustomersAttendedAtleastOnce = 99;
        play.Do("load GameOver", "tap GameOver.NextCustomer");
        Assert.Equal(1, GameplayConstants.currentCustomerID);
        Assert.Equal(0, GameplayConstants.totalCustomersAttendedAtleastOnce);
        Assert.Contains("scene 'Loading'", play.Output);

        play.Do("load GameOver", "tap GameOver.FreeplayMode");
        var gameOver = play.Find<GameOver>();
        Assert.True(gameOver.freeplayLockPopup.activeSelf);
        // With only the last customer's 3 stars on record, the lock popup is expected to read 44.
        Assert.Equal("44", gameOver.freeplayLockPopupText.text);
        play.Do("tap GameOver.Back");
        // Back asks MainMenu to start on the customer screen.
        Assert.True(MainMenu.doStartWithCustomerScreen);
        Assert.Contains("scene 'MainMenu'", play.Output);
    }

    [Fact]
    public void RateUsAlsoPlayAndThePromoOpenTheirLinks()
    {
        using var play = new Play(initJson: Init);
        Finish(2, 3);
        play.Do("load GameOver", "tap GameOver.RateUs", "tap GameOver.AlsoPlay 2", "tap GameOver.YoyoTap", "tap DynamicAlsoPlay.promoClick3");
        Assert.True(GameConstants.isGameRated);
        // URLs open in tap order: the rate link, the second cross promo, the Init promo's
        // click_url and the third more_games entry.
        Assert.Equal(new[] { GameConstants.rateUsLink, GameplayConstants.CrossPromo02, "https://promo.example/ink", "https://three.example" },
            Application.OpenedUrls);
    }

    [Fact]
    public void OfflineTheStoreTheCrossPromoAndTheFormShowTheToast()
    {
        // No initJson, so every web request fails as it would offline.
        using var play = new Play();
        Finish(2, 3);
        play.Do("load GameOver", "tap GameOver.RateUs", "tap DynamicAlsoPlay.promoClick1", "tap GameOver.YoyoTap",
            "tap GameOver.FeedbackScreen", "set FeedbackText hi", "tap Feedback.feedback");
        Assert.False(GameConstants.isGameRated);
        Assert.Empty(Application.OpenedUrls);
        // n copies of the message split the output into n + 1 pieces, so the length minus one is
        // the toast count.
        Assert.Equal(3, play.Output.Split("[Toast] No Internet Connection").Length - 1);
        // The failed submit leaves the feedback form open.
        Assert.True(Feedback.isFeedbackOpen);
    }

    [Fact]
    public void SettingsCloseOnTheBackKeyAndTheDashboardOpensOnceSignedIn()
    {
        using var play = new Play(initJson: Init);
        Finish(3, 2);
        play.Do("load GameOver", "tap GameOver.SettingsScreen");
        // Settings opens as an extra scene over GameOver; Escape unloads it again.
        Assert.Contains("Settings", Engine.LoadedScenes);
        play.Do("key Escape");
        Assert.False(Settings.isSettingsOpen);
        Assert.Equal(new[] { "GameOver" }, Engine.LoadedScenes);
        play.Do("tap GameOver.GameServicesDashboard");
        Assert.Contains("[PlayGames] achievements shown", play.Output);
    }

    [Fact]
    public void FeedbackIsPostedToTheServerOnlyOnceItHasText()
    {
        using var play = new Play(initJson: Init);
        Finish(4, 1);
        play.Do("load GameOver", "tap GameOver.FeedbackScreen");
        var feedback = play.Find<Feedback>();
        // With empty text Submit stays disabled, so nothing reaches the server.
        play.Do("set FeedbackText", "tap Feedback.feedback");
        Assert.Contains("button Submit is disabled", play.Output);
        Assert.DoesNotContain("/feedback/submit", play.ServerOutput.ToString());
        play.Do("set FeedbackText Love the lion", "set AgeGroup 2", "set Gender 1");
        Assert.True(feedback.submitButton.interactable);
        play.Do("tap Feedback.feedback");
        // AgeGroup 2 and Gender 1 are expected to post as age_group=13-16 and gender=F.
        const string post = "POST /feedback/submit game_id=std_android&feedback=Love the lion&age_group=13-16&gender=F&v=2.4&device=Stand-in Android phone";
        // The server may log the post later, so its output is polled every 100 ms for up to 5
        // seconds.
        for (int i = 0; i < 50 && !play.ServerOutput.ToString().Contains(post); i++) Thread.Sleep(100);
        Assert.Contains(post, play.ServerOutput.ToString());
        Assert.Contains("[Toast] Your Feedback was submitted.", play.Output);
        // A successful post closes the Feedback scene.
        Assert.DoesNotContain("Feedback", Engine.LoadedScenes);

        play.Do("tap GameOver.FeedbackScreen", "set FeedbackText Bigger lions");
        // Points later requests at a local address so that the second submit is expected to fail.
        System.Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:9");
        play.Do("tap Feedback.feedback", "wait 1");
        // The typed text stays after the failed post, and Escape still closes the form back to
        // GameOver.
        Assert.Equal("Bigger lions", play.Find<Feedback>().feedbackText.text);
        play.Do("key Escape");
        Assert.False(Feedback.isFeedbackOpen);
        Assert.Equal("GameOver", Engine.ActiveScene);
    }
}
