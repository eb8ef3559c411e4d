// Stand-in for the Unity engine: the player's frame loop and the settings a host gives it (not a Unity API).
// A host sets DataFolder (Application.dataPath; StreamingAssets and Persistent below it), HostMap (WWW host name -> "127.0.0.1:port"),
// feeds keys and the mouse, and calls RunFrame once a frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static string DataFolder = Path.Combine(AppContext.BaseDirectory, "Data");
        public static readonly Dictionary<string, string> HostMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public static bool QuitRequested;

        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<KeyValuePair<float, Object>> delayedDestroy = new List<KeyValuePair<float, Object>>();
        internal sealed class Timer { public MonoBehaviour owner; public string method; public float at, rate; }

        public static void PressKey(KeyCode key) { Input.Press(key, true); }
        public static void ReleaseKey(KeyCode key) { Input.Press(key, false); }
        public static void SetMouseButton(int button, bool down) { Input.Press(KeyCode.Mouse0 + button, down); }
        public static Vector3 MousePosition { get { return Input.mousePosition; } set { Input.mousePosition = value; } }

        public static void RunFrame(float deltaSeconds)
        {
            Time.Advance(deltaSeconds);
            foreach (MonoBehaviour m in behaviours.ToArray())
                if (!m.started && m.isActiveAndEnabled && !m.destroyed)
                {
                    m.started = true;
                    object r = Invoke(m, FindMethod(m.GetType(), "Start", 0), null);
                    if (r is System.Collections.IEnumerator e) m.StartCoroutine(e);
                }
            // FixedUpdate runs once a frame here, right after Start and before Update, on the same
            // delta as the rest of the frame; Unity runs it on its own fixed timestep instead, so
            // there it can run zero, one or several times in one frame.
            Each("FixedUpdate");
            Each("Update");
            Animation.Advance(deltaSeconds * Time.timeScale);
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.owner.destroyed) c.done = true;
                else if (!c.done && c.Ready()) c.Step();
            coroutines.RemoveAll(c => c.done);
            foreach (Timer t in invokes.ToArray())
            {
                if (t.owner.destroyed) { invokes.Remove(t); continue; }
                if (Time.time < t.at) continue;
                if (t.rate > 0) t.at += t.rate; else invokes.Remove(t);
                if (!Call(t.owner, t.method, null)) Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
            }
            Each("LateUpdate");
            foreach (var d in delayedDestroy.ToArray())
                if (Time.time >= d.Key) { delayedDestroy.Remove(d); destroyQueue.Add(d.Value); }
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                o.DestroyNow();
            }
            if (sceneToLoad != null) LoadScene();
            Input.EndFrame();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour m in behaviours.ToArray())
                if (m.started && !m.destroyed && m.isActiveAndEnabled) Invoke(m, FindMethod(m.GetType(), message, 0), null);
        }

        internal static string sceneToLoad;

        // At the end of the frame: every root object not kept by DontDestroyOnLoad goes, then the root objects of
        // <dataPath>/Scenes/<name>.json (a prefab file whose children are the scene's root objects), if there is one, come.
        static void LoadScene()
        {
            string scene = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject g in GameObject.all.ToArray())
                if (!g.destroyed && g.transform.parent == null && !g.keepOnLoad) g.DestroyNow();
            if (AssetFile.Read(Path.Combine(Application.dataPath, "Scenes", scene + ".json"), scene) is GameObject root)
                foreach (Transform t in root.transform) Object.Instantiate(t.gameObject).name = t.name;
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // A message method of a script, public or not, declared on the class or a base class.
        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args && !m.IsGenericMethod) { found = m; break; }
            methods[key] = found;
            return found;
        }

        // Calls a message method by name (with one argument when value is given, or with none); false when there is none.
        internal static bool Call(MonoBehaviour target, string name, object value)
        {
            MethodInfo m = value != null ? FindMethod(target.GetType(), name, 1) : null;
            if (m != null) { Invoke(target, m, new[] { value }); return true; }
            m = FindMethod(target.GetType(), name, 0);
            if (m == null && value == null) m = FindMethod(target.GetType(), name, 1);
            if (m == null) return false;
            object r = Invoke(target, m, m.GetParameters().Length == 0 ? null : new object[] { null });
            if (r is System.Collections.IEnumerator e && name != "Awake" && name != "OnEnable" && target.gameObject.activeInHierarchy) target.StartCoroutine(e);
            return true;
        }

        static object Invoke(MonoBehaviour target, MethodInfo m, object[] args)
        {
            if (m == null) return null;
            try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Report(e); return null; }
        }

        internal static void Report(Exception e) { Console.Error.WriteLine(e); }
    }
}
