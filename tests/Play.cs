// Test helper: starts the game as the host does (its scenes, its boot) in a fresh data folder and records what
// it prints; commands are the host's own.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One instance is one launch of the game. Dispose it to restore the console, stop any server and
/// fail on logged errors.
/// </summary>
public sealed class Play : IDisposable
{
    /// <summary>
    /// The real console, captured once, is what Dispose puts back.
    /// </summary>
    static readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// This stays null for an offline launch.
    /// </summary>
    Process server;

    /// <summary>A new install: empty data folder, the given language, offline unless a server init file is given.</summary>
    public Play(SystemLanguage language = SystemLanguage.English, string initJson = null, string dataFolder = null)
    {
        // Redirecting the console first means everything the game prints lands in Output.
        Console.SetOut(output);
        // The launch is offline unless `StartServer` sets this variable again.
        Environment.SetEnvironmentVariable("GAME_SERVER", null);
        if (initJson != null) StartServer(initJson);
        // A given folder reuses an earlier install. Otherwise a new temp folder is a new install.
        DataFolder = dataFolder ?? Directory.CreateTempSubdirectory("tattoo-test").FullName;
        Engine.Reset();
        FreshStatics();
        Application.persistentDataPath = DataFolder;
        Application.systemLanguage = language;
        Application.OpenedUrls.Clear();
        Scenes.RegisterAll();
        Commands.Start();
    }

    /// <summary>Each test is a new launch: the game's static fields go back to their first values.</summary>
    static Dictionary<FieldInfo, object> launchStatics;
    static void FreshStatics()
    {
        // Open generic types are skipped, and `DeclaredOnly` reads each field once, from its own
        // type.
        var fields = typeof(GameplayConstants).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly);
        if (launchStatics == null)
        {
            launchStatics = new Dictionary<FieldInfo, object>();
            // The first call stores copies, so later changes cannot reach the snapshot.
            foreach (var f in fields) launchStatics[f] = Copy(f.GetValue(null));
        }
        // Every launch gets its own copy of each snapshot value. For example, an array changed by
        // one test is replaced by a fresh clone for the next.
        foreach (var (f, v) in launchStatics) f.SetValue(null, Copy(v));
    }
    /// <summary>
    /// Arrays and other cloneables are cloned shallowly. Generic collections are rebuilt through
    /// their copy constructor. Strings and other values are kept as they are.
    /// </summary>
    static object Copy(object v) => v is ICloneable c && !(v is string) ? c.Clone()
        : v != null && v.GetType().IsGenericType && v is System.Collections.ICollection ? Activator.CreateInstance(v.GetType(), v) : v;

    public string DataFolder { get; }
    public string Output => output.ToString();

    public void Do(params string[] commands)
    {
        // Commands run one after another in the given order, through the host's command runner.
        foreach (var c in commands) Commands.Run(c);
    }

    /// <summary>
    /// Components are looked up by type name. Tests expect null when none exists.
    /// </summary>
    public T Find<T>() where T : Component => (T)Engine.FindComponent(typeof(T).Name);

    void StartServer(string initJson)
    {
        // Port 0 lets the system pick a free port. The listener is stopped so the server can take
        // that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // The init JSON goes to a temp file whose path is passed to the server.
        var init = Path.GetTempFileName();
        File.WriteAllText(init, initJson);
        server = Process.Start(new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "GameServer.dll")}\" --port {port} --init \"{init}\"")
        {
            RedirectStandardOutput = true,
            UseShellExecute = false,
        });
        ServerOutput = new StringWriter();
        // The server's lines arrive on another thread and are written under a lock.
        server.OutputDataReceived += (_, e) => { if (e.Data != null) lock (ServerOutput) ServerOutput.WriteLine(e.Data); };
        server.BeginOutputReadLine();
        // The test waits up to 100 × 100 ms (10 s) for the server to print "listening".
        for (int i = 0; i < 100 && !ServerOutput.ToString().Contains("listening"); i++) System.Threading.Thread.Sleep(100);
        // The game reads the server address from this variable.
        Environment.SetEnvironmentVariable("GAME_SERVER", $"http://127.0.0.1:{port}");
    }

    public StringWriter ServerOutput { get; private set; }

    public void Dispose()
    {
        Console.SetOut(console);
        Environment.SetEnvironmentVariable("GAME_SERVER", null);
        if (server != null && !server.HasExited) server.Kill();
        // Any error the engine recorded fails the test, even when its own assertions passed.
        Assert.Empty(Engine.Errors);
    }
}
