// Scenes of the services area: the development screens AdTest and WriteTattoosToFile. The services that live
// across scenes (push, local notifications, device size, the promo cache) are in Boot.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;

public static partial class Scenes
{
    static void RegisterServices()
    {
        Engine.RegisterScene("AdTest", BuildAdTest);
        Engine.RegisterScene("WriteTattoosToFile", BuildWriteTattoosToFile);
    }

    /// <summary>Development screen: buttons that request and show ads, texts with AdMaker's flags.</summary>
    static void BuildAdTest()
    {
        var canvas = Canvas();
        Obj("EventSystem", null, typeof(EventSystem), typeof(dpi));
        Add<AdTest>("AdTest", canvas);
    }

    /// <summary>
    /// Development tool: writes the transforms of ten tattoo planes to Assets/Resources/DataFiles under the
    /// working directory (the Unity project's folder, where the editor ran it).
    /// </summary>
    static void BuildWriteTattoosToFile()
    {
        var canvas = Canvas();
        Directory.CreateDirectory("Assets/Resources/DataFiles");
        var writer = Add<WriteTattoosToFile>("WriteTattoosToFile", canvas);
        writer.tattooObjects = new List<Renderer>(new Renderer[10]);
    }
}
