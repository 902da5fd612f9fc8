// The game's scenes as the engine stand-in builds them: each builder makes the objects and components the scene
// holds, in the order their Start must run; every serialized field left empty is filled by the engine.
// Objects that a scene shows only later (popups) are made here inactive, as in the editor.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public const string Boot = "Boot";

    public static void RegisterAll()
    {
        Engine.RegisterScene(Boot, BuildBoot);
        Engine.RegisterScene("Intro", BuildIntro);
        RegisterMenu();
        RegisterGameOver();
        RegisterSelection();
        RegisterServices();
        RegisterGameplay();
    }

    /// <summary>A new object holding the given components, under parent when one is given.</summary>
    public static GameObject Obj(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component => Obj(name, parent).AddComponent<T>();

    public static GameObject Hidden(string name, Transform parent)
    {
        var go = Obj(name, parent);
        go.SetActive(false);
        return go;
    }

    public static Transform Canvas(string name = "Canvas")
    {
        var camera = Obj("Main Camera", null, typeof(Camera));
        camera.tag = "MainCamera";
        return Obj(name, null, typeof(RectTransform), typeof(Canvas)).transform;
    }

    /// <summary>The boot scene: first-run setup, remote tuning, data loading and the services that live on.</summary>
    static void BuildBoot()
    {
        Canvas();
        Add<Initializer>("Initializer");
        Add<CustomerDataLoader>("CustomerDataLoader");
        Add<TattooUnlockCostsReader>("TattooUnlockCostsReader");
        Obj("SoundMan", null, typeof(AudioSource), typeof(SoundManager));
        Add<AdMaker>("AdMaker");
        Add<GooglePlus>("GooglePlus");
        Add<FetchInterstitialLinkData>("FetchInterstitialLinkData");
        // DeviceSize keeps this object across scenes, so push keeps listening
        Obj("Services", null, typeof(DeviceSize), typeof(PNS), typeof(IOSPNS), typeof(LocalNotificationManager));
        Add<YoyoImageCache>("YoyoCache");
    }

    static void BuildIntro()
    {
        var canvas = Canvas();
        var intro = Add<Intro>("Intro", canvas);
        intro.exitPopup = Hidden("ExitPopup", canvas);
    }
}
