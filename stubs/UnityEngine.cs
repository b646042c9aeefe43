// Stand-in for the Unity engine, namespace UnityEngine: not Unity, only the members that src/ and
// the example host use, doing what they do in Unity. The host (example/) creates the objects,
// sets each frame's input and time, and runs the frames and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public enum KeyCode { None, Backspace, Return, Escape, UpArrow, DownArrow, RightArrow, LeftArrow }

    public class GameObject
    {
        private readonly List<Component> components = new List<Component>();
        public string name;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public Transform transform
        {
            // The Transform is added lazily on first use, whereas every Unity GameObject has one
            // from creation; a RectTransform added earlier is returned as the Transform.
            get { return GetComponent<Transform>() ?? (Transform)AddComponent(typeof(Transform)); }
        }

        public void SetActive(bool value)
        {
            // Only sets the flag; Unity also calls OnEnable or OnDisable on the object's scripts
            // and stops their Update while the object is inactive.
            activeSelf = value;
        }

        public Component AddComponent(Type type)
        {
            // Unity runs a new script's Awake inside AddComponent; this stub runs nothing, so the
            // host calls Awake itself.
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        private class Routine
        {
            public IEnumerator steps;
            public float waitLeft;
            public MonoBehaviour owner;
            public string methodName;
        }

        private static readonly List<Routine> routines = new List<Routine>();

        /// <summary>
        /// Runs the named method of this script up to its first yield, and the rest in later frames.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Step(new Routine { steps = (IEnumerator)method.Invoke(this, null), owner = this, methodName = methodName });
        }

        /// <summary>
        /// Ends the coroutines that StartCoroutine started on this script with that method name.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
            routines.RemoveAll(routine => routine.owner == this && routine.methodName == methodName);
        }

        /// <summary>
        /// Host side: after each frame's updates, resumes the coroutines whose wait is over.
        /// </summary>
        public static void RunCoroutines()
        {
            foreach (Routine routine in routines.ToArray())
            {
                // A coroutine started during this frame's Update is counted down in the same
                // frame, so one that yields null resumes in that frame, where Unity resumes it in
                // the next.
                routine.waitLeft -= Time.deltaTime;
                if (routine.waitLeft <= 0f)
                {
                    routines.Remove(routine);
                    Step(routine);
                }
            }
        }

        private static void Step(Routine routine)
        {
            if (routine.steps.MoveNext())
            {
                WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
                routine.waitLeft = wait == null ? 0f : wait.seconds;
                routines.Add(routine);
            }
        }
    }

    public static class Input
    {
        // Host side: what happens in the current frame.
        public static int mouseButtonDown = -1;
        public static KeyCode keyDown = KeyCode.None;
        public static float scrollWheel;

        public static bool GetMouseButtonDown(int button)
        {
            return button == mouseButtonDown;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyDown;
        }

        public static float GetAxis(string axisName)
        {
            // Any other axis name gives 0 here; Unity throws an ArgumentException for an axis that
            // is not set up.
            return axisName == "Mouse ScrollWheel" ? scrollWheel : 0f;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 s and settable; Unity's value is read-only and measures each frame.
        /// </summary>
        public static float deltaTime { get; set; } = 1f / 60f;
    }

    public static class Application
    {
        public static string dataPath { get; set; } = Directory.GetCurrentDirectory();
        /// <summary>Host side: set by Quit; the host runs OnApplicationQuit after the frame and ends.</summary>
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    /// <summary>
    /// Kept in a JSON file, written on every change, so that the next run reads what this one saved.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string filePath = Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.json");

        public static void SetString(string key, string value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value;
            File.WriteAllText(filePath, JsonConvert.SerializeObject(values, Formatting.Indented));
        }

        public static string GetString(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : "";
        }

        private static Dictionary<string, string> Read()
        {
            if (!File.Exists(filePath))
            {
                return new Dictionary<string, string>();
            }
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(filePath));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class JsonUtility
    {
        private class PublicFields : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return new List<MemberInfo>(objectType.GetFields(BindingFlags.Public | BindingFlags.Instance));
            }
        }

        public static string ToJson(object obj)
        {
            // Writes public instance fields only; Unity's JsonUtility also writes private fields
            // marked [SerializeField].
            return JsonConvert.SerializeObject(obj, new JsonSerializerSettings { ContractResolver = new PublicFields() });
        }
    }

    public static class Mathf
    {
        public static int Min(int a, int b)
        {
            return a < b ? a : b;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public static Vector2 zero
        {
            get { return new Vector2(0f, 0f); }
        }

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float this[int index]
        {
            get { return index == 0 ? x : index == 1 ? y : throw new IndexOutOfRangeException(); }
            set
            {
                if (index == 0) x = value;
                else if (index == 1) y = value;
                else throw new IndexOutOfRangeException();
            }
        }

        public string ToString(string format)
        {
            return "(" + x.ToString(format, CultureInfo.InvariantCulture) + ", " + y.ToString(format, CultureInfo.InvariantCulture) + ")";
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float this[int index]
        {
            get { return index == 0 ? x : index == 1 ? y : index == 2 ? z : throw new IndexOutOfRangeException(); }
            set
            {
                if (index == 0) x = value;
                else if (index == 1) y = value;
                else if (index == 2) z = value;
                else throw new IndexOutOfRangeException();
            }
        }

        public string ToString(string format)
        {
            return "(" + x.ToString(format, CultureInfo.InvariantCulture) + ", " + y.ToString(format, CultureInfo.InvariantCulture) + ", " + z.ToString(format, CultureInfo.InvariantCulture) + ")";
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }
}
