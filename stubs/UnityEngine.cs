// Stand-in for the Unity engine: only the members that the scripts in src/ and the example host
// use. Nothing is drawn or played. The host builds the scene, sets the time and the input, and
// calls Start, Update and the coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 one { get { return new Vector2(1, 1); } }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public class GameObject
    {
        // The objects of the loaded scene.
        static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name, tag;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        // The host starts an empty scene before it builds one.
        public static void NewScene() { scene.Clear(); }

        public static GameObject FindGameObjectWithTag(string tag) { return scene.FirstOrDefault(o => o.tag == tag); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        // Calls the named method on every component that has one, as the engine calls Start and Update.
        public void SendMessage(string methodName)
        {
            foreach (Component c in components)
                c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        readonly List<IEnumerator> routines = new List<IEnumerator>();

        // Runs the routine up to its first yield; ResumeCoroutines goes on with it.
        public void StartCoroutine(IEnumerator routine)
        {
            if (Resume(routine))
                routines.Add(routine);
        }

        // Called by the host once a frame, after Update: goes on with each routine whose wait is over.
        public void ResumeCoroutines() { routines.RemoveAll(r => !Resume(r)); }

        static bool Resume(IEnumerator routine)
        {
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            return (wait != null && Time.time < wait.until) || routine.MoveNext();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float until;
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
    }

    public class Canvas : Behaviour { }

    public class Sprite { }

    public class AudioSource : Behaviour
    {
        public void Play() { Console.WriteLine(AudioListener.pause ? "  sound: (muted)" : "  sound: played"); }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum KeyCode { Escape }

    // The host sets what is down for one frame.
    public static class Input
    {
        public static bool escapeDown, mouseDown;
        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escapeDown; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
    }

    // The host sets the time at each frame.
    public static class Time
    {
        public static float time;
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float PingPong(float t, float length) { return length - Math.Abs(t % (2 * length) - length); }
    }

    public static class Application
    {
        // Read by the host, which ends the run.
        public static bool hasQuit;
        public static void Quit()
        {
            hasQuit = true;
            Console.WriteLine("  quit");
        }
    }

    // Kept as key=value lines in a plain text file, so the values outlast a restart.
    public static class PlayerPrefs
    {
        // Tests point this at a file of their own.
        public static string path = "playerprefs.txt";

        static Dictionary<string, int> Load()
        {
            if (!File.Exists(path))
                return new Dictionary<string, int>();
            return File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        }

        public static int GetInt(string key)
        {
            int value;
            Load().TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
