// The Gameplay scene: the body, the tattoo plane the fills paint, the pen, the colour palettes and the screens
// of the colouring step (hints, pause, save and share).
// On the 1080 x 1920 screen the tattoo plane covers 640 x 640 pixels around (540, 960); the pen starts at
// (900, 400), in front of it (z -1).
using BitBenderGames;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RegisterGameplay()
    {
        Engine.RegisterScene("Gameplay", BuildGameplay);
    }

    /// <summary>Palettes 1 to 10 in the colours DisplayColorSwatches gives their ids; 11 to 13 are free play's.</summary>
    static readonly Color32[] paletteColors =
    {
        new Color32(156, 39, 176, 255), new Color32(238, 29, 48, 255), new Color32(255, 96, 0, 255),
        new Color32(255, 235, 59, 255), new Color32(76, 175, 80, 255), new Color32(41, 182, 246, 255),
        new Color32(173, 83, 60, 255), new Color32(200, 200, 200, 255), new Color32(198, 255, 0, 255),
        new Color32(255, 203, 226, 255), new Color32(63, 81, 181, 255), new Color32(0, 150, 136, 255),
        new Color32(96, 96, 96, 255),
    };

    /// <summary>Shade A is the palette's colour, B to E lighter, F to I darker.</summary>
    static Color32 Shade(Color32 c, int shade)
    {
        // t grows by 0.18 a step for shades 0 to 4 and falls by 0.15 a step past 4: shade 2 gives
        // t 0.36, so a channel of 238 becomes 238 + 17 × 0.36 = 244 after the byte cast truncates;
        // shade 8 gives t -0.6, so 238 becomes 95.
        float t = shade <= 4 ? 0.18f * shade : -0.15f * (shade - 4);
        // For the nine shades used, t stays between -0.6 and 0.72, so every mixed channel stays
        // within 0 to 255 before the cast.
        byte Mix(byte v) => (byte)(t >= 0 ? v + (255 - v) * t : v * (1 + t));
        return new Color32(Mix(c.r), Mix(c.g), Mix(c.b), 255);
    }

    static void BuildGameplay()
    {
        var canvas = Canvas();
        // Camera.main finds the camera that Canvas() just tagged MainCamera, so this line must
        // follow that call.
        Camera.main.gameObject.AddComponent<MobileTouchCamera>();
        // GameplayManager starts first: it hides the plane and sets the body before colouring starts
        Add<GameplayManager>("GameplayManager");
        // The UI manager is filled field by field through the rest of this builder; it is the one
        // object here that refers to the body, plane, pen and palettes together.
        var ui = Add<GameplayUIManager>("GameplayUIManager");
        Add<Scoring>("Scoring");
        Add<TattooQualifyingCategoriesReader>("TattooQualifier");
        Add<CustomerSaveData>("CustomerSaveData");
        Add<TattooSaveStateManager>("TattooSaveStateManager");
        Add<LoadVisualCue>("VisualCueLoader");
        Add<FreeplayRandomSkinSelector>("FreeplaySkin");

        var body = Obj("Body", null, typeof(MeshRenderer), typeof(BodyManager));
        // The body sits at z 1, behind the tattoo plane at z 0 and the pen at z -1.
        body.transform.position = new Vector3(540, 960, 1);
        ui.bodyPlane = body.GetComponent<MeshRenderer>();
        // One child per category, named after it (Arm, Back, Leg, LowerBack); SetBody activates
        // only the child whose category matches and hides the rest.
        body.GetComponent<BodyManager>().bodyParts = new[] { BodyPartCategories.Arm, BodyPartCategories.Back, BodyPartCategories.Leg, BodyPartCategories.LowerBack }
            .Select(c =>
            {
                var part = Obj(c.ToString(), body.transform, typeof(MeshRenderer), typeof(BodyPart)).GetComponent<BodyPart>();
                part.bodyPartCategory = c;
                return part;
            }).ToArray();

        var plane = Obj("TattooObject", null, typeof(MeshRenderer), typeof(MeshCollider));
        plane.transform.position = new Vector3(540, 960, 0);
        // Around (540, 960) this 640 x 640 area spans x 220 to 860 and y 640 to 1280: a touch at
        // (540, 960) lands on the plane, one at the pen's start (900, 400) does not.
        plane.GetComponent<MeshCollider>().size = new Vector2(640, 640);
        // One renderer is shared: TattooManager and the UI manager both get the same plane.
        Add<TattooManager>("TattooManager").tattooPlane = ui.tattooPlane = plane.GetComponent<MeshRenderer>();

        // the pen's first child is its tip (FillMechanism.Start)
        var pen = Obj("Pen", null, typeof(Drag), typeof(FillMechanism));
        pen.transform.position = new Vector3(900, 400, -1);
        pen.GetComponent<BoxCollider>().size = new Vector2(160, 60);
        var fill = pen.GetComponent<FillMechanism>();
        // Made before PenSprite and PenTank, so it stays the pen's first child.
        fill.penTip = Obj("PenTip", pen.transform);
        fill.penSprite = Obj("PenSprite", pen.transform, typeof(SpriteRenderer));
        fill.eventSystem = Add<EventSystem>("EventSystem");
        // The ink tank is a child of the pen, so it moves with the pen.
        ui.penTank = Obj("PenTank", pen.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        ui.penObject = pen;
        ui.fillMech = fill;

        ui.gameplaySubScreens = new[] { Obj("GameplayScreen", canvas), Obj("SanitizeScreen", canvas), Obj("FinalImageScreen", canvas) };
        ui.gameplayUIScreens = new[] { Obj("TopButtons", canvas), Obj("BottomButtons", canvas) };
        ui.colorPalette = Obj("ColorPalette", canvas);
        // Palette index p (0 to 12) becomes Palette{p+1} with nine swatches A to I: for p 1 and s
        // 2 that is Swatch2C, coloured Shade((238, 29, 48), 2) = (244, 110, 122).
        ui.colorPanels = paletteColors.Select((color, p) =>
        {
            var panel = Obj("Palette" + (p + 1), ui.colorPalette.transform);
            for (int s = 0; s < 9; s++)
                Obj("Swatch" + (p + 1) + (char)('A' + s), panel.transform, typeof(Image), typeof(ColorSelections)).GetComponent<Image>().color = Shade(color, s);
            return panel;
        }).ToArray();
        ui.iconPen = Obj("IconPen", canvas, typeof(Image), typeof(Animation)).GetComponent<Image>();
        ui.iconTouch = Obj("IconTouch", canvas, typeof(Image), typeof(Animation)).GetComponent<Image>();
        ui.totalStarCount = Add<Text>("TotalStars", canvas);

        ui.hintsPopup = Hidden("HintsPopup", canvas);
        Add<Text>("HintText", ui.hintsPopup.transform);
        ui.hintsPopupVisual = Hidden("HintsPopupVisual", canvas);
        ui.visualCueImgHint = Add<Image>("VisualCue", ui.hintsPopupVisual.transform);
        var swatches = Add<DisplayColorSwatches>("HintSwatches", canvas);
        // Eight hidden hint swatches, each an Image added to the swatches list in order,
        // HintSwatch0 first.
        for (int i = 0; i < 8; i++) swatches.swatches.Add(Hidden("HintSwatch" + i, swatches.transform).AddComponent<Image>());

        ui.saveImageScreen = Hidden("SaveImageScreen", canvas);
        ui.shareImageScreenFreeplay = Hidden("ShareImageScreen", canvas);
        ui.saveImagePopup = Hidden("SaveImagePopup", canvas);
        ui.NotSavedImagePopup = Hidden("NotSavedImagePopup", canvas);
        ui.photoEffectObject = Hidden("PhotoEffect", canvas);
        ui.penTut = Hidden("PenTutorial", canvas);
        ui.touchTut = Hidden("TouchTutorial", canvas);
        // The pause popup sits beside the PauseScreen object under the canvas, not inside it, and
        // starts hidden.
        Add<PauseScreen>("PauseScreen", canvas).pauseScreenObject = Hidden("PausePopup", canvas);
    }
}
