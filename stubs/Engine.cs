// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that the scripts and the example host call, with Unity's meaning. No rendering and no physics
// simulation: a host runs frames with Host.Frame and hands in physics and input itself (SendMessage,
// Input.touches, Renderer.isVisible, Screen.height).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    /// <summary>A rotation kept as Euler angles in 0..360, applied z, then x, then y, as Unity does.</summary>
    public struct Quaternion
    {
        Vector3 e;
        public Vector3 eulerAngles => e;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { e = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
        public static Quaternion Euler(Vector3 v) => Euler(v.x, v.y, v.z);
        static float Wrap(float a) => (a % 360 + 360) % 360;
    }

    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
        public static float Round(float f) => (float)System.Math.Round(f);
        public static float Sin(float f) => (float)System.Math.Sin(f);
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        /// <summary>
        /// The max is never returned here, while Unity's float Range can return max as well.
        /// </summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float unscaledDeltaTime;
        public static float deltaTime => unscaledDeltaTime * timeScale;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed value that a host may overwrite. Unity reports the real screen height.
        /// </summary>
        public static int height = 1080;
    }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory for the life of the process only, whereas Unity writes PlayerPrefs
        /// to disk.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => prefs.TryGetValue(key, out var v) && v is float f ? f : 0;
        public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static bool HasKey(string key) => prefs.ContainsKey(key);
    }

    /// <summary>Loads from the Resources folder beside the program: a .txt as a TextAsset, a .prefab as a blank prefab.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out var o)) return o;
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".txt")) o = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".txt") };
            else if (File.Exists(file + ".prefab")) o = new GameObject(Path.GetFileName(path), false);
            return loaded[path] = o;
        }
    }

    public class ExecuteInEditMode : System.Attribute { }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        /// <summary>As in Unity, a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject g = ((GameObject)original).Clone();
            g.name = original.name + "(Clone)";
            g.transform.position = position;
            g.transform.rotation = rotation;
            g.MakeLive();
            if (g.activeInHierarchy) g.Enable();
            return g;
        }

        /// <summary>Destroys at once rather than at the end of the frame.</summary>
        public static void Destroy(Object obj) => DestroyImmediate(obj);

        public static void DestroyImmediate(Object obj)
        {
            if (obj is GameObject g) g.Kill();
            else if (obj is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool live;
        bool self = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (live) MakeLive();
        }

        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Finds a live, active object by name.</summary>
        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            self = value;
            // Turning an object off calls no OnDisable here, unlike Unity.
            if (!was && activeInHierarchy) Enable();
        }

        /// <summary>On a live, active object it runs Awake and OnEnable at once, as Unity does.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (live && activeInHierarchy) (c as MonoBehaviour)?.Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method on every script of this object, while it is live and active.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!live || !activeInHierarchy) return;
            // Nothing is logged when no script has the method, whereas Unity's SendMessage logs an
            // error by default.
            foreach (var b in components.OfType<MonoBehaviour>().ToArray()) b.Call(methodName, value);
        }

        internal void MakeLive()
        {
            live = true;
            scene.Add(this);
            foreach (var child in transform.children) child.gameObject.MakeLive();
        }

        internal void Enable()
        {
            if (!live) return;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray()) b.Wake();
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.self) child.gameObject.Enable();
        }

        internal void Kill()
        {
            if (destroyed) return;
            destroyed = true;
            scene.Remove(this);
            foreach (var c in components) c.destroyed = true;
            foreach (var child in transform.children.ToArray()) child.gameObject.Kill();
            transform.parent = null;
        }

        /// <summary>Copies the object, its scripts' fields and its children; the copy is not live yet.</summary>
        internal GameObject Clone()
        {
            var g = new GameObject(name, false) { tag = tag, self = self };
            g.transform.position = transform.position;
            g.transform.rotation = transform.rotation;
            g.transform.localScale = transform.localScale;
            foreach (var c in components.Where(c => !(c is Transform)))
            {
                var copy = c.Copy();
                copy.gameObject = g;
                g.components.Add(copy);
            }
            foreach (var child in transform.children) child.gameObject.Clone().transform.parent = g.transform;
            return g;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; !(t is null); t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => Tree(transform).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
        static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.SelectMany(Tree));

        internal Component Copy()
        {
            // This is a shallow copy: reference fields still point at the original's objects.
            // Unity's Instantiate rewires references within the copied hierarchy to the copy.
            var c = (Component)MemberwiseClone();
            if (c is MonoBehaviour b) b.awake = b.started = false;
            return c;
        }
    }

    /// <summary>World position and rotation; the parent only links the hierarchy.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 forward => Turn(System.Numerics.Vector3.UnitZ);
        public Vector3 up => Turn(System.Numerics.Vector3.UnitY);

        // Unity's order, z then x then y, is the one of yaw, pitch and roll.
        Vector3 Turn(System.Numerics.Vector3 axis)
        {
            Vector3 e = rotation.eulerAngles * ((float)System.Math.PI / 180);
            var v = System.Numerics.Vector3.Transform(axis, System.Numerics.Quaternion.CreateFromYawPitchRoll(e.y, e.x, e.z));
            return new Vector3(v.X, v.Y, v.Z);
        }

        /// <summary>Adds the angles to the Euler angles: exact for the turns the scripts make (about z after x).</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = Quaternion.Euler(rotation.eulerAngles + new Vector3(xAngle, yAngle, zAngle));
        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        internal void Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            Call("OnEnable");
        }
    }

    /// <summary>
    /// What a host calls: a frame, a fresh scene (PlayerPrefs stay, as in Unity), a prefab (an object
    /// that is not in the scene).
    /// </summary>
    public static class Host
    {
        public static void Frame(float deltaTime)
        {
            Time.unscaledDeltaTime = deltaTime;
            foreach (var b in Running())
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    b.Call("Start");
                }
            // FixedUpdate runs exactly once per frame here, with the frame's deltaTime. Unity runs
            // it at fixed steps of Time.fixedDeltaTime, zero or more times a frame.
            foreach (var b in Running()) if (Runs(b)) b.Call("FixedUpdate");
            foreach (var b in Running()) if (Runs(b)) b.Call("Update");
        }

        static MonoBehaviour[] Running() => GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
        static bool Runs(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        public static void Reset()
        {
            foreach (var g in GameObject.scene.ToArray()) g.Kill();
            Time.timeScale = 1;
            Input.touches = new Touch[0];
        }

        public static GameObject Prefab(string name) => new GameObject(name, false);
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 addedForce, addedTorque;
        public void AddForce(Vector3 force) => addedForce += force;
        public void AddTorque(Vector3 torque) => addedTorque += torque;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true once set: nothing plays, and nothing stops it.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Renderer : Component
    {
        public bool isVisible;
    }

    public class MeshRenderer : Renderer { }
    public class MeshFilter : Component { }
    public class Tree : Component { }
    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.scene.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
                                                     .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => !(c is null));
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only here so that the namespace the scripts import exists; they call nothing in it.</summary>
    public static class SceneManager { }
}
