// The host's start: what Unity's player does when the game launches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Launcher
{
    /// <summary>The game server's address without the trailing '/', for the scenes' URL fields.</summary>
    public static string ServerUrl;

    public static void Boot()
    {
        Engine.Reset();
        PhotonServerStandIn.Reset();
        ServicesStandIn.Reset();
        Commands.Remotes.Clear();
        ResetGameStatics();
        if (Engine.Backend == null)
        {
            GameServer.ServerStandIn.Start();
        }
        ServerUrl = Engine.Backend.TrimEnd('/');
        Engine.SceneBuilder = index =>
        {
            switch (index)
            {
                case 0:
                    StartScene.Build();
                    break;
                case 1:
                    MainMenuScene.Build();
                    break;
                case 2:
                    GameScene.Build();
                    break;
            }
        };
        Engine.LoadFirstScene();
    }

    static Dictionary<FieldInfo, object> initialStatics;

    /// <summary>
    /// A launch starts the game's classes afresh: their static fields go back to the values they had before
    /// the first launch ran, as in a new process (tests boot several times in one).
    /// </summary>
    static void ResetGameStatics()
    {
        if (initialStatics == null)
        {
            initialStatics = new Dictionary<FieldInfo, object>();
            foreach (Type type in typeof(Config).Assembly.GetTypes())
            {
                if (type.ContainsGenericParameters)
                {
                    continue;
                }
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsLiteral && !field.IsInitOnly)
                    {
                        initialStatics[field] = Copy(field.GetValue(null));
                    }
                }
            }
            return;
        }
        foreach (KeyValuePair<FieldInfo, object> pair in initialStatics)
        {
            pair.Key.SetValue(null, Copy(pair.Value));
        }
    }

    static object Copy(object value)
    {
        if (value is Array)
        {
            return ((Array)value).Clone();
        }
        if (value is IList && value.GetType().IsGenericType)
        {
            IList list = (IList)Activator.CreateInstance(value.GetType());
            foreach (object item in (IList)value)
            {
                list.Add(item);
            }
            return list;
        }
        return value;
    }
}
