// Stand-in for the Unity engine, which can't be had here: a plain replacement with only the members
// that GameManager, src/, example/ and tests/ call, and Engine, the frame step that the host runs in
// Unity's order. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Object> destroyed = new List<Object>();
        internal static int frame;

        // One frame: time advances; Start once, then Update on enabled behaviours; due coroutines
        // resume; the frame's Destroys are carried out.
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.now += Time.deltaTime;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.enabled && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.enabled)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.frame < frame && coroutine.wakeAt <= Time.now)
                {
                    coroutine.Step();
                }
            }
            foreach (Object gone in destroyed)
            {
                ((GameObject)gone).transform.parent = null;
            }
            destroyed.Clear();
            Input.keysHeldLastFrame = new HashSet<KeyCode>(Input.keysHeld);
        }

        // A scene load drops the old scene's behaviours and coroutines; statics stay.
        public static void LoadScene()
        {
            behaviours.Clear();
            coroutines.Clear();
            destroyed.Clear();
        }

        internal static object Call(MonoBehaviour behaviour, string method)
        {
            return behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }

    public class Object
    {
        public string name;

        // Takes effect at the end of the frame: until then the object stays among its parent's children.
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
                Engine.Call(behaviour, "Awake");
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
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

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        Transform parentTransform;
        List<Transform> children = new List<Transform>();

        // Re-parenting takes the object from its old parent's children and makes it the new parent's last child.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetAsLastSibling()
        {
            parent = parentTransform;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs the routine at once up to its first yield.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine) { owner = this };
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        // Started by the routine's method name, so that StopCoroutine can stop it by that name.
        public Coroutine StartCoroutine(string methodName)
        {
            Coroutine coroutine = StartCoroutine((IEnumerator)Engine.Call(this, methodName));
            coroutine.methodName = methodName;
            return coroutine;
        }

        public void StopCoroutine(string methodName)
        {
            Engine.coroutines.RemoveAll(coroutine => coroutine.owner == this && coroutine.methodName == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Coroutine
    {
        IEnumerator routine;
        internal MonoBehaviour owner;
        internal string methodName;
        internal int frame;
        internal double wakeAt;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        // `yield return null` resumes next frame; WaitForSeconds once that much scaled time has passed.
        internal void Step()
        {
            if (!routine.MoveNext())
            {
                Engine.coroutines.Remove(this);
                return;
            }
            frame = Engine.frame;
            wakeAt = routine.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class Animator : Behaviour
    {
    }

    public class Rigidbody : Component
    {
        public float drag;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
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
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    // Kept in memory for the run; 0 when unset.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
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

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        internal static double now;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        // The keys that the host holds down for the coming frames.
        public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysHeldLastFrame = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return keysHeld.Contains(key);
        }

        // True on the frame that the key went down.
        public static bool GetKeyDown(KeyCode key)
        {
            return keysHeld.Contains(key) && !keysHeldLastFrame.Contains(key);
        }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }

        // Halves go to the even number, as in Unity.
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        // Halves go to the even number, as in Unity.
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Scene loads and URLs are printed and kept for the host to act on.
    public static class Application
    {
        public static string levelRequested;
        public static string openedURL;

        public static void LoadLevel(string name)
        {
            Debug.Log("LoadLevel " + name);
            levelRequested = name;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            openedURL = url;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
