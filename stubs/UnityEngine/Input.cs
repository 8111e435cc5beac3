// Stand-in for the Unity engine, which can't run here: Input from the keys that the host holds in
// a frame, Time, and Debug.Log to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum KeyCode
    {
        C,
        V,
        X,
        Z
    }

    public static class Input
    {
        internal static HashSet<string> Held = new HashSet<string>();
        internal static HashSet<string> HeldBefore = new HashSet<string>();

        public static bool GetKeyDown(KeyCode key)
        {
            return GetKeyDown(key.ToString().ToLowerInvariant());
        }

        public static bool GetKeyDown(string name)
        {
            return Held.Contains(name) && !HeldBefore.Contains(name);
        }

        public static bool GetKeyUp(string name)
        {
            return !Held.Contains(name) && HeldBefore.Contains(name);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return GetKeyDown(buttonName);
        }

        /// <summary>
        /// Horizontal is right minus left, Vertical up minus down, with no smoothing.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal":
                    return (Held.Contains("right") ? 1 : 0) - (Held.Contains("left") ? 1 : 0);
                case "Vertical":
                    return (Held.Contains("up") ? 1 : 0) - (Held.Contains("down") ? 1 : 0);
                default:
                    return 0;
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:0.0}s] {1}", Time.time, message));
        }
    }
}
