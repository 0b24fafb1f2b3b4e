// Stand-in for the Unity engine, not the engine: screens, the frame loop, time, input, the log,
// coroutines and PlayerPrefs, run by the example host in Unity's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The host registers the builder of each screen under its name.</summary>
        public static void AddLevel(string name, Action build) { levels[name] = build; }

        /// <summary>Unloads the screen's objects, builds the named screen, then runs its Awake.</summary>
        public static void LoadLevel(string name)
        {
            if (!levels.TryGetValue(name, out Action build))
            {
                Debug.Log("Level '" + name + "' couldn't be loaded");
                return;
            }
            GameObject.UnloadAll();
            PlayerLoop.invokes.Clear();
            PlayerLoop.coroutines.Clear();
            GameObject.loading = true;
            try { build(); }
            finally { GameObject.loading = false; }
            GameObject.AwakeAll();
        }
    }

    /// <summary>The frame that the host runs: Start, Update, invokes, coroutines, LateUpdate, physics.</summary>
    public static class PlayerLoop
    {
        internal class Invoke
        {
            public MonoBehaviour owner;
            public string method;
            public double next;
            public float rate;
            public bool cancelled;
        }

        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.activeInHierarchy; }

        public static void Step()
        {
            List<MonoBehaviour> scripts = Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>()
                .Where(mb => mb.awoken && mb.enabled).ToList();

            foreach (MonoBehaviour mb in scripts)
                if (!mb.started && Live(mb)) { mb.started = true; Messages.Send(mb, "Start", null, false); }
            foreach (MonoBehaviour mb in scripts)
                if (Live(mb) && mb.enabled) Messages.Send(mb, "Update", null, false);

            foreach (Invoke i in invokes.ToArray())
            {
                if (i.cancelled || Time.clock + 1e-6 < i.next) continue;
                i.next += i.rate;
                if (Live(i.owner)) Messages.Send(i.owner, i.method, null, false);
            }
            foreach (Coroutine co in coroutines.ToArray())
                if (!Live(co.owner)) co.done = true;
                else if (co.Due()) co.Advance();
            coroutines.RemoveAll(co => co.done);

            foreach (MonoBehaviour mb in scripts)
                if (Live(mb) && mb.enabled) Messages.Send(mb, "LateUpdate", null, false);

            // Physics steps here once per frame, after LateUpdate, and FixedUpdate is never sent.
            // Unity runs its fixed-timestep physics and FixedUpdate before Update.
            Physics.Step(Time.deltaTime);
            Time.clock += Time.deltaTime;
            frameCount++;
            Input.EndFrame();
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>An enumerator that steps once a frame, or after its WaitForSeconds.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        int resumeFrame;
        double resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal bool Due() { return PlayerLoop.frameCount >= resumeFrame && Time.clock + 1e-6 >= resumeTime; }

        internal void Advance()
        {
            try { done = !routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); done = true; }
            if (done) return;
            resumeFrame = PlayerLoop.frameCount + 1;
            resumeTime = routine.Current is WaitForSeconds w ? Time.clock + w.seconds : 0;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts a fixed 0.02 seconds here, whereas Unity measures each frame's real
        /// length.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get { return (float)clock; } }
        internal static double clock;
    }

    public static class Screen
    {
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public enum KeyCode
    {
        None = 0,
        A = 97,
        B = 98,
        D = 100,
        S = 115,
        W = 119,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static bool mouseDown;

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// No touch is ever reported in this stub.
        /// </summary>
        public static int touchCount { get { return 0; } }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// Only the left button exists here, so any other button always gives false.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        /// <summary>The host holds a key down from the next frame on (GetKeyDown for that frame).</summary>
        public static void PressKey(KeyCode key)
        {
            if (held.Add(key)) down.Add(key);
        }

        public static void ReleaseKey(KeyCode key) { held.Remove(key); }

        /// <summary>The host clicks once, for the next frame.</summary>
        public static void Click(Vector3 position)
        {
            mouseDown = true;
            mousePosition = position;
        }

        internal static void EndFrame()
        {
            down.Clear();
            mouseDown = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        /// <summary>
        /// Only the exception's type and message are printed. Unity's log also carries the stack
        /// trace.
        /// </summary>
        public static void LogException(Exception exception) { Console.WriteLine(exception.GetType().FullName + ": " + exception.Message); }
    }

    /// <summary>Kept in playerprefs.json in the working directory, so values survive a restart.</summary>
    public static class PlayerPrefs
    {
        const string file = "playerprefs.json";

        class Store
        {
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
        }

        /// <summary>
        /// The file is read on every Get and rewritten on every Set, so values persist without a
        /// Save call. Unity keeps them in memory until it saves.
        /// </summary>
        static Store Read() { return File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store(); }

        static void Write(Store store) { File.WriteAllText(file, JsonSerializer.Serialize(store)); }

        public static string GetString(string key) { return Read().strings.TryGetValue(key, out string v) ? v : ""; }

        public static void SetString(string key, string value)
        {
            Store store = Read();
            store.strings[key] = value;
            Write(store);
        }

        public static float GetFloat(string key) { return Read().floats.TryGetValue(key, out float v) ? v : 0; }

        public static void SetFloat(string key, float value)
        {
            Store store = Read();
            store.floats[key] = value;
            Write(store);
        }
    }
}
