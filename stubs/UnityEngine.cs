// A stand-in for the Unity engine, which no package registry serves. It holds only what the game
// calls, and Engine plays the host's part: the scene, its frames, and what the game asked of it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Scene = new List<GameObject>();
        internal static readonly List<GameObject> born = new List<GameObject>();
        static readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        internal static int frame;

        // The last scene that SceneManager.LoadScene asked for, null while none.
        public static string SceneAsked;
        public static bool QuitAsked;

        public static void Reset()
        {
            Scene.Clear();
            born.Clear();
            SceneAsked = null;
            QuitAsked = false;
            Time.deltaTime = 1f / 60f;
            Input.Hold();
        }

        // An object that stays out of the scene until it is instantiated, as a prefab does.
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            born.Remove(prefab);
            return prefab;
        }

        /// <summary>
        /// Plays one frame with these keys held: Start, then Update, then trigger contact; objects
        /// made in the frame join, and destroyed ones leave, at its end.
        /// </summary>
        public static void Frame(params KeyCode[] held)
        {
            Input.Hold(held);
            Settle();
            GameObject[] live = Scene.ToArray();
            Component[] all = live.SelectMany(g => g.components).ToArray();
            Send(all.Where(started.Add).ToArray(), "Start");
            Send(all, "Update");

            GameObject[] bodies = live.Where(g => g.GetComponent<Collider>() != null).ToArray();
            for (int i = 0; i < bodies.Length; i++)
            {
                for (int j = i + 1; j < bodies.Length; j++)
                {
                    GameObject a = bodies[i], b = bodies[j];
                    Vector3 d = a.transform.position + b.transform.position * -1f;
                    if (d.x * d.x + d.y * d.y + d.z * d.z > 0.25f)
                    {
                        touching.Remove((a, b));
                    }
                    else if (touching.Add((a, b)))
                    {
                        Send(a.components.ToArray(), "OnTriggerEnter", b.GetComponent<Collider>());
                        Send(b.components.ToArray(), "OnTriggerEnter", a.GetComponent<Collider>());
                    }
                }
            }
            Settle();
            frame++;
        }

        static void Settle()
        {
            Scene.AddRange(born);
            born.Clear();
            Scene.RemoveAll(Gone);
        }

        static bool Gone(GameObject obj)
        {
            Transform parent = obj.transform.parent;
            return obj.dieAt <= frame || (parent != null && Gone(parent.gameObject));
        }

        // The engine calls its messages by name, whatever their access.
        static void Send(Component[] to, string message, params object[] args)
        {
            foreach (Component c in to)
            {
                const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                c.GetType().GetMethod(message, any)?.Invoke(c, args);
            }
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

        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return "(" + string.Join(", ", new[] { x, y, z }.Select(v => (MathF.Round(v, 2) + 0f).ToString("F2"))) + ")";
        }
    }

    // Held as its Euler angles.
    public struct Quaternion
    {
        float x, y, z;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { x = x, y = y, z = z };
        }

        // Unity's order: about z first, then x, then y.
        internal Vector3 Rotate(Vector3 v)
        {
            Turn(ref v.x, ref v.y, z);
            Turn(ref v.y, ref v.z, x);
            Turn(ref v.z, ref v.x, y);
            return v;
        }

        static void Turn(ref float a, ref float b, float degrees)
        {
            float r = degrees * MathF.PI / 180f, c = MathF.Cos(r), s = MathF.Sin(r);
            (a, b) = (a * c - b * s, a * s + b * c);
        }
    }

    public class Object
    {
        // Copies the object, or the object that holds the component, with its components and their
        // fields, into the scene; for a component it returns the copy's matching component.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in source.components)
            {
                Component made = (Component)c.MemberwiseClone();
                made.gameObject = copy;
                copy.components.Add(made);
            }
            int index = source.components.IndexOf(original as Component);
            return (T)(index < 0 ? copy : (Object)copy.components[index]);
        }

        public static void Destroy(GameObject obj, float t = 0f)
        {
            obj.dieAt = Math.Min(obj.dieAt, Engine.frame + (int)MathF.Round(t / Time.deltaTime));
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal int dieAt = int.MaxValue;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.born.Add(this);
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        Vector3 offset;
        Transform up;

        public Quaternion rotation;

        // A child keeps its place beside its parent and moves with it.
        public Vector3 position
        {
            get { return up == null ? offset : up.position + offset; }
            set { offset = up == null ? value : value + up.position * -1f; }
        }

        public Transform parent
        {
            get { return up; }
            set
            {
                Vector3 p = position;
                up = value;
                position = p;
            }
        }

        // Moves along the object's own axes.
        public void Translate(Vector3 translation)
        {
            position += rotation.Rotate(translation);
        }
    }

    public class Collider : Component
    {
    }

    public class Light : Component
    {
    }

    public class Camera : Component
    {
        public static Camera main => Engine.Scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = held;

        internal static void Hold(params KeyCode[] keys)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        // True only in the first frame in which the key is held.
        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !before.Contains(key);
        }
    }

    public enum KeyCode
    {
        A, D, W, S, RightArrow, UpArrow, DownArrow, LeftArrow
    }

    public static class Time
    {
        // Settable, as a host's frame rate varies; Engine.Reset puts back 60 frames a second.
        public static float deltaTime { get; set; } = 1f / 60f;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return Math.Clamp(value, min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.QuitAsked = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.SceneAsked = sceneName;
        }
    }
}

// FireBullet names it; nothing in it is called.
namespace UnityEngine.UI
{
}
