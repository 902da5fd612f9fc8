// The main menu (map of customers, story, free play), the Tutorial overlay and the permission popup prefab.
using System;
using System.Collections.Generic;
using System.Linq;
using BitBenderGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RegisterMenu()
    {
        Engine.RegisterScene("MainMenu", BuildMainMenu);
        Engine.RegisterScene("Tutorial", BuildTutorial);
        // PermissionPopup is registered as a prefab: its builder returns the root object instead
        // of building a scene.
        Engine.RegisterPrefab("PermissionPopup", BuildPermissionPopup);
    }

    /// <summary>
    /// Calls make with 0 to count - 1 in order, so the streets built with Many(5, ...) are named
    /// Street1 to Street5.
    /// </summary>
    static T[] Many<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(make).ToArray();

    static Button ImageButton(string name, Transform parent) => Obj(name, parent, typeof(Image), typeof(Button), typeof(Animation)).GetComponent<Button>();

    /// <summary>The customer's face, name, profession and wish, shown on the given card; one face per customer.</summary>
    static DynamicCustomerFaceLoader CustomerFaces(Transform parent, Transform card)
    {
        // Each list gets one entry placed on the given card, and the sprite list gets 100 null
        // entries so indexes 0 to 99 exist; TattooSelection passes its canvas as both parent and
        // card.
        var faces = Add<DynamicCustomerFaceLoader>("CustomerFaces", parent);
        faces.currentCustomerImages.Add(Add<Image>("CustomerFace", card));
        faces.customerNameTexts.Add(Add<Text>("CustomerName", card));
        faces.customerProfessionTexts.Add(Add<Text>("CustomerProfession", card));
        faces.customerTattooDescriptions.Add(Add<Text>("TattooDescription", card));
        faces.allCustomerSprites.AddRange(new Sprite[100]);
        return faces;
    }

    static void BuildMainMenu()
    {
        var canvas = Canvas();
        // A second canvas made without Canvas(), so the scene keeps a single Main Camera.
        Obj("Canvas_Static", null, typeof(RectTransform), typeof(Canvas));
        Obj("EventSystem", null, typeof(EventSystem), typeof(dpi));
        Add<IAPHelper>("IAPHelper");
        var menu = Add<MainMenu>("MainMenu", canvas);
        // The touch camera goes on the Main Camera that Canvas() made above.
        menu.touchControl = Camera.main.gameObject.AddComponent<MobileTouchCamera>();
        // Screen i is named after the enum value cast from i, so indexing by (int)value, as the
        // next line does, reaches that value's screen.
        menu.mainMenuSubScreens = Many(Enum.GetValues<MainMenuSubScreensEnum>().Length, i => Hidden(((MainMenuSubScreensEnum)i).ToString(), canvas));
        // The streets, services button, gallery and street handler go under the GameMode screen
        // and show only with it.
        var map = menu.mainMenuSubScreens[(int)MainMenuSubScreensEnum.GameMode].transform;

        menu.storyScreen = Hidden("StoryScreen", canvas);
        menu.storyScreen.AddComponent<StoryLocalization>();
        menu.PanelCareer = Hidden("PanelCareer", canvas);
        menu.PanelFreePlay = Hidden("PanelFreePlay", canvas);
        menu.streetButtons = Many(5, i => ImageButton("Street" + (i + 1), map));
        menu.ServicesButton = ImageButton("ServicesButton", map);
        // Each name must match a public field of MainMenu: GetField returns null for any other
        // name and SetValue then throws.
        foreach (var popup in new[] { "rateUsCard", "popupMoreClientStarsRequired", "popupCompleteCustomers", "freeplayContinuePopup", "streetLockPopup", "streetAccessPopup" })
            typeof(MainMenu).GetField(popup).SetValue(menu, Hidden(popup, canvas));
        menu.customerLockPopup = Hidden("customerLockPopup", canvas);
        menu.customerLockPopup.AddComponent<CustomerLockPopupLocalize>();
        menu.freeplayLockPopup = Hidden("freeplayLockPopup", canvas);
        menu.freeplayLockPopup.AddComponent<FreeplayLockPopupLocalize>();
        menu.freeplayPopupStarCount = Add<Text>("freeplayPopupStarCount", menu.freeplayLockPopup.transform);
        // These lines read popups that the reflection loop above stored, so they must come after
        // it.
        menu.popupMoreStarsText = Add<Text>("popupMoreStarsText", menu.popupMoreClientStarsRequired.transform);
        menu.streetNameText = Add<Text>("streetNameText", menu.streetAccessPopup.transform);
        menu.streetAccessText = Add<Text>("streetAccessText", menu.streetAccessPopup.transform);
        // Five texts under the street lock popup, each stored in the MainMenu field of the same
        // name.
        foreach (var text in new[] { "streetLockPopupStarRequirement", "streetLockPopupHeader", "streetLockPopupSubject", "lockedPurchaseScreenText01", "lockedPurchaseScreenText02" })
            typeof(MainMenu).GetField(text).SetValue(menu, Add<Text>(text, menu.streetLockPopup.transform));
        menu.streetLockPopupImage = Add<Image>("streetLockPopupImage", menu.streetLockPopup.transform);

        // the customer card shows the chosen customer's face, name, profession and wish
        menu.customerCard = Hidden("customerCard", canvas);
        var card = menu.customerCard.transform;
        // The same loader is kept by the menu and, below, by the gallery.
        var faces = menu.faceLoader = CustomerFaces(canvas, card);

        // the hundred customers on the map (the street handler shows seven at a time): a face, then the name, under one slot
        var gallery = menu.customerStarsManager = Add<ShowCustomerStars>("CustomerGallery", map);
        for (int i = 0; i < gallery.customers.Length; i++)
        {
            // Each holder starts hidden; the Parent image, the Slot with Face and Name, and five
            // stars hang under it.
            var holder = Hidden("Customer" + (i + 1), gallery.transform);
            var star = gallery.customers[i] = new CustomerStar();
            star.CustomerParents = Obj("Parent", holder.transform, typeof(Image), typeof(Animator)).GetComponent<Image>();
            var slot = Obj("Slot", holder.transform);
            // Name sits two levels below its holder (Name, Slot, CustomerN), which is how the
            // street handler's list finds each holder.
            Add<Image>("Face", slot.transform);
            star.CustomerName = Add<Text>("Name", slot.transform);
            star.customerStars = Many(5, s => Add<Image>("Star" + (s + 1), holder.transform));
        }
        // One null face and one null locked sprite per customer index, 0 to 99.
        gallery.customerFaces.AddRange(new Image[100]);
        gallery.customerLockedSprites.AddRange(new Sprite[100]);
        gallery.faceLoader = faces;

        // Its customers list below holds one holder per gallery entry followed by six blanks, 106
        // entries for a hundred customers.
        var street = Add<CustomerStreetHandler>("CustomerStreet", map);
        street.customerSpawnPositions = Many(7, i => Add<RectTransform>("Spawn" + i, street.transform));
        // Seven spawn points, seven allocation flags and seven camera positions: one of each per
        // street slot.
        street.isPositionAllocated = new bool[7];
        // blank slots past the hundredth: the seven spawn points are filled from any attended count up to 99
        street.customers = gallery.customers.Select(c => c.CustomerName.transform.parent.parent.gameObject)
            .Concat(Many(6, i => Hidden("BlankCustomer" + (i + 1), street.transform))).ToArray();
        street.cameraPos = new Vector3[7];
        street.customerLocks = gallery;

        var thumbs = menu.freeThumbLoader = Add<FreeplayThumbLoader>("FreeplayThumbs", canvas);
        var locks = menu.freeplayLockMan = Add<FreeplayLockManager>("FreeplayLocks", canvas);
        foreach (var category in new[] { "animal", "bird", "butterfly", "fantasy", "flower", "geometry", "heart", "marine", "skull", "tribal" })
        {
            // Each page is the first sub-screen whose lower-case name starts with freeplay and the
            // category's first four letters, so flower looks for freeplayflow; First throws when
            // none matches.
            var page = menu.mainMenuSubScreens.First(s => s.name.ToLower().StartsWith("freeplay" + category.Substring(0, 4))).transform;
            // Ten active slots per category (flower1 to flower10), hidden only through their page.
            var slots = Many(10, i => Obj(category + (i + 1), page, typeof(Image), typeof(Button)));
            ((List<Image>)typeof(FreeplayThumbLoader).GetField(category + "Thumbs").GetValue(thumbs)).AddRange(slots.Select(s => s.GetComponent<Image>()));
            // The buttons go to the first public Button[] field of FreeplayLockManager whose name
            // starts with the same four letters, for flower the one starting with flow.
            typeof(FreeplayLockManager).GetFields().First(f => f.Name.StartsWith(category.Substring(0, 4)) && f.FieldType == typeof(Button[]))
                .SetValue(locks, slots.Select(s => s.GetComponent<Button>()).ToArray());
        }
        // The unlock cost text hangs under a hidden badge, so it shows only when the badge does.
        locks.freeplayUnlockText = Add<Text>("FreeplayUnlockCost", Hidden("FreeplayUnlockCostBadge", canvas).transform);

        menu.mapHandler = Obj("MapBackground", canvas, typeof(Image), typeof(MapBGHandler)).GetComponent<MapBGHandler>();
        menu.mapHandler.Backgrounds = new Sprite[5];
    }

    static void BuildTutorial()
    {
        // Made without Canvas(), like the feedback canvas, so no second Main Camera appears.
        var canvas = Obj("TutorialCanvas", null, typeof(RectTransform), typeof(Canvas)).transform;
        var player = Add<TutorialPlayer>("TutorialPlayer", canvas);
        var texts = player.gameObject.AddComponent<TutorialLocalization>();
        for (int i = 0; i < 11; i++)
        {
            // TutorialScreens grows with each Add, while tutorialTexts is written by index, so it
            // must already hold at least eleven entries; text i goes under screen i.
            player.TutorialScreens.Add(Hidden("TutorialScreen" + (i + 1), canvas));
            texts.tutorialTexts[i] = Add<Text>("TutorialText" + (i + 1), player.TutorialScreens[i].transform);
        }
    }

    static GameObject BuildPermissionPopup()
    {
        // The prefab's root has a RectTransform and sits under no canvas; the Title, Body and
        // Button texts are its children and fill the popup script's fields.
        var popup = Obj("PermissionPopup", null, typeof(RectTransform), typeof(PermissionsPopupScript));
        var script = popup.GetComponent<PermissionsPopupScript>();
        script.popupTitleText = Add<Text>("Title", popup.transform);
        script.popupBodyText = Add<Text>("Body", popup.transform);
        script.popupButtonText = Add<Text>("Button", popup.transform);
        return popup;
    }
}
