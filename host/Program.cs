using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game, prints each game state it enters and the game's log, runs it for the given
/// seconds (default until the title screen, at most 30 s) and quits it as a phone would.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "rc-racing");
        Application.logMessageReceived += (condition, stackTrace, type) => Console.WriteLine("[" + type + "] " + condition);

        HostGame.Start(dataPath);
        string shown = null;
        float seconds = args.Length > 0 ? float.Parse(args[0]) : 30;
        Engine.RunUntil(() =>
        {
            if (HostGame.CurrentStateName != shown)
            {
                shown = HostGame.CurrentStateName;
                Console.WriteLine("State: " + shown);
            }
            return args.Length == 0 && shown == "TitleState";
        }, seconds);

        Engine.Quit();
        return shown == "TitleState" || args.Length > 0 ? 0 : 1;
    }
}
