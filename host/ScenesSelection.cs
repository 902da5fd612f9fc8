// The Loading and TattooSelection scenes: the loader that routes a customer on, and the picker of the
// customer's tattoo with its category panels, lock icons, lock popup, colour swatches and the tattoo plane.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RegisterSelection()
    {
        Engine.RegisterScene("Loading", () => Add<AsyncSceneLoading>("AsyncSceneLoading", Canvas()));
        Engine.RegisterScene("TattooSelection", BuildTattooSelection);
    }

    static void BuildTattooSelection()
    {
        var canvas = Canvas();
        Add<TattooManager>("TattooManager");
        Add<TattooSelectionUIManager>("TattooSelectionUIManager", canvas);

        // One panel of ten thumbnails (the tattoo art) per category, in the loader's fixed order.
        var loader = Add<DynamicTattooOptionsLoader>("DynamicTattooOptionsLoader", canvas);
        for (int c = 0; c < 10; c++)
        {
            var category = ((TattooCategories)(c + 1)).ToString();
            loader.tattooMainOptions[c] = Obj(category + "Options", canvas);
            var field = typeof(DynamicTattooOptionsLoader).GetField(char.ToLower(category[0]) + category.Substring(1) + "TattooOptions");
            var options = (Image[])field.GetValue(loader);
            for (int k = 0; k < options.Length; k++)
            {
                options[k] = Add<Image>(category + (k + 1).ToString("00"), loader.tattooMainOptions[c].transform);
                var art = Resources.Load<Texture2D>($"Tattoos/{category}/{options[k].name}");
                options[k].sprite = Sprite.Create(art, new Rect(0, 0, art.width, art.height), Vector2.zero);
            }
        }
        for (int k = 0; k < 10; k++) loader.Locks.Add(Add<Image>("Lock" + (k + 1), canvas));
        var popup = Hidden("LockedPopup", canvas).transform;
        loader.lockedPopup = popup.gameObject;
        loader.lockedPopupRequiredStarsText = Add<Text>("RequiredStars", popup);
        loader.lockedPopupRequiredVideoText = Add<Text>("VideosWatched", popup);
        loader.lockedPopupTotalVideosText = Add<Text>("TotalVideos", popup);
        loader.LockPopupThumb = Add<Image>("LockPopupThumb", popup);
        Add<TattooLockManager>("WatchVideoButton", popup);

        var swatches = Add<DisplayColorSwatches>("DisplayColorSwatches", canvas);
        swatches.swatchParent01 = Obj("Swatches", canvas, typeof(RectTransform)).GetComponent<RectTransform>();
        for (int k = 0; k < 8; k++) swatches.swatches.Add(Hidden("Swatch" + (k + 1), swatches.swatchParent01).AddComponent<Image>());

        CustomerFaces(canvas, canvas);
    }
}
