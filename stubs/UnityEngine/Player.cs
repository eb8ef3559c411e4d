// Stand-in for the Unity engine: Time (the frame loop's clock), Application, Input (fed by the host), PlayerPrefs (a file),
// Screen, SystemInfo, LayerMask and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Time
    {
        public static float time, deltaTime, unscaledTime, unscaledDeltaTime, realtimeSinceStartup;
        public static int frameCount;
        public static float timeScale = 1;
        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            // Here this moves by the host's frame step, not by the wall clock as in Unity.
            realtimeSinceStartup += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }

    public static class Application
    {
        public static string dataPath { get { return EngineHost.DataFolder; } }
        public static string streamingAssetsPath { get { return Path.Combine(EngineHost.DataFolder, "StreamingAssets"); } }
        public static string persistentDataPath
        {
            get { string p = Path.Combine(EngineHost.DataFolder, "Persistent"); Directory.CreateDirectory(p); return p; }
        }
        public static string temporaryCachePath { get { return Path.Combine(EngineHost.DataFolder, "Temp"); } }
        public static RuntimePlatform platform
        {
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
        }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate = -1;
        /// <summary>
        /// This is a fixed value here, while Unity reports the device's actual network state.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static void Quit() { EngineHost.QuitRequested = true; }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
        internal static void Press(KeyCode key, bool on)
        {
            if (on && held.Add(key)) down.Add(key);
            if (!on) held.Remove(key);
        }
        internal static void EndFrame() { down.Clear(); }
    }

    // Kept as JSON in <persistentDataPath>/PlayerPrefs.json, written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> prefs;
        static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static Dictionary<string, JsonElement> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, JsonElement>();
                return prefs;
            }
        }
        static void Set(string key, object value)
        {
            Prefs[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }
        static void Save() { if (prefs != null) System.IO.File.WriteAllText(File, JsonSerializer.Serialize(prefs)); }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return Prefs.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            return Prefs.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These stay 1280 by 720 unless code assigns them, while Unity's are read-only and report
        /// the actual window size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// This is always false here, while Unity reports true.
        /// </summary>
        public static bool supportsImageEffects { get { return false; } }
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        // Layers are named as the code asks; a new name gets the next free layer number.
        public static int NameToLayer(string layerName)
        {
            // An unknown name gives -1 in Unity; here it is added instead, so a misspelt layer
            // name still gets a layer number.
            int i = names.IndexOf(layerName);
            if (i < 0 && names.Count < 32) { names.Add(layerName); i = names.Count - 1; }
            return i;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene changes at the end of the frame (see EngineHost).
        public static void LoadScene(string sceneName) { EngineHost.sceneToLoad = sceneName; }
    }
}
