// Stand-in for the Unity engine's runtime services (UnityEngine): time, input, prefs, application,
// screen, debug log, immediate-mode labels and the inspector attributes. Input comes from the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        /// <summary>Scaled time added up since the start.</summary>
        public static float time { get { return (float)Engine.now; } }
        /// <summary>Starts at 1 and survives scene loads.</summary>
        public static float timeScale = 1f;
    }

    public enum KeyCode { None, D, Escape, LeftArrow, RightArrow, Mouse0 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Touch[] touches = new Touch[0];
        internal static Vector3 mousePosition;
        public static Vector3 acceleration { get; internal set; }
        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index) { return touches[index]; }
        /// <summary>True every frame the key is held.</summary>
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKey(string name) { return GetKey((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }
        /// <summary>True only on the frame the key went down.</summary>
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static float GetAxis(string axisName)
        {
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            held.Clear();
            axes.Clear();
            touches = new Touch[0];
            mousePosition = Vector3.zero;
            acceleration = Vector3.zero;
        }
    }

    /// <summary>Kept in memory, across scene loads.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object v;
            return values.TryGetValue(key, out v) && v is float f ? f : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>The loaded scene's index in the host's list of scenes.</summary>
        public static int loadedLevel { get; internal set; }
        public static bool isEditor { get { return EngineHost.runAsEditor; } }
        public static bool isPlaying { get { return !EngineHost.runAsEditor; } }
        /// <summary>For the host to read: whether Quit was called, and the last address OpenURL was given.</summary>
        public static bool quitRequested { get; internal set; }
        public static string openedURL { get; internal set; }

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.pendingScene = name; }
        public static void LoadLevel(int index) { LoadLevel(EngineHost.scenes[index]); }
        public static void LoadLevelAsync(string name) { LoadLevel(name); }
        public static void Quit() { quitRequested = true; }
        public static void OpenURL(string url) { openedURL = url; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public static class GUI
    {
        /// <summary>The labels drawn this frame, for the host to read.</summary>
        public static readonly List<string> drawnLabels = new List<string>();
        public static void Label(Rect position, string text, GUIStyle style) { drawnLabels.Add(text); }
    }

    public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }
    public sealed class ExecuteInEditMode : Attribute { }

    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
