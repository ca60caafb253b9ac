// Stand-in for the Unity engine's Time, Input, Screen, Application and PlayerPrefs: the engine
// can't be had here. The host (Engine) sets the input, screen, language and reachability; a level
// load takes effect at the end of the frame; PlayerPrefs.Save writes to the file named by the
// UNITY_PLAYERPREFS_FILE environment variable, or keeps the values in memory without it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The host's frame time times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime => deltaTime;
        public static float time => (float)Engine.time;
        public static float timeScale { get; set; } = 1f;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public enum KeyCode { None, Space, E, S, W, Escape, LeftShift }

    public static class Input
    {
        internal static Touch[] touches_ = new Touch[0];
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static HashSet<string> buttons = new HashSet<string>();
        internal static readonly HashSet<int> mouseDown = new HashSet<int>();

        public static Touch[] touches { get => touches_.ToArray(); internal set => touches_ = value; }
        public static int touchCount => touches_.Length;
        public static Touch GetTouch(int index) => touches_[index];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
        public static bool GetMouseButtonDown(int button) => mouseDown.Contains(button);

        /// <summary>Drops the one-frame input; with all, the held keys and buttons too.</summary>
        internal static void Clear(bool all)
        {
            touches_ = new Touch[0];
            mouseDown.Clear();
            if (all) { keys = new HashSet<KeyCode>(); buttons = new HashSet<string>(); }
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 800;
        public static int height { get; internal set; } = 1280;
    }

    public enum SystemLanguage { English, Japanese, Chinese, Korean, French, German, Spanish, Unknown }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; internal set; } =
            NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>At the end of the frame every object not kept by DontDestroyOnLoad goes, and
        /// loadedLevelName becomes the name. The host builds what the scene holds.</summary>
        public static void LoadLevel(string name) => Engine.RequestLevel(name);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.QuitCount++;
        }

        /// <summary>No browser is opened: the URL is logged and remembered.</summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
            Engine.OpenedUrls.Add(url);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
        static string File => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS_FILE");

        static PlayerPrefs() => Load();

        /// <summary>Reads back what the last Save wrote, or starts empty.</summary>
        internal static void Load()
        {
            values = !string.IsNullOrEmpty(File) && System.IO.File.Exists(File)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File))
                : new Dictionary<string, JsonElement>();
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetString(string key, string value) => values[key] = JsonSerializer.SerializeToElement(value);
        public static void SetInt(string key, int value) => values[key] = JsonSerializer.SerializeToElement(value);

        public static string GetString(string key) =>
            values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : "";

        public static int GetInt(string key) =>
            values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : 0;

        public static void Save()
        {
            if (!string.IsNullOrEmpty(File)) System.IO.File.WriteAllText(File, JsonSerializer.Serialize(values));
        }
    }
}
