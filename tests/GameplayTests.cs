// The Gameplay scene's jobs, run through the host's commands from the state the selection screen leaves.
using System.IO;
using System.Linq;
using BitBenderGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test opens its own Play and disposes it with `using`, so every test starts from a fresh
/// launch and a fresh data folder.
/// </summary>
public class GameplayTests
{
    // screen points over three regions of the 640 x 640 tattoo plane around (540, 960); its outline cross runs through x 535
    const string BottomLeft = "380 800", BottomRight = "700 800", TopRight = "700 1120";

    /// <summary>What the selection screen leaves (the customer's design with the picker's transform), then Gameplay opens.</summary>
    static Play Open(int customer, GameModes mode = GameModes.CustomerMode, TattooCategories ctgry = TattooCategories.None, int id = 0, Play play = null)
    {
        // Passing an existing Play reopens Gameplay inside that launch, so saves, preferences and
        // static state from earlier steps carry over.
        play ??= new Play();
        // Customer numbers are 1-based, so customer 1 is `allCustomers[0]`.
        var c = GameplayConstants.allCustomers[customer - 1];
        GameplayConstants.currentCustomerID = customer;
        GameplayConstants.currentGameMode = mode;
        // Rotation 0, unit scale and zero offset give the identity placement, which is why tests
        // expect a main texture scale of one.
        TattooTransforms t;
        t.rotation = 0;
        t.scale = Vector2.one;
        t.normalizedPosition = Vector2.zero;
        // The defaults None and 0 stand for the customer's own category and best tattoo. Any other
        // category or id overrides them.
        GameplayConstants.currentTattoo = new Tattoo(ctgry == TattooCategories.None ? c.ctgry : ctgry, id == 0 ? c.bestTattooID : id);
        GameplayConstants.currentTattoo.SetTattooTransform(t);
        play.Do("load Gameplay");
        return play;
    }

    static GameplayUIManager UI => GameplayUIManager._GameplayUIManager;
    /// <summary>
    /// This is the texture the plane shows now. After a fill it is a new copy, so each read returns
    /// the latest texture.
    /// </summary>
    static Texture2D Plane => (Texture2D)UI.tattooPlane.material.mainTexture;
    static Color32 At(Texture2D tex, string point)
    {
        // The point is written as "x y" in screen units, for example "380 800".
        var p = point.Split(' ').Select(int.Parse).ToArray();
        // The plane spans x 220 to 860 and y 640 to 1280, and its texture is 64 texels across, so
        // each texel covers 10 screen units. For example, "380 800" maps to texel (16, 16), "700
        // 1120" to (48, 48), and the outline point "535 800" to (31, 16).
        return tex.GetPixel((p[0] - 220) / 10, (p[1] - 640) / 10);
    }
    /// <summary>
    /// Palettes are 1-based and shades are child indices. The tests pair letter A with child 0, B
    /// with 1 and C with 2.
    /// </summary>
    static Color32 Swatch(int palette, int shade) => UI.colorPanels[palette - 1].transform.GetChild(shade).GetComponent<Image>().color;
    static void Fill(Play play, int palette, string shade, string point) =>
        play.Do($"tap GameplayUIManager.GetPanel {palette}", $"tap ColorSelections.GetColor {shade}", $"touch {point}");
    static Texture2D Saved(Play play, string file)
    {
        // `LoadImage` resizes the 1 x 1 texture to the PNG's own size, so the file can be read
        // back with the same `At` mapping.
        var tex = new Texture2D(1, 1);
        tex.LoadImage(File.ReadAllBytes(Path.Combine(play.DataFolder, file)));
        return tex;
    }

