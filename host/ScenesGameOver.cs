// The end screen (GameOver) and the scenes it opens on top of itself: the feedback form and settings.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Each builder is registered under the scene name that loading a scene uses; Program calls
    /// RegisterAll, and so this, once before the boot scene starts.
    /// </summary>
    static void RegisterGameOver()
    {
        Engine.RegisterScene("GameOver", BuildGameOver);
        Engine.RegisterScene("Feedback", BuildFeedback);
        Engine.RegisterScene("Settings", BuildSettings);
    }

    static void BuildGameOver()
    {
        var canvas = Canvas();
        var gameOver = Add<GameOver>("GameOver", canvas);
        // the promo cache lives on from the boot scene; left empty, the engine would make a second one here
        gameOver.yoyoCache = GameObject.Find("YoyoCache")?.GetComponent<YoyoImageCache>();
        gameOver.tattooProgBar = Add<Slider>("TattooProgBar", canvas);
        gameOver.colorsProgBar = Add<Slider>("ColorsProgBar", canvas);
        // Both bars run from the default minimum 0 up to 100, so a value of 50 shows them half
        // full.
        gameOver.tattooProgBar.maxValue = gameOver.colorsProgBar.maxValue = 100;
        gameOver.streetEndPopup = Hidden("StreetEndPopup", canvas);
        gameOver.noStarsStreetEndPopup = Hidden("NoStarsStreetEndPopup", canvas);
        gameOver.freeplayLockPopup = Hidden("FreeplayLockPopup", canvas);
        // StarsMissing sits under the lock popup, so it is hidden and shown together with it.
        gameOver.freeplayLockPopupText = Add<Text>("StarsMissing", gameOver.freeplayLockPopup.transform);
        gameOver.freeplayUnLockPopup = Hidden("FreeplayUnlockPopup", canvas);
        // The localizer goes on the popup object itself and its Subject text is a child, so both
        // follow the popup's active state.
        gameOver.freeplayUnLockPopup.AddComponent<FreeplayUnLockPopupLocalize>().subjectText01 = Add<Text>("Subject", gameOver.freeplayUnLockPopup.transform);
        gameOver.freeplayTattooUnlock = Hidden("FreeplayTattooUnlockPopup", canvas);
        gameOver.freeplayTattooUnlock.AddComponent<FreeplayTattooUnLockPopupLocalize>().subjectText01 = Add<Text>("Subject", gameOver.freeplayTattooUnlock.transform);

        var unlocker = Add<TattooUnlockHelper>("TattooUnlockHelper", canvas);
        unlocker.unlockPopup = Hidden("TattooUnlockPopup", canvas);
        unlocker.unlockedTattoosText = Add<Text>("UnlockedTattoos", unlocker.unlockPopup.transform);

        // Each of the three also-play arrays gets one slot, left null here.
        var alsoPlay = Add<DynamicAlsoPlay>("DynamicAlsoPlay", canvas);
        alsoPlay.alsoPlay01 = new RawImage[1];
        alsoPlay.alsoPlay02 = new RawImage[1];
        alsoPlay.alsoPlay03 = new RawImage[1];
        var head = Add<YoyoHeadImage>("YoyoHead", canvas);
        head.yoyoImage = Obj("YoyoHeadImage", head.transform, typeof(RawImage), typeof(Animation)).GetComponent<RawImage>();
    }

    /// <summary>The feedback form, opened additively: text, age group and gender, submit button.</summary>
    static void BuildFeedback()
    {
        // The canvas is made directly instead of through Canvas(), so opening this scene on top of
        // GameOver adds no second Main Camera.
        var canvas = Obj("FeedbackCanvas", null, typeof(RectTransform), typeof(Canvas)).transform;
        var feedback = Add<Feedback>("Feedback", canvas);
        // The set command reaches these by object name: "set FeedbackText great game" types the
        // text, and "set AgeGroup 2" picks entry 2 of the age dropdown.
        feedback.feedbackText = Add<InputField>("FeedbackText", canvas);
        feedback.age = Add<Dropdown>("AgeGroup", canvas);
        feedback.gender = Add<Dropdown>("Gender", canvas);
        feedback.submitButton = Add<Button>("Submit", canvas);
        // Commands.Tap looks for the button whose onClick calls the tapped method, so wiring it
        // here lets Tap find this button and skip the tap while it is not interactable.
        feedback.submitButton.onClick.AddListener(feedback.feedback);
        Add<Text>("Label", feedback.age.transform);
        Add<Text>("Label", feedback.gender.transform);
    }

    static void BuildSettings()
    {
        // Settings gets neither canvas nor camera; its one object sits at the scene root.
        Add<Settings>("Settings");
    }
}
