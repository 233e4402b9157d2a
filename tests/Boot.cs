using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The shared start of a test: a launch of the game through the host, with PlayerPrefs in a temporary file
// that lives as long as the test, and the host's typed commands.
public abstract class Boot : IDisposable
{
    protected readonly string prefs = Path.GetTempFileName();

    protected Boot()
    {
        File.Delete(prefs);
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }

    /// <summary>A launch (scene 0, then the menu after Config's load).</summary>
    protected void Launch()
    {
        Engine.PrefsPath = prefs;
        Launcher.Boot();
        Engine.Run(1f);
    }

    /// <summary>A launch signed in as the guest (English chosen on a first launch).</summary>
    protected void LaunchAsGuest()
    {
        Launch();
        if (Commands.Find("English") != null)
        {
            Do("click English");
        }
        Do("click Guest");
        Engine.Run(1.5f);
    }

    protected static void Do(string command)
    {
        Commands.Do(command, TextWriter.Null);
    }

    /// <summary>The text of the named active label.</summary>
    protected static string Shown(string name)
    {
        GameObject go = Commands.Find(name);
        return go.GetComponent<TMP_Text>() != null ? go.GetComponent<TMP_Text>().text : go.GetComponent<Text>().text;
    }
}
