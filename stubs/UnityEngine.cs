// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, and a small
// frame loop (PlayerLoop) that sends Awake, OnEnable, Start, FixedUpdate, Update and Invoke as Unity
// does. There is no renderer, physics engine, sound device or Android device behind it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Only GameObjects can be destroyed here, as the cast throws for anything else; Unity's
        /// Destroy also takes components and assets.
        /// </summary>
        public static void Destroy(Object obj) { PlayerLoop.destroying.Add((GameObject)obj); }
        /// <summary>
        /// Takes only a GameObject here, unlike Unity, which also accepts a component and keeps
        /// that component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).keep = true; }

        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = Copy((GameObject)(Object)original, null, map);
            clone.name += "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        if (v is Object && map.ContainsKey((Object)v)) f.SetValue(c, map[(Object)v]);
                        if (v is Object[] a && f.FieldType.IsArray) f.SetValue(c, MapArray(a, map, f.FieldType.GetElementType()));
                    }
            clone.Refresh();
            return (T)(Object)clone;
        }

        static Array MapArray(Object[] a, Dictionary<Object, Object> map, Type element)
        {
            Array copy = Array.CreateInstance(element, a.Length);
            for (int i = 0; i < a.Length; i++) copy.SetValue(a[i] != null && map.ContainsKey(a[i]) ? map[a[i]] : a[i], i);
            return copy;
        }

        static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(o.name, o.activeSelf);
            g.transform.localPosition = o.transform.localPosition;
            g.transform.SetParent(parent);
            map[o] = g;
            map[o.transform] = g.transform;
            foreach (Component c in o.components.Where(c => !(c is Transform)))
            {
                // Every field is copied here, private and unserialized ones too, while Unity's
                // Instantiate copies only serialized data.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = g;
                if (k is MonoBehaviour b) b.awoken = b.onEnabled = b.started = false;
                g.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in o.transform.children) Copy(child.gameObject, g.transform, map);
            return g;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(method, value, options); }
        public void SendMessageUpwards(string method, object value, SendMessageOptions options)
        {
            for (Transform t = transform; t != null; t = t.parent) t.gameObject.SendMessage(method, value, options);
        }
    }

    public class MonoBehaviour : Component
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        bool m_enabled = true;
        internal bool awoken, onEnabled, started;

        public bool enabled { get { return m_enabled; } set { m_enabled = value; Sync(); } }

        public void Invoke(string method, float time) { InvokeRepeating(method, time, 0); }
        public void InvokeRepeating(string method, float time, float repeatRate) { PlayerLoop.invokes.Add(new PlayerLoop.Call { owner = this, method = method, time = Time.time + time, rate = repeatRate }); }
        public bool IsInvoking(string method) { return PlayerLoop.invokes.Any(i => i.owner == this && i.method == method); }
        public void CancelInvoke(string method) { PlayerLoop.invokes.RemoveAll(i => i.owner == this && i.method == method); }

        // Awake on the first activation, then OnEnable or OnDisable whenever the script turns on or off.
        internal void Sync()
        {
            if (!awoken && gameObject.activeInHierarchy && !destroyed) { awoken = true; Send("Awake"); }
            bool on = awoken && m_enabled && gameObject.activeInHierarchy && !destroyed;
            if (on != onEnabled) { onEnabled = on; Send(on ? "OnEnable" : "OnDisable"); }
        }

        // Calls the method of that name, private or declared by a base class, with the argument when it takes one.
        internal bool Send(string method, object arg = null)
        {
            var key = (GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return false;
            m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
            return true;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            activeSelf = active;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Refresh();
        }

        internal void Refresh()
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) b.Sync();
            foreach (Transform t in transform.children.ToArray()) t.gameObject.Refresh();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) b.Sync();
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T[] GetComponentsInChildren<T>() { return GetComponents<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray(); }

        public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // options is ignored here; with RequireReceiver, Unity reports an error when no script
            // has the method.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) b.Send(method, value);
        }

        /// <summary>
        /// Matches the exact name only; Unity's Find also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) { return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

        internal void DestroyNow()
        {
            if (destroyed) return;
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            // No OnDestroy is sent here, while Unity calls OnDestroy on each script of a destroyed
            // object.
            Refresh();
            foreach (Transform t in transform.children.ToArray()) t.gameObject.DestroyNow();
            transform.SetParent(null);
            all.Remove(this);
            PlayerLoop.invokes.RemoveAll(i => i.owner.gameObject == this);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform m_parent;
        public Vector3 localPosition;

        public Vector3 position
        {
            // Positions here ignore rotation and scale, which Unity's transforms apply.
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        // As in Unity, a new parent keeps the world position.
        public Transform parent
        {
            get { return m_parent; }
            set { Vector3 p = position; SetParent(value); position = p; gameObject.Refresh(); }
        }

        internal void SetParent(Transform value)
        {
            if (m_parent != null) m_parent.children.Remove(this);
            m_parent = value;
            if (value != null) value.children.Add(this);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Transform FindChild(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
    }

    // The host's part of the player loop, which no script calls.
    public static class PlayerLoop
    {
        internal class Call { public MonoBehaviour owner; public string method; public float time, rate; }
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static void PressKey(KeyCode key) { pressed.Add(key); }

        public static void Frame(float deltaTime = 0.02f)
        {
            Input.down.UnionWith(pressed);
            pressed.Clear();
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour b in Running()) if (b.onEnabled && !b.started) { b.started = true; b.Send("Start"); }
            // FixedUpdate runs exactly once per frame here; Unity runs it on a fixed timestep,
            // zero or more times per frame.
            foreach (MonoBehaviour b in Running()) if (b.onEnabled && b.started) b.Send("FixedUpdate");
            foreach (MonoBehaviour b in Running()) if (b.onEnabled && b.started) b.Send("Update");
            foreach (Call i in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (i.rate > 0) i.time += i.rate; else invokes.Remove(i);
                i.owner.Send(i.method);
            }
            foreach (GameObject g in destroying.ToArray()) g.DestroyNow();
            destroying.Clear();
            Input.down.Clear();
        }

        static MonoBehaviour[] Running() { return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray(); }

        // Empties the scene and puts the engine back as it starts.
        public static void Clear()
        {
            foreach (GameObject g in GameObject.all.ToArray()) g.DestroyNow();
            invokes.Clear();
            destroying.Clear();
            pressed.Clear();
            Time.time = 0;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.loadedLevel = 0;
            Application.loadedLevelName = null;
            Application.hasQuit = false;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum KeyCode { Escape }
    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public static class Application
    {
        static string dataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// Settable and beside the program here; Unity's persistentDataPath is read-only and chosen
        /// per platform.
        /// </summary>
        public static string persistentDataPath { get { Directory.CreateDirectory(dataPath); return dataPath; } set { dataPath = value; } }
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }
        public static bool hasQuit { get; internal set; }

        /// <summary>
        /// Only sets a flag here; Unity's Quit closes the player.
        /// </summary>
        public static void Quit() { hasQuit = true; }
        public static void LoadLevel(int index) { Load(index, null); }
        /// <summary>
        /// A load by name sets loadedLevel to -1 here, while Unity reports the scene's build index.
        /// </summary>
        public static void LoadLevel(string name) { Load(-1, name); }

        // Scenes are not written: a load only clears the scene and tells the objects that stay.
        static void Load(int index, string name)
        {
            // The load finishes within the call here, while Unity completes a scene load later,
            // not within the call.
            loadedLevel = index;
            loadedLevelName = name;
            foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null && !g.keep).ToArray()) g.DestroyNow();
            foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy).ToArray()) g.SendMessage("OnLevelWasLoaded", index);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 here; Unity reports the real screen size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
        public static float Clamp01(float value) { return Clamp(value, 0, 1); }
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// max is never returned here, while Unity's float Range can return it.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static readonly Vector3 zero = new Vector3(), forward = new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
        public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { return Vector3.Lerp(a, b, t); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
    }

    public struct Rect { public float x, y, width, height; }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        // The game is flat: picking tests x and y.
        public bool Contains(Vector3 p) { return Math.Abs(p.x - center.x) <= size.x / 2 && Math.Abs(p.y - center.y) <= size.y / 2; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        /// <summary>
        /// The first active Camera is main here; Unity picks the first enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get { return GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = new Vector3(1, 1, 1);
        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    public class Collider2D : Component
    {
        public bool enabled = true;
        public Vector2 size = new Vector2(1, 1);
        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    public class BoxCollider2D : Collider2D { }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit { public Collider collider; }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            // Hits any enabled collider whose box holds the ray's origin in x and y, ignoring the
            // direction. Unity casts along the ray, gives the nearest hit and misses a collider
            // the ray starts inside.
            hit = new RaycastHit { collider = Pick<Collider>(c => c.enabled && c.bounds.Contains(ray.origin)) };
            return hit.collider != null;
        }

        internal static T Pick<T>(Func<T, bool> under) { return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).FirstOrDefault(under); }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) { return Physics.Pick<Collider2D>(c => c.enabled && c.bounds.Contains(point)); }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }
    public class TextAsset : Object { public string text; }

    public class AudioSource : Component
    {
        public float volume = 1;
        /// <summary>
        /// Only logs here; Unity plays the clip from a temporary audio source at that point.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Debug.Log("play " + clip.name + " volume " + volume); }
    }

    // Reads the Resources folder beside the program: .json and .txt as TextAsset, .png as Sprite or Texture2D.
    public static class Resources
    {
        static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object { return (T)Make(typeof(T), Path.Combine(root, path)); }

        public static Object[] LoadAll(string folder, Type type)
        {
            string dir = Path.Combine(root, folder);
            if (!Directory.Exists(dir)) return new Object[0];
            return Directory.GetFiles(dir).Select(Path.GetFileNameWithoutExtension).Distinct().OrderBy(n => n, StringComparer.Ordinal)
                .Select(n => Make(type, Path.Combine(dir, n))).Where(o => o != null).ToArray();
        }

        static Object Make(Type type, string path)
        {
            string file = (type == typeof(TextAsset) ? new[] { ".json", ".txt" } : new[] { ".png" }).Select(e => path + e).FirstOrDefault(File.Exists);
            if (file == null) return null;
            var o = (Object)Activator.CreateInstance(type);
            o.name = Path.GetFileName(path);
            if (o is TextAsset t) t.text = File.ReadAllText(file);
            return o;
        }
    }

    // The game's Android side: the activity logs each call, and its billing service answers every
    // purchase unpaid, as UnitySendMessage would, to the object named "AndroidPayObject".
    public class AndroidJavaObject
    {
        public void Call(string method, params object[] args)
        {
            Debug.Log("Android " + method + "(" + string.Join(", ", args) + ")");
            GameObject pay = GameObject.Find("AndroidPayObject");
            if (method == "BuyProduct" && pay != null) pay.SendMessage("BuyFail", "not paid", SendMessageOptions.DontRequireReceiver);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// className is ignored here, and GetStatic returns a new logging object for any field; in
        /// Unity these reach the Java class.
        /// </summary>
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
    public class ExecuteInEditMode : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
}
