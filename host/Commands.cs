// The host's commands: each acts as the player would (a button wired in the scene, the back key, a touch)
// and then runs frames, so the game answers before the next command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>Boots the game at its boot scene and lets it run its first second.</summary>
    public static void Start()
    {
        Engine.Boot(Scenes.Boot);
        Engine.Run(1f);
    }

    /// <summary>Runs one command; false for quit.</summary>
    public static bool Run(string line)
    {
        var parts = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0 || parts[0].StartsWith("#")) return true;
        switch (parts[0])
        {
            case "tap": Tap(parts[1], parts.Length > 2 ? string.Join(" ", parts.Skip(2)) : null); Engine.Run(0.1f); break;
            case "key": Input.PressKey(Enum.Parse<KeyCode>(parts[1], true)); Engine.Run(0.1f); break;
            case "touch":
                Input.PointerDown(F(parts[1]), F(parts[2])); Engine.Frame();
                Input.PointerUp(); Engine.Run(0.1f);
                break;
            case "drag":
                Input.PointerDown(F(parts[1]), F(parts[2])); Engine.Frame();
                for (int i = 1; i <= 10; i++)
                {
                    Input.PointerMove(F(parts[1]) + (F(parts[3]) - F(parts[1])) * i / 10, F(parts[2]) + (F(parts[4]) - F(parts[2])) * i / 10);
                    Engine.Frame();
                }
                Input.PointerUp(); Engine.Run(0.1f);
                break;
            case "wait": Engine.Run(F(parts[1])); break;
            case "load": SceneManager.LoadScene(parts[1]); Engine.Run(0.1f); break;
            case "set": Set(parts[1], string.Join(" ", parts.Skip(2))); Engine.Run(0.1f); break;
            case "show": Show(); break;
            case "push": Push(parts); Engine.Run(0.1f); break;
            case "quit": return false;
            default: Console.WriteLine("unknown command: " + parts[0]); break;
        }
        return !Engine.QuitRequested;
    }

    /// <summary>A push notification arrives: push BADGE OPEN_URL MESSAGE...</summary>
    static void Push(string[] parts) => Engine.Guard(() =>
    {
        Prime31.GoogleCloudMessaging.Deliver(new Dictionary<string, object>
            { { "badge", parts[1] }, { "open_url", parts[2] }, { "message", string.Join(" ", parts.Skip(3)) } });
        return null;
    });

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Calls a public method on the live component, as a button's OnClick does.</summary>
    public static void Tap(string target, string arg)
    {
        var dot = target.LastIndexOf('.');
        var component = Engine.FindComponent(target.Substring(0, dot));
        if (component == null) { Console.WriteLine($"no {target.Substring(0, dot)} on screen"); return; }
        var method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(m => m.Name == target.Substring(dot + 1) && m.GetParameters().Length == (arg == null ? 0 : 1));
        if (method == null) { Console.WriteLine($"no {target} to tap"); return; }
        var button = Engine.LiveComponents().OfType<Button>().FirstOrDefault(b => b.onClick.Calls(component, method.Name));
        if (button != null && !button.interactable) { Console.WriteLine($"button {button.name} is disabled: {target} not tapped"); return; }
        object[] values = arg == null ? null : new[] { Convert(arg, method.GetParameters()[0].ParameterType) };
        Engine.Guard(() => method.Invoke(method.IsStatic ? null : component, values));
    }

    /// <summary>Types into the named input field, or picks an entry (by index) of the named dropdown.</summary>
    static void Set(string name, string value)
    {
        var go = GameObject.Find(name);
        if (go?.GetComponent<InputField>() is InputField field) field.text = value;
        else if (go?.GetComponent<Dropdown>() is Dropdown dropdown) dropdown.value = int.Parse(value);
        else Console.WriteLine($"no input field or dropdown {name} on screen");
    }

    static object Convert(string arg, Type t)
    {
        if (t == typeof(int)) return int.Parse(arg);
        if (t == typeof(float)) return F(arg);
        if (t == typeof(bool)) return bool.Parse(arg);
        if (t == typeof(string)) return arg;
        if (t.IsEnum) return Enum.Parse(t, arg);
        // a wired button holds its object even while that object is hidden
        var go = GameObject.Find(arg) ?? Engine.LiveObjects().FirstOrDefault(g => g.name == arg);
        return t == typeof(GameObject) ? go : (object)go?.GetComponent(t);
    }

    /// <summary>Lists the loaded scenes and the texts on screen.</summary>
    public static void Show()
    {
        Console.WriteLine("scenes: " + string.Join(", ", Engine.LoadedScenes) + " (active: " + Engine.ActiveScene + ")");
        var texts = Engine.LiveComponents().OfType<Text>().Where(t => t.isActiveAndEnabled && t.text.Length > 0).ToList();
        foreach (var text in texts.Take(40))
            Console.WriteLine($"  {text.name}: {text.text.Replace("\n", " / ")}");
        if (texts.Count > 40) Console.WriteLine($"  ... and {texts.Count - 40} more texts");
        foreach (var r in Engine.LiveComponents().OfType<Renderer>().Where(r => r.gameObject.activeInHierarchy && r.material.mainTexture != null))
            Console.WriteLine($"  {r.name} shows {r.material.mainTexture.name}");
        foreach (var popup in Engine.LiveObjects().Where(g => g.activeInHierarchy && g.GetComponent<Graphic>() == null && (g.name.Contains("opup") || g.name.Contains("Card"))))
            Console.WriteLine($"  [{popup.name} shown]");
    }
}
