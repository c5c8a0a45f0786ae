// Stand-in for Unity's static services (not Unity itself): Time in 1/60 s game-time frames, Input
// as the host sets it, in-memory PlayerPrefs, and Application and Debug as output lines.
using System;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    public static class Time
    {
        public static float time => Engine.frame / 60f;
    }

    public static class Input
    {
        /// <summary>Set by the host for each frame of a drag.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        public static void SetInt(string key, int value) => Engine.prefs[key] = value;
        public static int GetInt(string key) => Engine.prefs.TryGetValue(key, out var v) ? v : 0;
    }

    public static class Application
    {
        public static void OpenURL(string url) => Engine.Print("open URL " + url);

        /// <summary>Marks the run as quit; the host stops reading lines.</summary>
        public static void Quit()
        {
            Engine.Print("quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("log " + message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}
