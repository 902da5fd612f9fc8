// The example that starts the game: does the engine's part (loads the boot scene, runs the frames) and feeds
// the player's input from standard input, one command a line (see README).
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--data") Application.persistentDataPath = args[i + 1];
            else if (args[i] == "--lang") Application.systemLanguage = Enum.Parse<SystemLanguage>(args[i + 1], true);
            else { Console.Error.WriteLine("usage: TattooHost [--data DIR] [--lang LANGUAGE]"); return 2; }
        }
        Scenes.RegisterAll();
        Commands.Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            if (!Commands.Run(line)) break;
        return 0;
    }
}