    [Fact]
    public void StartColoringSetsTheBodyPlacesTheTattooAndSavesANewDesign()
    {
        // Customer 1's design goes on the arm, so the Back body part stays hidden.
        using var play = Open(1);
        Assert.Equal(BodyPartCategories.Arm, GameplayConstants.currentBody.GetBodyPartCategory());
        Assert.False(GameObject.Find("Body").transform.Find("Back").gameObject.activeSelf);
        Assert.True(UI.tattooPlane.gameObject.activeSelf);
        Assert.Equal(GameplayConstants.currentTattoo.GetImage(), Plane);
        Assert.Equal(Vector2.one, UI.tattooPlane.material.mainTextureScale);
        Assert.True(UI.colorPanels[0].activeSelf);
        Assert.True(UI.penObject.activeSelf);
        // The save file names the customer with two digits, and opening a design writes it
        // straight away.
        Assert.True(File.Exists(Path.Combine(play.DataFolder, "save_customer01.ftds")));
    }

    [Fact]
    public void PalettesAndSwatchesSetTheColourTheInkButtonTogglesThePaletteAndModeSwitches()
    {
        using var play = Open(1);
        // Choosing palette 4 alone already sets the colour to that palette's first swatch.
        play.Do("tap GameplayUIManager.GetPanel 4");
        Assert.Equal(4, GameplayConstants.currentPalette);
        Assert.Equal(Swatch(4, 0), (Color32)GameplayConstants.currentColor);
        play.Do("tap ColorSelections.GetColor C");
        Assert.Equal("C", GameplayConstants.currentColorID);
        Assert.Equal(Swatch(4, 2), (Color32)GameplayConstants.currentColor);
        // `PressInk` toggles the open palette (index 3 is palette 4), and a second press brings it
        // back.
        play.Do("tap GameplayUIManager.PressInk");
        Assert.False(UI.colorPanels[3].activeSelf);
        play.Do("tap GameplayUIManager.PressInk");
        Assert.True(UI.colorPanels[3].activeSelf);
        // Pen mode turns on the pen's collider so the pen can be dragged.
        play.Do("tap GameplayUIManager.ToggleColorMode");
        Assert.True(GameplayConstants.isPenModeSelected);
        Assert.True(UI.penObject.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void TouchFillsTheRegionOnACopyOfTheTextureAndRecordsEachColour()
    {
        using var play = Open(1);
        // Keep the texture shown before any fill, to check later that filling never writes into
        // it.
        var original = Plane;
        Fill(play, 1, "A", BottomLeft);
        // Keep the copy made by the first fill. The second fill replaces it with a newer copy.
        var firstCopy = Plane;
        Fill(play, 4, "C", TopRight);
        Assert.Equal(Swatch(1, 0), At(Plane, BottomLeft));
        Assert.Equal(Swatch(4, 2), At(Plane, TopRight));
        // the margin outside the frame runs to the texture's edges: left and right columns and top row fill too
        play.Do("touch 235 945");
        Assert.Equal(Swatch(4, 2), (Color32)Plane.GetPixel(0, 30));
        Assert.Equal(Swatch(4, 2), (Color32)Plane.GetPixel(63, 30));
        Assert.Equal(Swatch(4, 2), (Color32)Plane.GetPixel(30, 63));
        play.Do("wait 0.1");
        // Unity's `==` reports a destroyed object as null, so the superseded copy is destroyed
        // within 0.1 s.
        Assert.True(firstCopy == null);
        // BottomRight was never touched, so it keeps its transparent texels.
        Assert.Equal(0, At(Plane, BottomRight).a);
        Assert.Equal(0, At(original, BottomLeft).a);
        // `currentColorsUsed` is keyed by palette number and lists the shade letters filled from
        // that palette.
        Assert.Equal(new[] { "A" }, GameplayConstants.currentColorsUsed[1]);
        Assert.Equal(new[] { "C" }, GameplayConstants.currentColorsUsed[4]);
    }

    [Fact]
    public void RepaintingARegionDropsTheColourNoLongerOnTheTattoo()
    {
        using var play = Open(1);
        Fill(play, 1, "A", BottomLeft);
        // The second fill covers the only texels painted with palette 1.
        Fill(play, 2, "A", BottomLeft);
        Assert.Equal(Swatch(2, 0), At(Plane, BottomLeft));
        // Only palettes still present on the texture survive `FinalColorsUsed`, so palette 1 is
        // dropped.
        Assert.Equal(new[] { 2 }, FloodFiller.FinalColorsUsed().Keys);
    }

    [Fact]
    public void ATouchOnTheOutlineFillsTheRegionBesideItAndNothingFillsWhilePaused()
    {
        using var play = Open(1);
        // No palette has been tapped, so the default colour is palette 1's first shade.
        play.Do("touch 535 800");
        // The outline texel (31, 16) stays opaque black. The fill goes to the region beside it,
        // not onto the line.
        Assert.Equal(new Color32(0, 0, 0, 255), At(Plane, "535 800"));
        Assert.Equal(Swatch(1, 0), At(Plane, BottomRight));
        // A single fill leaves exactly one counter entry, with value 1.
        Assert.Equal(1, FloodFiller.multipleColorEntryCounter.Values.Single());
        // While paused, a touch on an empty region changes nothing.
        play.Do("tap PauseScreen.Pause", "touch " + BottomLeft);
        Assert.Equal(0, At(Plane, BottomLeft).a);
    }

    [Fact]
    public void DraggingThePenPausesTheTouchCameraAndATapOnItFillsUnderItsTip()
    {
        using var play = Open(1);
        var camera = Camera.main.GetComponent<MobileTouchCamera>();
        // The pen is dragged from off the plane onto BottomLeft.
        play.Do("tap GameplayUIManager.ToggleColorMode", "drag 900 400 380 800");
        // The pen follows the drag to the touch point, at z -1.
        Assert.Equal(new Vector3(380, 800, -1), UI.penObject.transform.position);
        // During the drag the touch camera is off and nothing is filled.
        Assert.False(camera.enabled);
        Assert.Equal(0, At(Plane, BottomLeft).a);
        // After 0.25 s the camera is back on.
        play.Do("wait 0.25");
        Assert.True(camera.enabled);
        // With the pen resting there, a touch under its tip fills that region.
        play.Do("touch " + BottomLeft);
        Assert.Equal(Swatch(1, 0), At(Plane, BottomLeft));
    }

    [Fact]
    public void HintsShowTheWishAsTextOrAsTheVisualCue()
    {
        using var play = Open(1);
        // The "HintText" argument picks the text hint. Customer 1's wish is text, with two colour
        // swatches shown.
        play.Do("tap GameplayUIManager.ShowHints HintText");
        Assert.StartsWith("Use purple and yellow", GameObject.Find("HintText").GetComponent<Text>().text);
        Assert.Equal(2, UI.swatches.swatches.Count(s => s.gameObject.activeSelf));
        play.Do("tap GameplayUIManager.HideHints");
        Assert.False(UI.hintsPopup.activeSelf);
        // Customer 10 is a visual customer, so the same tap opens the image popup with a 64 px
        // cue.
        Open(10, play: play);
        play.Do("tap GameplayUIManager.ShowHints HintText");
        Assert.True(UI.hintsPopupVisual.activeSelf);
        Assert.Equal(64, UI.visualCueImgHint.sprite.texture.width);
    }

    [Fact]
    public void ASavedDesignComesBackWithItsPixelsColoursAndTransformUntilDeleted()
    {
        using var play = Open(1);
        Fill(play, 4, "B", TopRight);
        // `SaveGameButton` confirms with a toast.
        play.Do("tap GameplayUIManager.SaveGameButton");
        Assert.Contains("[Toast] Your Progress Has Been Saved", play.Output);
        var pixels = Plane.GetPixels32();
        // Reopening the same customer loads the saved pixels, the colours used and the identity
        // texture scale.
        Open(1, play: play);
        Assert.Equal(pixels, Plane.GetPixels32());
        Assert.Equal(new[] { "B" }, GameplayConstants.currentColorsUsed[4]);
        Assert.Equal(Vector2.one, UI.tattooPlane.material.mainTextureScale);
        // `DeleteData` removes the save file and both preference keys, each suffixed with the
        // customer number.
        play.Do("tap GameplayUIManager.DeleteData");
        Assert.False(File.Exists(Path.Combine(play.DataFolder, "save_customer01.ftds")));
        Assert.False(PlayerPrefs.HasKey("SavedTattooID_1"));
        Assert.False(PlayerPrefs.HasKey("AllPaletteIDsUsed_1"));
    }

    [Fact]
    public void PauseStopsTimeAndItsButtonsDoWhatTheySay()
    {
        using var play = Open(1);
        var popup = GameObject.Find("PauseScreen").GetComponent<PauseScreen>().pauseScreenObject;
        // Keep the sound setting so the check below only needs to see that it flipped.
        bool sound = GameplayConstants.isSoundOn;
        // Pausing stops game time (`timeScale` 0), and a second Pause resumes it at 1.
        play.Do("tap PauseScreen.Pause");
        Assert.True(popup.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // Tutorial and Sound work from the pause popup.
        play.Do("tap PauseScreen.ToggleSound", "tap PauseScreen.Tutorial");
        Assert.NotEqual(sound, GameplayConstants.isSoundOn);
        Assert.Contains("scene 'Tutorial'", play.Output);
        play.Do("tap PauseScreen.Pause");
        Assert.False(popup.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        play.Do("tap PauseScreen.Restart");
        Assert.Contains("scene 'Loading'", play.Output);
        // Each reopening follows a scene change made by the previous button, all within one
        // launch.
        Open(1, play: play);
        play.Do("tap PauseScreen.Pause", "tap PauseScreen.BackToCustomers");
        Assert.Contains("Back to Customer", play.Output);
        Assert.Contains("scene 'MainMenu'", play.Output);
        // After all the pausing and leaving, a new customer still fills normally, so no pause
        // state lingers.
        Open(2, play: play);
        Fill(play, 1, "A", BottomLeft);
        Assert.Equal(Swatch(1, 0), At(Plane, BottomLeft));
    }

    [Fact]
    public void DoneColoringShowsTheSaveScreenAndTheClothThenGameOverOpens()
    {
        using var play = Open(1);
        // In customer mode, `DoneColoring` shows the save-image screen and the cloth, and the save
        // made on opening is gone.
        play.Do("tap GameplayUIManager.DoneColoring");
        Assert.True(UI.saveImageScreen.activeSelf);
        Assert.True(UI.SanitizerCloth.gameObject.activeSelf);
        Assert.False(File.Exists(Path.Combine(play.DataFolder, "save_customer01.ftds")));
        // The cloth hides itself within 2 s.
        play.Do("wait 2");
        Assert.False(UI.SanitizerCloth.gameObject.activeSelf);
        play.Do("tap GameplayUIManager.GameOver");
        Assert.Contains("scene 'GameOver'", play.Output);
    }

    [Theory]
    [InlineData(1, TattooCategories.Animal, 1, "1A 4B", 5)]
    [InlineData(1, TattooCategories.Animal, 1, "2A", 2)]
    [InlineData(1, TattooCategories.Bird, 1, "1A 4B", 1)]
    [InlineData(10, TattooCategories.Tribal, 8, "10C 3B", 5)] // 10-C is listed as like 10-A
    [InlineData(10, TattooCategories.Tribal, 8, "10B 3B", 3)]
    public void StarsFollowTheColoursFilledAgainstTheCustomersWish(int customer, TattooCategories ctgry, int id, string fills, int stars)
    {
        using var play = Open(customer, ctgry: ctgry, id: id);
        // The first fill goes to BottomLeft and the second to TopRight.
        var regions = new[] { BottomLeft, TopRight };
        var f = fills.Split(' ');
        // Each token is palette digits followed by a shade letter. For example, "10C" is split by
        // `[..^1]` into 10 and by `[^1..]` into "C".
        for (int i = 0; i < f.Length; i++) Fill(play, int.Parse(f[i][..^1]), f[i][^1..], regions[i]);
        play.Do("tap GameplayUIManager.DoneColoring");
        Assert.Equal(stars, Scoring.GetFinalGameplayStars());
    }

    [Fact]
    public void AVisualCustomerWhoAsksForNoShadeScoresNoColourInsteadOfFullMarks()
    {
        using var play = Open(10);
        // Customer 10 is `allCustomers[9]`. Emptying the wished shades means no colour can match.
        GameplayConstants.allCustomers[9].shadeID_To_Use.Clear();
        Fill(play, 10, "C", BottomLeft);
        play.Do("tap GameplayUIManager.DoneColoring");
        // With nothing wished, the colour score is 0, not full marks, and the result is 2 stars.
        Assert.Equal(0, Scoring.GetColorScorePercent());
        Assert.Equal(2, Scoring.GetFinalGameplayStars());
    }

    [Fact]
    public void FreePlayDoneSavesTheDesignAndShowsTheShareScreen()
    {
        // Free play with Flower 3 uses the back body and the free-play background.
        using var play = Open(1, GameModes.FreePlay, TattooCategories.Flower, 3);
        Assert.Equal(BodyPartCategories.Back, GameplayConstants.currentBody.GetBodyPartCategory());
        Assert.True(play.Find<FreeplayRandomSkinSelector>().freeplayBG.gameObject.activeSelf);
        Fill(play, 1, "A", BottomLeft);
        // In free play, `DoneColoring` shows the share screen and writes the design under its
        // category and number.
        play.Do("tap GameplayUIManager.DoneColoring");
        Assert.True(UI.shareImageScreenFreeplay.activeSelf);
        Assert.Equal(Swatch(1, 0), At(Saved(play, "Flower3.ftds"), BottomLeft));
    }

    [Fact]
    public void SaveImageAsksForStorageFirstThenGoesToTheGalleryAndShareHandsTheFileOn()
    {
        using var play = Open(1);
        // The first `SaveImage` only spawns the permission popup under the Canvas and leaves the
        // counter at 0.
        play.Do("tap GameplayUIManager.DoneColoring", "tap GameplayUIManager.SaveImage");
        Assert.Equal("Canvas", GameObject.Find("PermissionPopup(Clone)").transform.parent.name);
        Assert.Equal(0, GameplayConstants.saveImageCounter);
        // After the grant, a second `SaveImage` writes Tattoo_1.png to the gallery within 2.5 s
        // and counts one save.
        play.Do("tap PermissionsPopupScript.ShowPermission", "tap GameplayUIManager.SaveImage", "wait 2.5");
        Assert.True(File.Exists(Path.Combine(play.DataFolder, "Gallery", "Tattoo_1.png")));
        Assert.True(UI.saveImagePopup.activeSelf);
        Assert.Equal(1, GameplayConstants.saveImageCounter);
        // Share hands the host the `SharingTattoo.png` path in the data folder.
        play.Do("tap GameplayUIManager.ShareTatoo", "wait 0.3");
        Assert.Contains("[Share] " + play.DataFolder + "/SharingTattoo.png", play.Output);
    }

    [Fact]
    public void BackKeyClosesHintsFirstElsePausesAndSaves()
    {
        using var play = Open(1);
        // Escape with the hints open only closes them and does not pause.
        play.Do("tap GameplayUIManager.ShowHints HintText", "key Escape");
        Assert.False(UI.hintsPopup.activeSelf);
        Assert.False(GameplayConstants.isGamePaused);
        Fill(play, 4, "B", TopRight);
        // With no popup open, Escape pauses and saves, so the save file holds the TopRight fill.
        play.Do("key Escape");
        Assert.True(GameplayConstants.isGamePaused);
        Assert.Equal(Swatch(4, 1), At(Saved(play, "save_customer01.ftds"), TopRight));
    }
}
