// The game's start: loads scene 0, runs frames, and plays the commands typed on the standard input.
// Settings (environment): GAME_PREFS (PlayerPrefs file), GAME_BACKEND (game server address; default: the
// server stand-in on a free 127.0.0.1 port), GAME_FB_USER ("id:FirstName" for the sign-in stand-in; empty
// cancels), GAME_SEED (random seed).
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Launcher.Boot();
        Engine.Run(Commands.Settle);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                if (!Commands.Do(line, Console.Out))
                {
                    break;
                }
            }
            catch (Exception e)
            {
                // A bad command (an unknown key, a number that does not parse) is reported; play goes on.
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
        return 0;
    }
}
