// Stand-in for Unity's runtime services (Time, Input, Application, Screen, PlayerPrefs,
// SceneManager): not Unity. The host in UnityStandIn.Host sets what the player would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.Events;
using UnityStandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        internal static float frameDeltaTime;
        public static int frameCount { get; internal set; }

        /// <summary>
        /// The scaled time of this frame; inside FixedUpdate, the fixed step.
        /// </summary>
        public static float deltaTime => Host.inFixedStep ? fixedDeltaTime : frameDeltaTime;
    }

    public enum KeyCode
    {
        Space, Escape, UpArrow, DownArrow, RightArrow, LeftArrow,
        Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
        public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out var v) ? v : 0;
    }

    public enum RuntimePlatform
    {
        WindowsPlayer, WebGLPlayer
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>
        /// The Windows player unless the host sets another.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    /// <summary>
    /// Kept in a file, one key a line, so that a later run reads what an earlier one saved.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file = "PlayerPrefs.prefs";

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split('\t');
                values[parts[0]] = parts[1] == "int"
                    ? int.Parse(parts[2], CultureInfo.InvariantCulture)
                    : (object)float.Parse(parts[2], CultureInfo.InvariantCulture);
            }
        }

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in values)
                lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "float") + "\t"
                    + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(file, lines);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    /// <summary>
    /// LoadScene takes effect at the end of the frame: the live objects go, the active scene takes
    /// the name and sceneLoaded tells the host, which lays the scene.
    /// </summary>
    public static class SceneManager
    {
        static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) => Host.sceneToLoad = sceneName;
        public static Scene GetActiveScene() => active;
        public static Scene GetSceneAt(int index) => active;

        internal static void Reset()
        {
            active = new Scene { name = "" };
            sceneLoaded = null;
        }

        internal static void Loaded(string sceneName)
        {
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
