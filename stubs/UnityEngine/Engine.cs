// Stand-in for the Unity engine's frame loop, scenes, time, level loading, PlayerPrefs and log, as
// ../shared/design.md lays out; the host (example/) builds the scenes and queues the input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> scene = new List<GameObject>();
        public static List<string> log = new List<string>();
        public static List<string> widgets = new List<string>();
        public static Action<string> setup;
        public static bool quit;
        public static Vector3 pointer;
        public static bool button;
        public static Touch[] touches;
        public static int press = -1, slide = -1;
        public static float slideValue;
        internal static string level;
        internal static List<GameObject> destroying = new List<GameObject>();
        internal static HashSet<GameObject> kept = new HashSet<GameObject>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        public static void Reset()
        {
            foreach (GameObject o in scene.ToArray())
                Remove(o);
            log.Clear();
            widgets.Clear();
            kept.Clear();
            started.Clear();
            destroying.Clear();
            Physics2D.touching.Clear();
            PlayerPrefs.values.Clear();
            Random.generator = new System.Random(1);
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            quit = button = Input.held = false;
            pointer = new Vector3(0f, 0f, 0f);
            touches = new Touch[0];
            level = null;
        }

        public static void Load(string name)
        {
            level = null;
            foreach (GameObject o in scene.Where(o => !kept.Contains(o)).ToArray())
                Remove(o);
            Application.loadedLevelName = name;
            log.Add("load " + name);
            setup(name);
        }

        public static void Frame()
        {
            Input.pressed = button && !Input.held;
            Input.released = !button && Input.held;
            Input.held = button;
            Input.mousePosition = pointer;
            Input.touches = touches;
            // Every enabled collider under the pointer gets OnMouseDown here, unlike Unity, which
            // sends it only to the one object its ray hits first.
            if (Input.pressed)
            {
                Vector2 point = Camera.main.ScreenToWorldPoint(pointer);
                foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
                    if (c.OverlapPoint(point))
                        Send(c.gameObject, "OnMouseDown");
            }

            foreach (MonoBehaviour b in Behaviours())
                if (started.Add(b))
                    Call(b, "Start");
            Physics2D.Step();
            foreach (MonoBehaviour b in Behaviours().Where(started.Contains))
                Call(b, "Update");
            widgets.Clear();
            GUI.enabled = true;
            foreach (MonoBehaviour b in Behaviours().Where(started.Contains))
                Call(b, "OnGUI");
            press = slide = -1;

            foreach (AudioSource s in Object.FindObjectsOfType<AudioSource>())
                s.left -= 1f / 60f;
            foreach (ParticleSystem p in Object.FindObjectsOfType<ParticleSystem>())
                p.time += Time.deltaTime;

            foreach (GameObject o in destroying)
                Remove(o);
            destroying.Clear();
            if (level != null)
                Load(level);
        }

        internal static void Send(GameObject o, string message, params object[] args)
        {
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToArray())
                Call(b, message, args);
        }

        static MonoBehaviour[] Behaviours()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToArray();
        }

        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }

        static void Remove(GameObject o)
        {
            scene.Remove(o);
            o.destroyed = true;
            foreach (Component c in o.components)
                c.destroyed = true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// A fixed 1/60 second scaled by timeScale, unlike Unity, where deltaTime is the measured
        /// length of the last frame.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name)
        {
            Engine.level = name;
        }

        public static void Quit()
        {
            Engine.log.Add("quit");
            Engine.quit = true;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and Engine.Reset empties them, unlike Unity, which keeps
        /// PlayerPrefs between runs.
        /// </summary>
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
        public static void SetFloat(string key, float value) => values[key] = value;
        public static float GetFloat(string key) => values.GetValueOrDefault(key) is float value ? value : 0f;
    }
}
