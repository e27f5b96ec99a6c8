// Stand-in for the Unity engine (UnityEngine): objects, components, the frame loop and scene loads, time,
// input, screen, PlayerPrefs, audio, animation and Android holders. Only what the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name;
        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<object, object>();
            Clone(source, map);
            foreach (object o in map.Values) Engine.Remap(o, map);
            var copy = (GameObject)map[source];
            copy.name = source.name + "(Clone)";
            copy.transform.parent = null;
            copy.transform.localPosition = source.transform.position;
            copy.transform.localRotation = source.transform.rotation;
            if (!Engine.building) copy.Wake();
            return (T)map[original];
        }

        static GameObject Clone(GameObject go, Dictionary<object, object> map)
        {
            var copy = (GameObject)go.MemberwiseClone();
            map[go] = copy;
            copy.live = true;
            Engine.objects.Add(copy);
            foreach (Component c in go.components)
            {
                var cc = (Component)c.MemberwiseClone();
                cc.awoke = cc.started = false;
                if (cc is MonoBehaviour mb) mb.Renew();
                map[c] = cc;
            }
            foreach (Transform child in go.transform) Clone(child.gameObject, map);
            return copy;
        }

        public static void Destroy(Object o, float t = 0) { Engine.destroys.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

        public static void DontDestroyOnLoad(Object o) { ((o as GameObject) ?? ((Component)o).gameObject).transform.root.gameObject.kept = true; }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        internal static void DestroyNow(Object o)
        {
            if (o is GameObject go)
            {
                go.transform.SetParent(null, false);
                foreach (GameObject g in go.transform.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject))
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                    Engine.objects.Remove(g);
                }
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool live = true, kept;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name = "New Game Object", params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
            foreach (Type t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Only Awake runs here when an object is turned on, and turning it off calls nothing.
        /// Unity also calls OnEnable and OnDisable on its behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && !Engine.building) Wake();
        }

        internal void Wake()
        {
            if (!live || !activeInHierarchy) return;
            foreach (Component c in components.ToArray())
                if (!c.awoke && !c.destroyed) { c.awoke = true; Engine.Call(c, "Awake"); }
            foreach (Transform child in transform) child.gameObject.Wake();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            components.Add(c);
            if (!Engine.building && live && activeInHierarchy) { c.awoke = true; Engine.Call(c, "Awake"); }
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return transform.GetComponentsInChildren<T>().FirstOrDefault(); }
        public bool CompareTag(string t) { return tag == t; }

        public void SendMessage(string method, object arg = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) Engine.Call(c, method, arg == null ? new object[0] : new[] { arg });
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal bool awoke, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return transform.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal string name;
        internal float resumeAt;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

        internal void Renew()
        {
            coroutines = new List<Coroutine>();
            invokes = new List<KeyValuePair<string, float>>();
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Run(new Coroutine { routine = routine }); }

        public Coroutine StartCoroutine(string method)
        {
            return Run(new Coroutine { routine = (IEnumerator)Engine.Call(this, method), name = method });
        }

        Coroutine Run(Coroutine c)
        {
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal void Step(Coroutine c)
        {
            c.frame = Engine.frame;
            bool more = false;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Console.WriteLine("Exception: " + e); }
            if (!more) { coroutines.Remove(c); return; }
            var wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
        }

        public void StopCoroutine(string method) { coroutines.RemoveAll(c => c.name == method); }
        public void StopAllCoroutines() { coroutines.Clear(); }
        public void Invoke(string method, float time) { invokes.Add(new KeyValuePair<string, float>(method, Time.time + time)); }
        public void CancelInvoke(string method) { invokes.RemoveAll(i => i.Key == method); }
    }

    public class ScriptableObject : Object { }

    /// <summary>The frame loop and scene loads, which Unity runs and the host drives.</summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        public static bool building;
        public static int frame;
        public static string pendingScene;
        /// <summary>Builds a scene's objects by name, as a scene file would hold them.</summary>
        public static Action<string> sceneBuilder;

        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.kept).ToArray()) Object.DestroyNow(go);
            building = true;
            sceneBuilder(name);
            building = false;
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToArray()) go.Wake();
            DoDestroys();
        }

        /// <summary>Takes a prefab out of the scene: it never runs, and its copies do.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (Transform t in go.transform.GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.live = false;
                objects.Remove(t.gameObject);
            }
            return go;
        }

        public static void Frame()
        {
            frame++;
            // Every frame lasts exactly 1/30 of a second before time scaling. Unity measures the
            // real time between frames.
            Time.unscaledDeltaTime = 1f / 30;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            MonoBehaviour[] all = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour b in all)
                if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in all) if (b.isActiveAndEnabled) Call(b, "Update");
            foreach (MonoBehaviour b in all)
            {
                if (b.destroyed || !b.gameObject.activeInHierarchy) continue;
                foreach (Coroutine c in b.coroutines.ToArray())
                    if (c.frame < frame && Time.time >= c.resumeAt && b.coroutines.Contains(c)) b.Step(c);
                foreach (var i in b.invokes.Where(i => Time.time >= i.Value).ToArray())
                {
                    b.invokes.Remove(i);
                    Call(b, i.Key);
                }
            }
            foreach (MonoBehaviour b in all) if (b.isActiveAndEnabled) Call(b, "LateUpdate");
            DoDestroys();
            if (pendingScene != null)
            {
                string s = pendingScene;
                pendingScene = null;
                LoadScene(s);
            }
        }

        static void DoDestroys()
        {
            foreach (var d in destroys.Where(d => d.Value <= Time.time).ToArray())
            {
                destroys.Remove(d);
                if (!d.Key.destroyed) Object.DestroyNow(d.Key);
            }
        }

        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>Calls a method by name, public or not, as Unity calls Awake, Update or a SendMessage.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            string key = target.GetType().FullName + "." + name + args.Length;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            try { return m == null ? null : m.Invoke(target, args); }
            catch (TargetInvocationException e) { Console.WriteLine("Exception: " + e.InnerException); return null; }
        }

        /// <summary>Points the references of a copy at the copies of what it referred to, and gives it its own events.</summary>
        internal static void Remap(object o, Dictionary<object, object> map)
        {
            for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(o);
                    if (v is Events.UnityEventBase e) f.SetValue(o, e.Copy(map));
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var c = (Array)a.Clone();
                        for (int i = 0; i < c.Length; i++) c.SetValue(Map(c.GetValue(i), map), i);
                        f.SetValue(o, c);
                    }
                    else if (v is IList l && !(v is Array) && l.GetType().IsGenericType && typeof(Object).IsAssignableFrom(l.GetType().GetGenericArguments()[0]))
                    {
                        var c = (IList)Activator.CreateInstance(l.GetType());
                        foreach (object x in l) c.Add(Map(x, map));
                        f.SetValue(o, c);
                    }
                    else if (v != null && map.ContainsKey(v)) f.SetValue(o, map[v]);
                }
        }

        internal static object Map(object o, Dictionary<object, object> map)
        {
            return o != null && map.ContainsKey(o) ? map[o] : o;
        }
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal Transform _parent;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }
        public Transform root { get { return parent == null ? this : parent.root; } }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            if (_parent != null) _parent.children.Remove(this);
            _parent = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 w = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parent == null ? w : parent.TransformPoint(w);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 l = (parent == null ? p : parent.InverseTransformPoint(p)) - localPosition;
            l = Quaternion.Inverse(localRotation) * l;
            return new Vector3(l.x / localScale.x, l.y / localScale.y, l.z / localScale.z);
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        public void Translate(Vector3 v, Space space = Space.Self) { position += space == Space.Self ? rotation * v : v; }
        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
        public void Rotate(Vector3 axis, float angle, Space space = Space.Self) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
        public void LookAt(Transform target) { forward = target.position - position; }

        public new T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            if (includeInactive || gameObject.activeInHierarchy)
            {
                list.AddRange(gameObject.components.OfType<T>());
                foreach (Transform c in children) list.AddRange(c.GetComponentsInChildren<T>(includeInactive));
            }
            return list.ToArray();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime, time, timeScale = 1;
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>Set by the host: the fingers on the screen and the mouse.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Vector3 mousePosition;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    /// <summary>Saved values, kept in memory.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// Values live only in memory and are lost when the process ends. Unity keeps them on disk
        /// between runs.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) ? (string)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        /// <summary>
        /// Does nothing in this stub. Unity writes the saved values to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawRay(Ray r) { }
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class CreateAssetMenuAttribute : Attribute { public string menuName; }

    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Sprite : Object { }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, isPlaying;
        public float volume = 1, minDistance, spatialBlend;
        /// <summary>
        /// Sets the flag, plays no sound, and the flag never turns false on its own. In Unity,
        /// isPlaying goes false when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        /// <summary>
        /// Plays nothing and ignores both arguments. Unity plays the clip once at the given volume
        /// scale, so Sound.Play is silent here.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
    }

    public class Animator : Behaviour
    {
        static Dictionary<int, string> names = new Dictionary<int, string>();
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public string trigger;
        /// <summary>
        /// Uses the string's .NET hash code. Unity computes its own hash, so the ids differ from
        /// Unity's, though they stay consistent within this stub.
        /// </summary>
        public static int StringToHash(string name) { names[name.GetHashCode()] = name; return name.GetHashCode(); }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public void SetBool(int id, bool value) { bools[names[id]] = value; }
        /// <summary>
        /// Only the most recent trigger name is kept and no animation runs. In Unity, a trigger
        /// drives the animator's state machine until a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) { trigger = name; }
    }

    public class Light : Behaviour { }
    public class TrailRenderer : Component { public void Clear() { } }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        /// <summary>
        /// Only sets the flag and emits no particles. It never becomes false, while Unity stops
        /// isPlaying once the system finishes.
        /// </summary>
        public void Play(bool withChildren = true) { isPlaying = true; }
    }

    /// <summary>Stands in for the Android activity: a call is logged and kept.</summary>
    public class AndroidJavaObject
    {
        public static List<string> calls = new List<string>();
        protected string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public void Call(string method, params object[] args)
        {
            calls.Add(method);
            Console.WriteLine("Android " + className + "." + method + "()");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        /// <summary>
        /// Returns a new object named after the field instead of reading the Java static field, as
        /// Unity would.
        /// </summary>
        public T GetStatic<T>(string field) where T : AndroidJavaObject { return (T)new AndroidJavaObject(field); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) { Engine.pendingScene = name; }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        public Vector3 velocity;
        bool hasPath;
        Vector3 destination;
        /// <summary>
        /// Always true. Unity reports whether the agent is actually placed on a baked NavMesh.
        /// </summary>
        public bool isOnNavMesh { get { return true; } }
        /// <summary>
        /// Always succeeds and computes no path. Unity's SetDestination can fail, and it plans a
        /// route across the NavMesh.
        /// </summary>
        public bool SetDestination(Vector3 target) { destination = target; return hasPath = true; }

        void Update()
        {
            Vector3 to = destination - transform.position;
            // Moves in a straight line at full speed toward the destination, stopping within 0.1
            // units, with no acceleration, obstacles or NavMesh. Unity's agent steers along a
            // path.
            velocity = hasPath && to.magnitude > 0.1f ? to.normalized * speed : Vector3.zero;
            transform.position += velocity * Time.deltaTime;
        }
    }
}

namespace UnityEngine.Serialization { public class FormerlySerializedAsAttribute : Attribute { } }
namespace UnityEngine.Networking { public class NetworkBehaviour { } }
namespace UnityEngine.Networking.Match { public class MatchInfo { } }
