// Stand-in for the Unity engine (namespace UnityEngine), which no registry serves: a plain
// replacement with only the members the game's scripts call, plus Engine, which the example host
// uses to load scenes and run frames as ../shared/DESIGN.md says. It draws nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = NextId();
        internal bool destroyed;

        public virtual string name { get; set; }

        internal static int NextId() => ++lastId;

        internal virtual bool Gone => destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.Gone;

        public static implicit operator bool(Object o) => !IsNull(o);

        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object o) => ReferenceEquals(this, o);

        public override int GetHashCode() => id;

        public static void Destroy(Object obj)
        {
            // Only a GameObject is queued here, and passing a component does nothing, whereas
            // Unity's Destroy removes that component.
            if (obj is GameObject g && g) Engine.destroying.Add(g);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here, and a component fails the cast, whereas
            // Unity's Instantiate clones a component's whole object.
            GameObject copy = ((GameObject)original).Copy(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public bool active = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Engine.objects.Add(this);
        }

        /// <summary>The first active object of that name; "A/B" is child B of root object A.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            if (path.Length == 1)
                return Engine.objects.FirstOrDefault(o => o.active && o.name == name);
            GameObject found = Engine.objects.FirstOrDefault(o => o.active && o.name == path[0] && o.transform.parent == null);
            for (int i = 1; i < path.Length && found != null; i++)
                found = found.transform.children.Select(t => t.gameObject).FirstOrDefault(o => o.active && o.name == path[i]);
            return found;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public Component AddComponent(string className) => AddComponent(typeof(Engine).Assembly.GetType(className));

        public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) Engine.behaviours.Add(b);
            return c;
        }

        internal void Detach(Component c)
        {
            components.Remove(c);
            c.gameObject = null;
        }

        /// <summary>Calls the method, public or not, on every script of the object that has it.</summary>
        public void SendMessage(string methodName)
        {
            // Nothing is reported when no component has the method, whereas Unity's SendMessage
            // without options logs an error.
            foreach (Component c in components.ToArray())
                Engine.Call(c, methodName);
        }

        /// <summary>As SendMessage(methodName): an object with no such method is no error.</summary>
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName);

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            foreach (Component c in components.Where(c => c != transform))
                copy.Attach(c.Clone());
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool Gone => ReferenceEquals(gameObject, null) || gameObject.destroyed;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        internal virtual Component Clone()
        {
            Component copy = (Component)MemberwiseClone();
            copy.id = NextId();
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override Component Clone()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Clone();
            copy.started = false;
            return copy;
        }

        public static void print(object message) => Engine.output.WriteLine(message);
    }

    public class Transform : Component
    {
        Vector3 local;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localEulerAngles;

        public Vector3 localPosition { get => local; set => local = value; }

        /// <summary>The world position: the parent's position plus the local one.</summary>
        public Vector3 position
        {
            // The parent's rotation and scale are ignored here, unlike Unity, which applies both
            // when turning a local position into a world position.
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        /// <summary>The turn about z as a quaternion; setting it reads the angle back.</summary>
        public Quaternion rotation
        {
            // Only the turn about z is kept, whereas Unity's rotation covers all three axes.
            get
            {
                double half = localEulerAngles.z * Math.PI / 360;
                return new Quaternion(0, 0, (float)Math.Sin(half), (float)Math.Cos(half));
            }
            set
            {
                float degrees = (float)(Math.Atan2(value.z, value.w) * 360 / Math.PI);
                localEulerAngles = new Vector3(localEulerAngles.x, localEulerAngles.y, (degrees % 360 + 360) % 360);
            }
        }

        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);

        public void Rotate(float x, float y, float z) => localEulerAngles += new Vector3(x, y, z);
    }

    public class Camera : Behaviour
    {
        // The screen is 480 x 320 pixels and shows world x from -160 to 160, y from -106.67 to 106.67.
        const float Scale = 320f / 480f;
        const float HalfHeight = 320f / 3f;

        /// <summary>
        /// The camera is found by the object name Main Camera, whereas Unity takes an enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => (Camera)GameObject.Find("Main Camera")?.GetComponent(typeof(Camera));

        /// <summary>
        /// A fixed mapping that ignores the camera's position and settings, both of which Unity
        /// uses for these conversions.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 point) =>
            new Ray(new Vector3(point.x * Scale - 160, point.y * Scale - HalfHeight, -1000), new Vector3(0, 0, 1));

        public Vector3 WorldToScreenPoint(Vector3 point) =>
            new Vector3((point.x + 160) / Scale, (point.y + HalfHeight) / Scale, point.z);
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    /// <summary>A box of the given size centred on its object.</summary>
    public class Collider : Component
    {
        public Vector3 size;
        public bool isTrigger;

        internal bool Holds(float x, float y) =>
            Math.Abs(x - transform.position.x) <= size.x / 2 && Math.Abs(y - transform.position.y) <= size.y / 2;

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            return Math.Abs(d.x) < (size.x + other.size.x) / 2 && Math.Abs(d.y) < (size.y + other.size.y) / 2
                && Math.Abs(d.z) < (size.z + other.size.z) / 2;
        }
    }

    public class Collision
    {
        public Collider collider;
    }

    /// <summary>Accelerates its object by force units per second squared (mass 1, no gravity).</summary>
    public class ConstantForce : Behaviour
    {
        public Vector3 force;
        internal Vector3 velocity;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>Hits the active collider whose box holds the ray's point, the one with the smallest z first.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            // The ray's direction and depth are ignored, so only the box under its x and y counts,
            // whereas Unity casts along the ray and returns the nearest hit.
            Collider c = Engine.Active<Collider>().Where(b => b.Holds(ray.origin.x, ray.origin.y))
                .OrderBy(b => b.transform.position.z).FirstOrDefault();
            hit = new RaycastHit { transform = c?.transform, collider = c };
            return c != null;
        }
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// deltaTime is fixed at 1/30 and timeScale is never read, whereas Unity measures each
        /// frame and scales time by timeScale.
        /// </summary>
        public static float deltaTime = 1f / 30f;
        public static float timeScale = 1;
    }

    public enum SendMessageOptions { DontRequireReceiver }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Holds what the host set for this frame.</summary>
    public static class Input
    {
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];
        public static HashSet<string> keys = new HashSet<string>();

        public static bool GetKey(string name) => keys.Contains(name);

        public static bool anyKey => keys.Count > 0;
    }

    /// <summary>Saved to a file, so what is set stays after the program restarts.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values go to a plain text file that is rewritten on every set, whereas Unity keeps them
        /// in platform storage and writes them on Save or at quit.
        /// </summary>
        public static string path = "playerprefs.txt";
        internal static Dictionary<string, string> values;
        static string loadedPath;

        static Dictionary<string, string> Values()
        {
            if (values == null || loadedPath != path)
            {
                loadedPath = path;
                values = File.Exists(path)
                    ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
                    : new Dictionary<string, string>();
            }
            return values;
        }

        static void Set(string key, string value)
        {
            Values()[key] = value;
            File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key) =>
            Values().TryGetValue("i:" + key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0;

        public static void SetInt(string key, int value) => Set("i:" + key, value.ToString(CultureInfo.InvariantCulture));

        public static string GetString(string key) => Values().TryGetValue("s:" + key, out string v) ? v : "";

        public static void SetString(string key, string value) => Set("s:" + key, value);
    }

    public static class Application
    {
        /// <summary>The host's scenes: each builds its objects.</summary>
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string loadedLevelName;
        internal static string pending;

        /// <summary>Loads the scene at the end of the frame; an unknown name prints an error.</summary>
        public static void LoadLevel(string name)
        {
            if (scenes.ContainsKey(name)) pending = name;
            else Engine.output.WriteLine("error: there is no scene named '" + name + "'");
        }
    }

    public static class iPhoneKeyboard
    {
        public static bool autorotateToPortrait;
        public static bool autorotateToPortraitUpsideDown;
        public static bool autorotateToLandscapeLeft;
        public static bool autorotateToLandscapeRight;
    }

    public static class iPhoneSettings
    {
        public static bool screenCanDarken = true;
    }

    /// <summary>Not Unity's: the host's handle on the engine, running frames as DESIGN.md says.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<GameObject> destroying = new List<GameObject>();
        static HashSet<(int, int)> touching = new HashSet<(int, int)>();
        public static TextWriter output = Console.Out;
        public static Action<string> sceneLoaded;

        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

        /// <summary>As at a program start: no objects, time 0, no input, and the scripts' statics cleared.</summary>
        public static void Reset()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Clear();
            Time.time = 0;
            Input.acceleration = new Vector3();
            Input.touches = new Touch[0];
            Input.keys.Clear();
            Application.pending = null;
            PlayerPrefs.values = null;
            foreach (Type t in typeof(Engine).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour))))
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                    f.SetValue(null, null);
        }

        static void Clear()
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            behaviours.Clear();
            destroying.Clear();
            touching.Clear();
        }

        public static void Load(string scene)
        {
            Clear();
            Application.loadedLevelName = scene;
            Application.scenes[scene]();
            sceneLoaded?.Invoke(scene);
        }

        /// <summary>The components of that type on the active objects.</summary>
        internal static List<T> Active<T>() => objects.Where(o => o.active).SelectMany(o => o.components.OfType<T>()).ToList();

        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject is GameObject o && o.active && !o.destroyed;

        /// <summary>One frame of 1/30 s: Start, Update, physics, Destroy, then a scene asked for.</summary>
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (b.started || !Live(b)) continue;
                b.started = true;
                Call(b, "Start");
            }
            int count = behaviours.Count;
            for (int i = 0; i < count; i++)
                if (behaviours[i].started && Live(behaviours[i])) Call(behaviours[i], "Update");
            StepPhysics();
            foreach (GameObject o in destroying) DestroyNow(o);
            destroying.Clear();
            behaviours.RemoveAll(b => ReferenceEquals(b.gameObject, null) || b.gameObject.destroyed);
            if (Application.pending != null)
            {
                string scene = Application.pending;
                Application.pending = null;
                PlayerPrefs.values = null;
                Load(scene);
            }
        }

        static void DestroyNow(GameObject o)
        {
            foreach (Transform child in o.transform.children.ToArray()) DestroyNow(child.gameObject);
            o.destroyed = true;
            o.transform.parent = null;
            objects.Remove(o);
        }

        static void StepPhysics()
        {
            foreach (ConstantForce f in Active<ConstantForce>())
            {
                f.velocity += f.force * Time.deltaTime;
                f.transform.position += f.velocity * Time.deltaTime;
            }
            List<Collider> boxes = Active<Collider>();
            HashSet<(int, int)> now = new HashSet<(int, int)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Collider a = boxes[i], b = boxes[j];
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    (int, int) key = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
                    // Any two overlapping active boxes touch here, whereas Unity reports a
                    // collision or trigger only when at least one of the two has a Rigidbody.
                    if (!touching.Contains(key) && a.gameObject.active && b.gameObject.active)
                    {
                        Touched(a, b);
                        Touched(b, a);
                    }
                    // A hidden object leaves the physics scene: shown again while overlapping, it touches again.
                    if (a.gameObject.active && b.gameObject.active) now.Add(key);
                }
            touching = now;
        }

        static void Touched(Collider self, Collider other)
        {
            bool trigger = self.isTrigger || other.isTrigger;
            foreach (Component c in self.gameObject.components.ToArray())
                if (trigger) Call(c, "OnTriggerEnter", other);
                else Call(c, "OnCollisionEnter", new Collision { collider = other });
        }

        /// <summary>Calls the method if the script has it; an exception in it is printed, as Unity logs it.</summary>
        internal static void Call(object target, string methodName, object arg = null)
        {
            Type[] types = arg == null ? Type.EmptyTypes : new[] { arg.GetType() };
            // The method must take exactly the argument's type, so an OnCollisionEnter declared
            // without its Collision parameter is not found, though Unity calls that form too.
            MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
            if (m == null) return;
            try
            {
                m.Invoke(target, arg == null ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                output.WriteLine("error: " + e.InnerException);
            }
        }
    }
}
