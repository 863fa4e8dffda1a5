// Stand-in for the Unity engine: the members the scripts call, plus the host's side (Engine, Input's
// fields). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine
{
    public class Object
    {
        internal float destroyAt = float.PositiveInfinity;
        public static void Destroy(Object obj, float t) => obj.destroyAt = Time.time + t;
        public static implicit operator bool(Object obj) => obj != null && (obj is Component c ? c.gameObject : obj).destroyAt > Time.time;
    }

    public class GameObject : Object
    {
        public string name, tag;
        public bool activeSelf = true;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();
        public GameObject(string name) { this.name = name; Engine.objects.Add(this); }
        public Camera camera => GetComponent<Camera>();
        /// <summary>
        /// This only sets the flag. Unity also sends OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            // Awake is sent even to inactive objects. Unity delays it until the object is active.
            Engine.Send(component, "Awake");
            return component;
        }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// A message that no component handles is ignored here. Unity's SendMessage logs an error
        /// by default.
        /// </summary>
        public void SendMessage(string method) => components.ForEach(c => Engine.Send(c, method));
        /// <summary>
        /// This finds inactive objects too. Unity returns only active ones.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform { public Vector3 position, eulerAngles; }

    public class Camera : Component
    {
        // Looks along +z with a 60 degree vertical field of view.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = p.z * (float)Math.Tan(Math.PI / 6), aspect = (float)Screen.width / Screen.height;
            Vector3 o = transform.position;
            return new Vector3(o.x + (p.x / Screen.width * 2 - 1) * h * aspect, o.y + (p.y / Screen.height * 2 - 1) * h, o.z + p.z);
        }
    }

    public class ParticleEmitter : Component
    {
        public float minEmission, maxEmission;
        public bool emit = true;
    }

    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public Vector2 normalized => Math.Sqrt(x * x + y * y) is var m && m > 1e-5 ? new Vector2((float)(x / m), (float)(y / m)) : default;
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => default;
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion { public static Quaternion identity; }

    // Translation and scale only.
    public struct Matrix4x4
    {
        Vector3 t, s;
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { t = pos, s = s };
        public Vector3 MultiplyPoint(Vector3 p) => new Vector3(p.x * s.x + t.x, p.y * s.y + t.y, p.z * s.z + t.z);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public class Texture { }
    public class Texture2D : Texture { }
    public class GUIStyle { public int fontSize; }
    public class GUISkin { public GUIStyle button = new GUIStyle(); }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
        static GUISkin current = new();
        public static GUISkin skin { get => current; set => current = value ?? new GUISkin(); }
        public static void DrawTexture(Rect position, Texture image) { }
        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            Vector3 a = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0));
            Vector3 b = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height, 0));
            if (Input.click is not Vector2 click || !new Rect(a.x, a.y, b.x - a.x, b.y - a.y).Contains(click)) return false;
            Input.click = null;
            return true;
        }
    }

    public static class Screen { public static int width = 1024, height = 768; }

    public static class Time { public static float deltaTime, time, timeScale = 1; }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>
        /// These print the call instead of loading, opening a browser or quitting, so the output
        /// can be checked.
        /// </summary>
        public static void LoadLevel(string name) => Console.WriteLine("LoadLevel " + name);
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => Console.WriteLine("Quit");
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> Load() => File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();
        public static int GetInt(string key) => Load().GetValueOrDefault(key);
        public static void SetInt(string key, int value)
        {
            var prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Moved, Ended }
    public struct Touch { public int fingerId; public Vector2 position, deltaPosition; public TouchPhase phase; }

    public static class Input
    {
        // Set by the host for one frame; click is in pixels from the top left.
        public static KeyCode? key;
        public static string button;
        public static Vector2? click;
        public static Touch[] touches = new Touch[0];
        public static bool GetKeyDown(KeyCode code) => key == code;
        public static bool GetButton(string name) => button == name;
    }

    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        static HashSet<Component> started = new();

        internal static void Send(Component c, string method) => c.GetType()
            .GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)?.Invoke(c, null);

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (string method in new[] { "Start", "Update", "OnGUI" })
                foreach (Component c in objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList())
                    if (method != "Start" || started.Add(c)) Send(c, method);
            objects.RemoveAll(o => o.destroyAt <= Time.time);
            Input.key = null;
            Input.button = null;
            Input.click = null;
            Input.touches = new Touch[0];
        }
    }
}
