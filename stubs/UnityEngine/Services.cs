// Stand-in for the Unity engine's services (not the engine): time, input, saved settings, the
// platform, the console, render settings, scene loading and the UI components the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        public static int frameCount { get; internal set; }

        /// <summary>Real time: it runs on at time scale 0.</summary>
        public static float realtimeSinceStartup { get; internal set; }

        internal static void Reset()
        {
            time = deltaTime = realtimeSinceStartup = 0;
            timeScale = 1;
        }
    }

    public enum KeyCode
    {
        I = 105
    }

    /// <summary>SetAxis and ReleaseKey stand in for the player.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();
        static readonly Dictionary<KeyCode, int> _releases = new Dictionary<KeyCode, int>();

        /// <summary>
        /// An axis that was never set gives 0 here; Unity throws an ArgumentException for an axis
        /// missing from its input settings.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            return _axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        /// <summary>True only in the frame after ReleaseKey.</summary>
        public static bool GetKeyUp(KeyCode key)
        {
            return _releases.TryGetValue(key, out int frame) && frame == Time.frameCount;
        }

        public static void SetAxis(string axisName, float value)
        {
            _axes[axisName] = value;
        }

        public static void ReleaseKey(KeyCode key)
        {
            _releases[key] = Time.frameCount + 1;
        }

        internal static void Reset()
        {
            _axes.Clear();
            _releases.Clear();
        }
    }

    /// <summary>Kept in a file beside the program, so a saved setting survives a restart.</summary>
    public static class PlayerPrefs
    {
        static readonly string _file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, string> _values = File.Exists(_file)
            ? File.ReadAllLines(_file).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key)
        {
            return _values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            _values[key] = value.ToString();
        }

        public static string GetString(string key, string defaultValue)
        {
            return _values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            _values[key] = value;
        }

        public static void DeleteAll()
        {
            _values.Clear();
        }

        public static void Save()
        {
            File.WriteAllLines(_file, _values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        IPhonePlayer = 8,
        LinuxPlayer = 13
    }

    public static class Application
    {
        /// <summary>A test may set another device; Engine.Reset sets it back.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Writes to standard output just as Log does, where Unity records the message as an error
        /// in its console.
        /// </summary>
        public static void LogError(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum FogMode
    {
        Linear = 1,
        Exponential,
        ExponentialSquared
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
        public static float fogDensity;
        public static FogMode fogMode;
        public static Material skybox;

        static RenderSettings()
        {
            Reset();
        }

        /// <summary>Unity's defaults for a new scene.</summary>
        internal static void Reset()
        {
            fog = false;
            fogColor = new Color(0.5f, 0.5f, 0.5f, 1);
            fogDensity = 0.01f;
            fogMode = FogMode.ExponentialSquared;
            skybox = new Material();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>No scene file is read: the new scene starts empty.</summary>
    public static class SceneManager
    {
        static Scene _active;

        public static Scene GetActiveScene()
        {
            return _active;
        }

        /// <summary>
        /// The name changes and the objects are unloaded at once, and any name is accepted; Unity
        /// completes the load in the next frame and loads only scenes that are in the build.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            _active.name = sceneName;
            Engine.UnloadScene();
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Text : Behaviour
    {
        public string text;
    }

    [RequireComponent(typeof(RectTransform))]
    public class Image : Behaviour
    {
        float _fillAmount = 1;

        public float fillAmount
        {
            get { return _fillAmount; }
            set { _fillAmount = Math.Clamp(value, 0, 1); }
        }
    }
}
