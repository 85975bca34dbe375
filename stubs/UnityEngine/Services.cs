// Stand-in for the Unity engine's services (Time, Input, Debug, Application, GUI, Random, the
// attributes and WaitForSeconds): not the engine, only the members that src/ and the host call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        public static float realtimeSinceStartup;
        internal static float time;
        internal static bool inFrame;
    }

    public enum KeyCode
    {
        Escape,
        T
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        /// <summary>
        /// The host presses a key for the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            held.Add(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void Log(object message, Object context)
        {
            Console.WriteLine(message + " " + context);
        }
    }

    /// <summary>
    /// Nothing is opened or quit: the calls are printed and recorded.
    /// </summary>
    public static class Application
    {
        public static string openedURL;
        public static bool quitCalled;

        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("Application.OpenURL " + url);
        }

        public static void Quit()
        {
            quitCalled = true;
            Console.WriteLine("Application.Quit");
        }
    }

    public static class GUI
    {
        public static bool enabled = true;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// The upper bound is left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class PropertyAttribute : Attribute
    {
    }

    public class TooltipAttribute : PropertyAttribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }
}
