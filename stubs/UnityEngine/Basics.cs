// Stand-in for the Unity engine (UnityEngine): Debug, Time, Application, Screen, Input, attributes. Not the real engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to the console and are dropped while Engine.Quiet is set. Unity writes every
        /// message to its log, with its log type.
        /// </summary>
        static void Write(string text)
        {
            if (!Engine.Quiet)
            {
                Console.WriteLine(text);
            }
        }

        public static void Log(object message)
        {
            Write(message == null ? "Null" : message.ToString());
        }

        public static void LogWarning(object message)
        {
            // The level is shown only as a text prefix on the message. Unity leaves the text
            // unchanged and records the log type separately.
            Write("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Write("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Write("Exception: " + exception);
        }
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.time; } }
        public static float deltaTime { get { return Engine.deltaTime; } }
        public static float realtimeSinceStartup { get { return (float)Engine.unscaledTime; } }
        public static int frameCount { get { return Engine.frameCount; } }

        public static float timeScale
        {
            get { return Engine.timeScale; }
            set { Engine.timeScale = value; }
        }
    }

    public static class Application
    {
        public static bool runInBackground { get; set; }

        [Obsolete("Use SceneManager.GetActiveScene().buildIndex")]
        public static int loadedLevel { get { return Engine.loadedLevel; } }

        [Obsolete("Use SceneManager.GetActiveScene().name")]
        public static string loadedLevelName
        {
            get { return Engine.loadedLevel >= 0 && Engine.loadedLevel < Engine.SceneNames.Length ? Engine.SceneNames[Engine.loadedLevel] : ""; }
        }

        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(int index)
        {
            Engine.RequestScene(index);
        }

        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(string name)
        {
            Engine.RequestScene(name);
        }

        public static void Quit()
        {
            Engine.Quit();
        }

        /// <summary>
        /// The address is only recorded in Engine.OpenedUrls and printed. Unity hands it to the
        /// system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Engine.OpenedUrls.Add(url);
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes that can be assigned. In Unity, width and height are read-only and report
        /// the real screen or window.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static int sleepTimeout { get; set; } = -2;
    }

    public static class Input
    {
        /// <summary>
        /// Returns true for as long as the key is in Engine.keysNow, the same as GetKey. Unity's
        /// GetKeyDown is true only in the frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysNow.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return Engine.keysNow.Contains(key);
        }
    }

    public struct Touch
    {
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    // ---- attributes ----

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
