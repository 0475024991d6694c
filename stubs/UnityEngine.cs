// Stand-in for the Unity 4 engine (UnityEngine and UnityEngine.UI), which does not run here: only the
// members that src/ calls, doing what the scripts rely on, and a small runner of its own (Engine)
// that holds the scenes and runs frames. It draws nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o)
        {
            // Only a null reference is false here, whereas Unity also treats a destroyed object as
            // false.
            return o != null;
        }

        /// <summary>
        /// A GameObject leaves the scene at once with its children; a Component leaves its GameObject.
        /// </summary>
        public static void Destroy(Object o)
        {
            // Unity defers the destruction to the end of the current frame, but here it takes
            // effect immediately. A removed component still returns its old gameObject.
            Component component = o as Component;
            if (component != null)
            {
                component.gameObject.components.Remove(component);
            }
            else
            {
                Engine.Remove((GameObject)o);
            }
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only the name, tag and pose are copied. Unity clones every component and child and
            // appends "(Clone)" to the name.
            GameObject copy = new GameObject(original.name);
            copy.tag = ((GameObject)original).tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";

        /// <summary>
        /// The new object joins the loaded scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        internal bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes. Unity would also call OnEnable or OnDisable on the scripts.
            active = value;
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                    return (T)component;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the method, public or private, on every script of this object, with value when it
        /// takes a parameter.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, Engine.Members);
                if (method == null)
                    continue;
                ParameterInfo[] parameters = method.GetParameters();
                if (parameters.Length > 0 && value is IConvertible)
                    value = Convert.ChangeType(value, parameters[0].ParameterType);
                method.Invoke(component, parameters.Length == 0 ? null : new object[] { value });
                received = true;
            }
            // Unity logs an error when no receiver is found, whereas this throws, and Host reports
            // the exception's message.
            if (!received && options == SendMessageOptions.RequireReceiver)
                throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(delegate(GameObject go) { return go.activeInHierarchy && go.name == name; });
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(delegate(GameObject go) { return go.activeInHierarchy && go.tag == tag; }).ToArray();
        }
    }

    public class Component : Object
    {
        GameObject owner;

        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
        }
    }

    /// <summary>
    /// A child keeps its offset from its parent; rotations are not nested.
    /// </summary>
    public class Transform : Component
    {
        Vector3 offset;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get { return parentTransform == null ? offset : parentTransform.position + offset; }
            set { offset = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // The offset is kept, so the child's world position jumps by the parent's
                // position, whereas Unity keeps the world position. The old parent's children list
                // is not updated.
                parentTransform = value;
                value.children.Add(this);
            }
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }

        public Transform FindChild(string name)
        {
            return children.Find(delegate(Transform child) { return child.name == name; });
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>
        /// Turns about the up axis only, toward the ground direction of forward.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            double half = Math.Atan2(forward.x, forward.z) / 2;
            return new Quaternion(0, (float)Math.Sin(half), 0, (float)Math.Cos(half));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Max(0, Math.Min(1, t));
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                dot = -dot;
            }
            double angle = Math.Acos(Math.Min(1, dot));
            if (angle < 1e-4)
                return b;
            float wa = (float)(Math.Sin((1 - t) * angle) / Math.Sin(angle));
            float wb = (float)(Math.Sin(t * angle) / Math.Sin(angle));
            return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + 2w(q x v) + 2q x (q x v)
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;

        public static float time { get { return (float)Engine.clock; } }
    }

    /// <summary>
    /// Counts scaled time, so it never ends while timeScale is 0.
    /// </summary>
    public class WaitForSeconds
    {
        internal double end;

        public WaitForSeconds(float seconds)
        {
            end = Engine.clock + seconds;
        }
    }

    public enum WrapMode { Once, Loop }

    public class AnimationClip : Object
    {
        public float length = 1;
    }

    /// <summary>
    /// A Loop clip plays until stopped; a Once clip until its length has passed.
    /// </summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public WrapMode wrapMode;
        AnimationClip playing;
        bool looping;
        double started;

        public bool isPlaying
        {
            get { return playing != null && (looping || Engine.clock - started < playing.length); }
        }

        public void Play()
        {
            playing = clip;
            looping = wrapMode == WrapMode.Loop;
            started = Engine.clock;
        }

        public void Stop()
        {
            playing = null;
        }
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// The ground is the plane y = 0.
    /// </summary>
    public class CharacterController : Collider
    {
        bool grounded;

        public bool isGrounded { get { return grounded; } }

        public void Move(Vector3 motion)
        {
            Vector3 end = transform.position + motion;
            // Only the ground plane stops the motion; other colliders are passed through, where
            // Unity's CharacterController would collide with them.
            grounded = end.y <= 0;
            if (grounded)
                end.y = 0;
            transform.position = end;
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public enum KeyCode { Escape, B, N }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    public static class Application
    {
        public static int loadedLevel;
        /// <summary>
        /// The stand-in's own: the last address that OpenURL was asked for.
        /// </summary>
        public static string openedURL;

        public static void LoadLevel(string name)
        {
            // A name that was never registered gives -1, which Frame reads as no pending load, so
            // nothing happens. Unity reports an error instead.
            LoadLevel(Engine.sceneNames.IndexOf(name));
        }

        public static void LoadLevel(int index)
        {
            Engine.pending = index;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            openedURL = url;
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory only and are lost when the process ends, whereas Unity writes them
        /// to disk.
        /// </summary>
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum AndroidActivityIndicatorStyle { InversedLarge }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    /// <summary>
    /// The device's activity indicator: only logged.
    /// </summary>
    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
            Debug.Log("Activity indicator style " + style);
        }

        public static void StartActivityIndicator()
        {
            Debug.Log("Activity indicator started");
        }
    }

    /// <summary>
    /// The stand-in's own runner, not a Unity API: the scenes by build index, loading one, and frames.
    /// </summary>
    public static class Engine
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static List<string> sceneNames = new List<string>();
        static List<Action> builders = new List<Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        static List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static double clock;
        internal static int pending = -1;
        public static bool quit;

        public static void AddScene(string name, Action build)
        {
            if (sceneNames.Contains(name))
                return;
            sceneNames.Add(name);
            builders.Add(build);
        }

        /// <summary>
        /// The old scene's objects and coroutines go; the new one is built.
        /// </summary>
        public static void Load(int index)
        {
            objects.Clear();
            routines.Clear();
            Application.loadedLevel = index;
            builders[index]();
        }

        /// <summary>
        /// The key counts as pressed during the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            keys.Add(key);
        }

        /// <summary>
        /// Start on each new script, then Update, then the coroutines that are due, then a pending load.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.started)
                {
                    script.started = true;
                    // Only Start and Update are called here. Awake, OnEnable, FixedUpdate and
                    // LateUpdate never run, unlike in Unity.
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.started)
                    Call(script, "Update");
            }
            foreach (KeyValuePair<MonoBehaviour, IEnumerator> routine in routines.ToArray())
            {
                WaitForSeconds wait = routine.Value.Current as WaitForSeconds;
                if (wait != null && clock + 1e-4 < wait.end)
                    continue;
                // Only removal from the scene ends a coroutine here. Unity also stops them when
                // the object is deactivated.
                if (!objects.Contains(routine.Key.gameObject) || !routine.Value.MoveNext())
                    routines.Remove(routine);
            }
            keys.Clear();
            if (pending >= 0)
            {
                int index = pending;
                pending = -1;
                Load(index);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
        }

        internal static void Remove(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
                Remove(child.gameObject);
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Component component in go.components)
                {
                    MonoBehaviour script = component as MonoBehaviour;
                    if (script != null && script.enabled)
                        scripts.Add(script);
                }
            }
            return scripts;
        }

        static void Call(MonoBehaviour script, string method)
        {
            MethodInfo found = script.GetType().GetMethod(method, Members);
            if (found != null)
                found.Invoke(script, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
