// Stand-in for the Unity engine's player loop, the host's side of the engine stand-in: the engine
// can't be had here. A host (the example, the tests) builds what a scene holds, runs frames and
// says what touches what; there is no rendering and no physics simulation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
        static readonly List<(MonoBehaviour target, string method, double due, long order)> invokes =
            new List<(MonoBehaviour, string, double, long)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static long invokeOrder;
        static string levelToLoad;

        internal static double time;
        internal static IEnumerable<GameObject> Live => objects.Where(g => !g.destroyed);

        /// <summary>Every line given to Debug.Log and Debug.LogError, and every script exception.</summary>
        public static List<string> Logs { get; } = new List<string>();
        /// <summary>The URLs given to Application.OpenURL.</summary>
        public static List<string> OpenedUrls { get; } = new List<string>();
        /// <summary>How often Application.Quit was called.</summary>
        public static int QuitCount { get; internal set; }

        /// <summary>Clears the scene, time, input, screen, settings and GUI between runs.</summary>
        public static void Reset()
        {
            foreach (var g in objects) Kill(g);
            objects.Clear(); destroys.Clear(); invokes.Clear();
            levelToLoad = null;
            time = 0; Time.deltaTime = 0; Time.timeScale = 1f;
            Input.Clear(true);
            Screen.width = 800; Screen.height = 1280;
            Application.loadedLevelName = "";
            Application.systemLanguage = SystemLanguage.English;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            QualitySettings.level = 0;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            PlayerPrefs.Load();
            GUI.enabled = true;
            GuiPass.Reset();
            Logs.Clear(); OpenedUrls.Clear(); QuitCount = 0;
        }

        // ---- the host's input and settings -------------------------------------------------

        /// <summary>The touches of the next frame only.</summary>
        public static void SetTouches(params Touch[] touches) => Input.touches = touches;
        /// <summary>The keys held from the next frame on, until set again.</summary>
        public static void HoldKeys(params KeyCode[] keys) => Input.keys = new HashSet<KeyCode>(keys);
        /// <summary>The virtual buttons held from the next frame on, until set again.</summary>
        public static void HoldButtons(params string[] buttons) => Input.buttons = new HashSet<string>(buttons);
        /// <summary>A mouse button pressed down in the next frame only.</summary>
        public static void PressMouse(int button = 0) => Input.mouseDown.Add(button);
        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void SetLanguage(SystemLanguage language) => Application.systemLanguage = language;
        public static void SetReachability(NetworkReachability reachability) => Application.internetReachability = reachability;

        /// <summary>Clicks, in the next OnGUI pass, the first button showing this text.</summary>
        public static void Click(string text) => GuiPass.clickText = text;
        /// <summary>Clicks, in the next OnGUI pass, the button at this place among the pass's buttons.</summary>
        public static void ClickAt(int index) => GuiPass.clickIndex = index;
        /// <summary>Types text, in the next OnGUI pass, into the text or password field at this place.</summary>
        public static void Type(int field, string text) => GuiPass.typed[field] = text;
        /// <summary>What the last OnGUI pass showed, in order: labels, buttons, grid rows, fields.</summary>
        public static IReadOnlyList<string> Shown => GuiPass.shown;

        // ---- contacts ----------------------------------------------------------------------

        /// <summary>Delivers OnTriggerEnter (or OnTriggerExit) to both objects' scripts.</summary>
        public static void Trigger(GameObject a, GameObject b, bool enter = true)
        {
            string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
            var colliderA = ColliderOf(a);
            var colliderB = ColliderOf(b);
            Send(a, message, colliderB);
            Send(b, message, colliderA);
        }

        /// <summary>Delivers OnControllerColliderHit to the scripts of the CharacterController's object.</summary>
        public static void Hit(GameObject controller, GameObject other, Vector3 moveDirection) =>
            Send(controller, "OnControllerColliderHit", new ControllerColliderHit(other, ColliderOf(other), moveDirection));

        static Collider ColliderOf(GameObject g) => g.GetComponent<Collider>() ?? g.AddComponent<Collider>();

        static void Send(GameObject g, string message, object argument)
        {
            if (!g || !g.activeSelf) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (b.enabled && !b.destroyed) Call(b, message, argument);
        }

        // ---- frames ------------------------------------------------------------------------

        /// <summary>Runs frames of the given length until that many seconds have passed.</summary>
        public static void Run(float seconds, float delta = 1f / 60f)
        {
            for (int i = (int)Math.Round(seconds / delta); i > 0; i--) Frame(delta);
        }

        /// <summary>Runs one frame: Start, Update, due Invokes, OnGUI, then destroys and a level load.</summary>
        public static void Frame(float delta = 1f / 60f)
        {
            Time.deltaTime = delta * Time.timeScale;
            time += Time.deltaTime;
            foreach (var b in Behaviours())
                if (!b.started) { b.started = true; Call(b, "Start"); }
            foreach (var b in Behaviours())
                if (b.started) Call(b, "Update");
            foreach (var due in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ThenBy(i => i.order).ToList())
            {
                invokes.Remove(due);
                if (!due.target.destroyed && !Call(due.target, due.method))
                    Debug.LogError($"Trying to Invoke method: {due.target.GetType().Name}.{due.method} couldn't be called.");
            }
            GuiPass.Begin();
            foreach (var b in Behaviours())
                if (b.started) { GUI.enabled = true; Call(b, "OnGUI"); }
            GuiPass.End();
            Input.Clear(false);
            foreach (var d in destroys.Where(d => d.due <= time).ToList())
            {
                destroys.Remove(d);
                Kill(d.target);
            }
            if (levelToLoad != null)
            {
                foreach (var g in Live.Where(g => !g.keptOnLoad).ToList()) Kill(g);
                Application.loadedLevelName = levelToLoad;
                Debug.Log("Loaded level " + levelToLoad);
                levelToLoad = null;
            }
            objects.RemoveAll(g => g.destroyed);
        }

        /// <summary>The scripts as the frame began, each checked when its turn comes: an earlier call in
        /// the frame may have hidden, disabled or destroyed it.</summary>
        static IEnumerable<MonoBehaviour> Behaviours() => Live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()
            .Where(b => b.enabled && !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeSelf);

        // ---- the engine's side -------------------------------------------------------------

        internal static void Register(GameObject g) => objects.Add(g);
        internal static void RequestLevel(string name) => levelToLoad = name;

        internal static void ScheduleDestroy(Object target, float delay) => destroys.Add((target, time + delay));

        internal static void ScheduleInvoke(MonoBehaviour target, string method, float delay) =>
            invokes.Add((target, method, time + delay, invokeOrder++));

        static void Kill(Object target)
        {
            if (target is GameObject g)
            {
                foreach (var c in g.components) c.destroyed = true;
            }
            else if (target is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            target.destroyed = true;
        }

        /// <summary>Calls a script's method by name, public or not, if it has one; logs what it throws.</summary>
        internal static bool Call(MonoBehaviour target, string name, params object[] args)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method == null) return false;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException?.ToString());
            }
            return true;
        }
    }

    public class ControllerColliderHit
    {
        internal ControllerColliderHit(GameObject other, Collider collider, Vector3 moveDirection)
        {
            gameObject = other; this.collider = collider; this.moveDirection = moveDirection;
        }
        public GameObject gameObject { get; }
        public Collider collider { get; }
        public Vector3 moveDirection { get; }
    }
}
