// Stand-in for the Unity engine (and its UI and SceneManagement): objects, frames, messages; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> all = new List<GameObject>();
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static List<string> log = new List<string>();
        public static string scene;
        public static bool quit;
        public static event Action<float> onFrame;
        internal static bool loading;
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static float time;
        static List<Timer> timers = new List<Timer>();

        class Timer
        {
            public Object owner;
            public float due, repeat;
            public Action act;
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            time += seconds;
            var live = all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (var b in live.Where(b => !b.started && !b.destroyed))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            foreach (var b in live.Where(b => !b.destroyed))
            {
                Call(b, "Update", null);
            }
            foreach (var t in timers.ToList())
            {
                if (t.owner.destroyed)
                {
                    timers.Remove(t);
                }
                else if (t.due <= time)
                {
                    t.due += t.repeat;
                    if (t.repeat == 0)
                    {
                        timers.Remove(t);
                    }
                    t.act();
                }
            }
            onFrame?.Invoke(seconds);
            keys.Clear();
        }

        internal static void After(Object owner, float delay, float repeat, Action act)
        {
            timers.Add(new Timer { owner = owner, due = time + delay, repeat = repeat, act = act });
        }

        internal static bool Call(Component target, string method, object value)
        {
            var m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == method && x.GetParameters().Length < 2);
            if (m == null)
            {
                return false;
            }
            var p = m.GetParameters();
            m.Invoke(target, p.Length == 0 ? null : new[] { value is IConvertible ? Convert.ChangeType(value, p[0].ParameterType) : value });
            return true;
        }

        internal static void Wake(Component c)
        {
            if (!c.awake)
            {
                c.awake = true;
                Call(c, "Awake", null);
            }
            Call(c, "OnEnable", null);
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj, float seconds = 0)
        {
            if (seconds > 0)
            {
                Engine.After(obj, seconds, 0, () => Destroy(obj));
                return;
            }
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                g.components.ForEach(c => c.destroyed = true);
                Engine.all.Remove(g);
                g.transform.children.ForEach(c => Destroy(c.gameObject));
            }
        }

        public static Object Instantiate(Object original)
        {
            var map = new Dictionary<Object, Object>();
            var root = Copy((GameObject)original, map);
            foreach (var c in map.Values.OfType<Component>())
            {
                foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out var copy))
                    {
                        f.SetValue(c, copy);
                    }
                }
            }
            root.transform.parent = null;
            root.Activate();
            return root;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var g = new GameObject(original.name) { activeSelf = original.activeSelf };
            map[original] = g;
            g.components = original.components.Select(c =>
            {
                var copy = (Component)c.MemberwiseClone();
                copy.awake = copy.started = false;
                map[c] = copy;
                return copy;
            }).ToList();
            g.transform = (Transform)map[original.transform];
            original.transform.children.ForEach(c => Copy(c.gameObject, map));
            return g;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(transform = new RectTransform { gameObject = this });
            Engine.all.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public static GameObject Find(string name)
        {
            return Engine.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (!Engine.loading && activeInHierarchy)
            {
                Engine.Wake(c);
            }
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                Activate();
            }
        }

        internal void Activate()
        {
            if (activeInHierarchy && !Engine.loading)
            {
                components.ToList().ForEach(Engine.Wake);
                transform.children.ForEach(c => c.gameObject.Activate());
            }
        }

        public void SendMessage(string method, object value = null)
        {
            if (components.ToList().Count(c => Engine.Call(c, method, value)) == 0)
            {
                Debug.Log("SendMessage " + method + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awake, started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string method, float time)
        {
            InvokeRepeating(method, time, 0);
        }

        public void InvokeRepeating(string method, float time, float repeatRate)
        {
            Engine.After(this, time, repeatRate, () => Engine.Call(this, method, null));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(Vector3.zero);
        public Vector3 localScale = Vector3.one;
        public Transform parent;

        internal List<Transform> children
        {
            get { return Engine.all.Where(g => g.transform.parent == this).Select(g => g.transform).ToList(); }
        }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            this.parent = parent;
        }

        public Vector3 forward
        {
            get { return rotation * new Vector3(0, 0, 1); }
            set { rotation = Quaternion.Euler(new Vector3(-Quaternion.Degrees(Math.Atan2(value.y, Math.Sqrt(value.x * value.x + value.z * value.z))), Quaternion.Degrees(Math.Atan2(value.x, value.z)), 0)); }
        }

        public Vector3 up
        {
            get { return rotation * new Vector3(0, 1, 0); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            return new Quaternion { q = System.Numerics.Quaternion.Inverse(rotation.q) } * (point - position);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Projector : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public string state;

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
        }

        public void CrossFade(string stateName, float transitionDuration)
        {
            state = stateName;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = default;
            return false;
        }
    }

    public enum KeyCode { C, V }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.log.Add(string.Empty + message);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue)
        {
            return values.TryGetValue(key, out var v) ? (T)v : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static float GetFloat(string key)
        {
            return Get(key, 0f);
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return Load<Object>(path);
        }

        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (File.Exists(file))
            {
                return new TextAsset { name = path, text = File.ReadAllText(file) } as T;
            }
            if (typeof(T).IsAssignableFrom(typeof(GameObject)))
            {
                var g = new GameObject(path);
                Engine.all.Remove(g);
                return g as T;
            }
            var blank = (T)Activator.CreateInstance(typeof(T));
            blank.name = path;
            return blank;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Toggle : Component
    {
        public bool isOn = true;
    }

    public class Image : Component
    {
        public Color color = Color.white;
        public Sprite sprite;

        public void SetNativeSize()
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name)
        {
            Engine.all.ToList().ForEach(g => Object.Destroy(g));
            Engine.scene = name;
            Engine.loading = true;
            Engine.scenes[name]();
            Engine.loading = false;
            Engine.all.Where(g => g.transform.parent == null).ToList().ForEach(g => g.Activate());
        }
    }
}
