// Stand-in for the Unity engine's host: what the player or editor does around the scripts. The start
// and the tests drive frames, input and scene loads through it.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>The scene names in build order, and the builder of each (null for an empty scene).</summary>
        public static readonly List<string> scenes = new List<string>();
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        /// <summary>Runs as the editor, not in play: Application.isEditor true and isPlaying false.</summary>
        public static bool runAsEditor;

        public static void AddScene(string name, Action build)
        {
            scenes.Add(name);
            builders[name] = build;
        }

        /// <summary>Runs one frame of the given real seconds.</summary>
        public static void Frame(float seconds = 1f / 30f) { Engine.Frame(seconds); }

        /// <summary>Empties the world, time, prefs, input and the stand-ins' state.</summary>
        public static void Reset()
        {
            Engine.Clear();
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            PlayerPrefs.DeleteAll();
            Input.Clear();
            GUI.drawnLabels.Clear();
            Application.loadedLevelName = "";
            Application.loadedLevel = 0;
            Application.quitRequested = false;
            Application.openedURL = null;
            scenes.Clear();
            builders.Clear();
            runAsEditor = false;
            EventSystem.current = null;
            Random.rng = new System.Random(0);
            UnityEngine.Advertisements.Advertisement.Clear();
        }

        public static void Press(KeyCode key)
        {
            Input.held.Add(key);
            Input.down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            Input.held.Remove(key);
            Input.up.Add(key);
        }

        public static void SetMouse(Vector3 position) { Input.mousePosition = position; }
        public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }
        public static void SetTouches(params Touch[] touches) { Input.touches = touches; }
        public static void SetTilt(Vector3 acceleration) { Input.acceleration = acceleration; }
    }
}
