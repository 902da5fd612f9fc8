/*
 * Fills lists of tattoo thumbnail slots, one list of UI Images per category, with pictures saved
 * on the device. Each Load method walks its list, and for slot i asks
 * TattooSaveStateManager.DataExists about save number i + 1 of that category. When the answer is
 * yes and the slot has no child yet, the method reads category name + number + ".ftds" from
 * Application.persistentDataPath, decodes it into a texture and sprite, adds it as a centred child
 * Image, and swaps the slot's own sprite for thumbBG. The ten public methods differ only in list
 * and category, so each category loads independently.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;

public class FreeplayThumbLoader : MonoBehaviour
{
    /// <summary>
    /// Sprite put on a slot once it holds a saved picture; the picture itself sits in a child
    /// Image, which the UI draws over its parent.
    /// </summary>
    public Sprite thumbBG;

    /// <summary>
    /// Each list's index is zero-based while save numbers start at 1, so element 0 of animalThumbs
    /// shows Animal save 1 and element 4 shows Animal save 5. Order in the Inspector therefore
    /// decides which save appears in which slot.
    /// </summary>
    public List<Image> animalThumbs = new List<Image>();
    public List<Image> birdThumbs = new List<Image>();
    public List<Image> butterflyThumbs = new List<Image>();
    public List<Image> fantasyThumbs = new List<Image>();
    public List<Image> flowerThumbs = new List<Image>();
    public List<Image> geometryThumbs = new List<Image>();
    public List<Image> heartThumbs = new List<Image>();
    public List<Image> marineThumbs = new List<Image>();
    public List<Image> skullThumbs = new List<Image>();
    public List<Image> tribalThumbs = new List<Image>();
    
    public void LoadAnimalThumbs()
    {
        // An empty list makes the loop do nothing; the list length, not the number of saves, caps
        // how many saves are checked.
        for (int i = 0; i < animalThumbs.Count; i++)
        {
            // The childCount test lets the method be called again: a slot that already has its
            // child Image, or any other child, is skipped, so a repeat call only fills slots whose
            // saves appeared since. A slot given a child in the editor would never load.
            if (TattooSaveStateManager.DataExists(TattooCategories.Animal, i + 1) && animalThumbs[i].transform.childCount == 0)
            {
                // Example: with i = 2 the path is persistentDataPath + "/Animal3.ftds", since
                // ToString on an enum value gives the member name.
                byte[] bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + TattooCategories.Animal.ToString() + (i + 1).ToString() + ".ftds");
                // The 512 by 512 size is only initial; LoadImage replaces the texture's size and
                // contents with those of the decoded PNG or JPG bytes.
                Texture2D texture2d = new Texture2D(512, 512);
                texture2d.wrapMode = TextureWrapMode.Clamp;
                texture2d.LoadImage(bytes);
                // The rectangle spans 0 to 512 on both axes, so the decoded image is expected to
                // be at least 512 pixels square; the empty Vector2 puts the sprite pivot at its
                // bottom-left corner.
                Sprite imageSprite = Sprite.Create(texture2d, new Rect(0.0f, 0.0f, 512f, 512f), new Vector2());
                GameObject imageObj = new GameObject("Image");
                imageObj.AddComponent<RectTransform>();
                imageObj.AddComponent<Image>();
                imageObj.GetComponent<Image>().sprite = imageSprite;
                // Passing false keeps the child's local values instead of preserving its world
                // position, so the placement set below is relative to the slot.
                imageObj.GetComponent<RectTransform>().SetParent(animalThumbs[i].rectTransform.transform, false);
                imageObj.GetComponent<RectTransform>().localPosition = new Vector3();
                // With both anchors at the centre, sizeDelta is the final size: the picture is 300
                // by 300 units centred in the slot, whatever the slot's own size.
                imageObj.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                animalThumbs[i].sprite = thumbBG;
                // Anchors and pivot go to the centre after sizeDelta is set; since anchorMin
                // equals anchorMax, sizeDelta still means the full size after this change.
                imageObj.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            }
        }
    }

    /// <summary>
    /// Same steps as LoadAnimalThumbs for birdThumbs, reading Bird&lt;n&gt;.ftds; slot i maps to
    /// save i + 1, and slots that already have a child are left alone.
    /// </summary>
    public void LoadBirdThumbs()
    {
        for (int i = 0; i < birdThumbs.Count; i++)
        {
            if (TattooSaveStateManager.DataExists(TattooCategories.Bird, i + 1) && birdThumbs[i].transform.childCount == 0)
            {
                byte[] bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + TattooCategories.Bird.ToString() + (i + 1).ToString() + ".ftds");
                Texture2D texture2d = new Texture2D(512, 512);
                texture2d.wrapMode = TextureWrapMode.Clamp;
                texture2d.LoadImage(bytes);
                Sprite imageSprite = Sprite.Create(texture2d, new Rect(0.0f, 0.0f, 512f, 512f), new Vector2());
                GameObject imageObj = new GameObject("Image");
                imageObj.AddComponent<RectTransform>();
                imageObj.AddComponent<Image>();
                imageObj.GetComponent<Image>().sprite = imageSprite;
                imageObj.GetComponent<RectTransform>().SetParent(birdThumbs[i].rectTransform.transform, false);
                imageObj.GetComponent<RectTransform>().localPosition = new Vector3();
                imageObj.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                // Only slots that pass both checks get thumbBG; slots without a save keep whatever
                // sprite they were given in the editor.
                birdThumbs[i].sprite = thumbBG;
                imageObj.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            }
        }
    }

    /// <summary>
    /// Repeats the animal steps for butterflyThumbs and TattooCategories.Butterfly; for example the
    /// slot at index 0 is filled from Butterfly1.ftds once save 1 exists.
    /// </summary>
    public void LoadButterflyThumbs()
    {
        for (int i = 0; i < butterflyThumbs.Count; i++)
        {
            if (TattooSaveStateManager.DataExists(TattooCategories.Butterfly, i + 1) && butterflyThumbs[i].transform.childCount == 0)
            {
                byte[] bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + TattooCategories.Butterfly.ToString() + (i + 1).ToString() + ".ftds");
                Texture2D texture2d = new Texture2D(512, 512);
                texture2d.wrapMode = TextureWrapMode.Clamp;
                texture2d.LoadImage(bytes);
                Sprite imageSprite = Sprite.Create(texture2d, new Rect(0.0f, 0.0f, 512f, 512f), new Vector2());
                GameObject imageObj = new GameObject("Image");
                imageObj.AddComponent<RectTransform>();
                imageObj.AddComponent<Image>();
                imageObj.GetComponent<Image>().sprite = imageSprite;
                imageObj.GetComponent<RectTransform>().SetParent(butterflyThumbs[i].rectTransform.transform, false);
                imageObj.GetComponent<RectTransform>().localPosition = new Vector3();
                imageObj.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                butterflyThumbs[i].sprite = thumbBG;
                imageObj.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            }
        }
    }

    /// <summary>
    /// Fills fantasyThumbs from Fantasy&lt;n&gt;.ftds. Each slot that passes the checks gets its
    /// own new Texture2D and Sprite; nothing is shared between slots.
    /// </summary>
    public void LoadFantasyThumbs()
    {
        for (int i = 0; i < fantasyThumbs.Count; i++)
        {
            if (TattooSaveStateManager.DataExists(TattooCategories.Fantasy, i + 1) && fantasyThumbs[i].transform.childCount == 0)
            {
                byte[] bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + TattooCategories.Fantasy.ToString() + (i + 1).ToString() + ".ftds");
                Texture2D texture2d = new Texture2D(512, 512);
                texture2d.wrapMode = TextureWrapMode.Clamp;
                texture2d.LoadImage(bytes);
                Sprite imageSprite = Sprite.Create(texture2d, new Rect(0.0f, 0.0f, 512f, 512f), new Vector2());
                GameObject imageObj = new GameObject("Image");
                imageObj.AddComponent<RectTransform>();
                imageObj.AddComponent<Image>();
                imageObj.GetComponent<Image>().sprite = imageSprite;
                imageObj.GetComponent<RectTransform>().SetParent(fantasyThumbs[i].rectTransform.transform, false);
                imageObj.GetComponent<RectTransform>().localPosition = new Vector3();
                imageObj.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                fantasyThumbs[i].sprite = thumbBG;
                imageObj.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            }
        }
    }

    /// <summary>
    /// Fills flowerThumbs from Flower&lt;n&gt;.ftds under the same rules: DataExists must report
    /// save i + 1 and the slot must have no children, otherwise the slot is untouched.
    /// </summary>
    public void LoadFlowerThumbs()
    {
        for (int i = 0; i < flowerThumbs.Count; i++)
        {
            if (TattooSaveStateManager.DataExists(TattooCategories.Flower, i + 1) && flowerThumbs[i].transform.childCount == 0)
            {
                byte[] bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + TattooCategories.Flower.ToString() + (i + 1).ToString() + ".ftds");
                Texture2D texture2d = new Texture2D(512, 512);
                texture2d.wrapMode = TextureWrapMode.Clamp;
                texture2d.LoadImage(bytes);
                Sprite imageSprite = Sprite.Create(texture2d, new Rect(0.0f, 0.0f, 512f, 512f), new Vector2());
                GameObject imageObj = new GameObject("Image");
                imageObj.AddComponent<RectTransform>();
                imageObj.AddComponent<Image>();
                imageObj.GetComponent<Image>().sprite = imageSprite;
                imageObj.GetComponent<RectTransform>().SetParent(flowerThumbs[i].rectTransform.transform, false);
                imageObj.GetComponent<RectTransform>().localPosition = new Vector3();
                imageObj.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                flowerThumbs[i].sprite = thumbBG;
                imageObj.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            }
        }
    }

    /// <summary>
    /// Geometry version of the same loop; with six slots in geometryThumbs, saves 1 through 6 are
    /// checked and save 7 is never looked at, whatever exists on disk.
    /// </summary>
    public void LoadGeometryThumbs()
    {
        for (int i = 0; i < geometryThumbs.Count; i++)
        {
            if (TattooSaveStateManager.DataExists(TattooCategories.Geometry, i + 1) && geometryThumbs[i].transform.childCount == 0)
            {
                byte[] bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + TattooCategories.Geometry.ToString() + (i + 1).ToString() + ".ftds");
                Texture2D texture2d = new Texture2D(512, 512);
                texture2d.wrapMode = TextureWrapMode.Clamp;
                texture2d.LoadImage(bytes);
                Sprite imageSprite = Sprite.Create(texture2d, new Rect(0.0f, 0.0f, 512f, 512f), new Vector2());
                GameObject imageObj = new GameObject("Image");
                imageObj.AddComponent<RectTransform>();
                imageObj.AddComponent<Image>();
                imageObj.GetComponent<Image>().sprite = imageSprite;
                imageObj.GetComponent<RectTransform>().SetParent(geometryThumbs[i].rectTransform.transform, false);
                imageObj.GetComponent<RectTransform>().localPosition = new Vector3();
                imageObj.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                geometryThumbs[i].sprite = thumbBG;
                imageObj.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            }
        }
    }

    /// <summary>
    /// Fills heartThumbs from Heart&lt;n&gt;.ftds; each picture ends up as a 300 by 300 child
    /// centred on its slot, with thumbBG as the slot's own sprite.
    /// </summary>
    public void LoadHeartThumbs()
    {
        for (int i = 0; i < heartThumbs.Count; i++)
        {
            if (TattooSaveStateManager.DataExists(TattooCategories.Heart, i + 1) && heartThumbs[i].transform.childCount == 0)
            {
                byte[] bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + TattooCategories.Heart.ToString() + (i + 1).ToString() + ".ftds");
                Texture2D texture2d = new Texture2D(512, 512);
                texture2d.wrapMode = TextureWrapMode.Clamp;
                texture2d.LoadImage(bytes);
                Sprite imageSprite = Sprite.Create(texture2d, new Rect(0.0f, 0.0f, 512f, 512f), new Vector2());
                GameObject imageObj = new GameObject("Image");
                imageObj.AddComponent<RectTransform>();
                imageObj.AddComponent<Image>();
                imageObj.GetComponent<Image>().sprite = imageSprite;
                imageObj.GetComponent<RectTransform>().SetParent(heartThumbs[i].rectTransform.transform, false);
                imageObj.GetComponent<RectTransform>().localPosition = new Vector3();
                imageObj.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                heartThumbs[i].sprite = thumbBG;
                imageObj.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            }
        }
    }

    /// <summary>
    /// The list is named marineThumbs but the category is TattooCategories.MarineLife, so both the
    /// existence check and the file name use MarineLife, for example MarineLife2.ftds for index 1.
    /// </summary>
    public void LoadMarineThumbs()
    {
        for (int i = 0; i < marineThumbs.Count; i++)
        {
            if (TattooSaveStateManager.DataExists(TattooCategories.MarineLife, i + 1) && marineThumbs[i].transform.childCount == 0)
            {
                byte[] bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + TattooCategories.MarineLife.ToString() + (i + 1).ToString() + ".ftds");
                Texture2D texture2d = new Texture2D(512, 512);
                texture2d.wrapMode = TextureWrapMode.Clamp;
                texture2d.LoadImage(bytes);
                Sprite imageSprite = Sprite.Create(texture2d, new Rect(0.0f, 0.0f, 512f, 512f), new Vector2());
                GameObject imageObj = new GameObject("Image");
                imageObj.AddComponent<RectTransform>();
                imageObj.AddComponent<Image>();
                imageObj.GetComponent<Image>().sprite = imageSprite;
                imageObj.GetComponent<RectTransform>().SetParent(marineThumbs[i].rectTransform.transform, false);
                imageObj.GetComponent<RectTransform>().localPosition = new Vector3();
                imageObj.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                marineThumbs[i].sprite = thumbBG;
                imageObj.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            }
        }
    }

    /// <summary>
    /// Fills skullThumbs from Skull&lt;n&gt;.ftds, skipping slots that already hold a child so
    /// repeated calls add no duplicate pictures.
    /// </summary>
    public void LoadSkullThumbs()
    {
        for (int i = 0; i < skullThumbs.Count; i++)
        {
            if (TattooSaveStateManager.DataExists(TattooCategories.Skull, i + 1) && skullThumbs[i].transform.childCount == 0)
            {
                byte[] bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + TattooCategories.Skull.ToString() + (i + 1).ToString() + ".ftds");
                Texture2D texture2d = new Texture2D(512, 512);
                texture2d.wrapMode = TextureWrapMode.Clamp;
                texture2d.LoadImage(bytes);
                Sprite imageSprite = Sprite.Create(texture2d, new Rect(0.0f, 0.0f, 512f, 512f), new Vector2());
                GameObject imageObj = new GameObject("Image");
                imageObj.AddComponent<RectTransform>();
                imageObj.AddComponent<Image>();
                imageObj.GetComponent<Image>().sprite = imageSprite;
                imageObj.GetComponent<RectTransform>().SetParent(skullThumbs[i].rectTransform.transform, false);
                imageObj.GetComponent<RectTransform>().localPosition = new Vector3();
                imageObj.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                skullThumbs[i].sprite = thumbBG;
                imageObj.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            }
        }
    }

    /// <summary>
    /// Last of the category loaders; fills tribalThumbs from Tribal&lt;n&gt;.ftds with the same
    /// checks, decoding and centred placement as the others.
    /// </summary>
    public void LoadTribalThumbs()
    {
        for (int i = 0; i < tribalThumbs.Count; i++)
        {
            if (TattooSaveStateManager.DataExists(TattooCategories.Tribal, i + 1) && tribalThumbs[i].transform.childCount == 0)
            {
                // Example: index 9 reads Tribal10.ftds; numbers are written without padding, so
                // Tribal1 and Tribal10 are distinct names.
                byte[] bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + TattooCategories.Tribal.ToString() + (i + 1).ToString() + ".ftds");
                Texture2D texture2d = new Texture2D(512, 512);
                texture2d.wrapMode = TextureWrapMode.Clamp;
                texture2d.LoadImage(bytes);
                Sprite imageSprite = Sprite.Create(texture2d, new Rect(0.0f, 0.0f, 512f, 512f), new Vector2());
                GameObject imageObj = new GameObject("Image");
                imageObj.AddComponent<RectTransform>();
                imageObj.AddComponent<Image>();
                imageObj.GetComponent<Image>().sprite = imageSprite;
                imageObj.GetComponent<RectTransform>().SetParent(tribalThumbs[i].rectTransform.transform, false);
                imageObj.GetComponent<RectTransform>().localPosition = new Vector3();
                imageObj.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                tribalThumbs[i].sprite = thumbBG;
                imageObj.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                imageObj.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            }
        }
    }
}
