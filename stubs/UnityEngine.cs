// Stand-in for the Unity engine: the members that src/ calls, and Engine, which plays frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new(0, 0, 0);
        public static Vector3 up => new(0, 1, 0);
        public Vector3 normalized => MathF.Sqrt(x * x + y * y + z * z) is var m && m > 1e-5f ? this * (1 / m) : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
        public static Vector3 operator -(Vector3 a) => a * -1;
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        /// <summary>
        /// Trims trailing zeros, as in (7.2, 0, 9.6), unlike Unity, which prints a fixed number of
        /// decimals.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion identity => new(0, 0, 0, 1);

        public static Quaternion AngleAxis(float degrees, Vector3 axis)
        {
            Vector3 v = axis.normalized * MathF.Sin(degrees * MathF.PI / 360);
            return new(v.x, v.y, v.z, MathF.Cos(degrees * MathF.PI / 360));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new(r.x, r.y, r.z);
        }
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color black => new(0, 0, 0, 1);
        public static Color clear => new(0, 0, 0, 0);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public class GameObject
    {
        internal static List<GameObject> all = new();
        public string name;
        public Transform transform;
        List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
                behaviour.Send("Awake");
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => all.Find(o => o.name == name);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field: moving a parent does not move its children here, unlike Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        /// <summary>
        /// Looks only for a direct child with that exact name, while Unity also accepts a path such
        /// as a/b.
        /// </summary>
        public Transform Find(string name) => GameObject.all.Find(o => o.transform.parent == this && o.name == name)?.transform;

        // Degrees, turned about z, then x, then y.
        public void Rotate(float x, float y, float z)
        {
            rotation = rotation * Quaternion.AngleAxis(y, Vector3.up) * Quaternion.AngleAxis(x, new Vector3(1, 0, 0)) * Quaternion.AngleAxis(z, new Vector3(0, 0, 1));
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        List<(IEnumerator routine, int frame, float time)> waiting = new();

        // Runs to the next yield, then waits for a later frame and any WaitForSeconds.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                waiting.Add((routine, Engine.frame, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        // A message is the method of that name with no parameters.
        internal void Send(string message)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
        }

        internal void Resume()
        {
            foreach (var wait in waiting.ToArray().Where(w => Engine.frame > w.frame && Time.time >= w.time))
            {
                waiting.Remove(wait);
                StartCoroutine(wait.routine);
            }
        }
    }

    public record WaitForSeconds(float seconds);

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // One physics step of 0.02 s on a mass of 1.
        public void AddForce(Vector3 force) => velocity = velocity + force * 0.02f;
    }

    public class Animator : Component
    {
        public float speed = 1, normalizedTime;
        public string state;

        public void Play(string stateName, int layer, float time) => (state, normalizedTime) = (stateName, time);
    }

    public class AudioSource : Component
    {
        public int plays;

        /// <summary>
        /// Only counts calls and plays no sound, unlike Unity.
        /// </summary>
        public void Play() => plays++;
    }

    public class CanvasGroup : Component
    {
        public float alpha;
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public enum KeyCode
    {
        T
    }

    // The host sets what is held; a key going down lasts one frame.
    public static class Input
    {
        public static Dictionary<string, float> axes = new();
        public static HashSet<KeyCode> down = new();
        public static HashSet<string> held = new();

        /// <summary>
        /// An axis that was never set reads 0 here, while Unity throws for an axis name that is not
        /// set up in its input settings.
        /// </summary>
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// An unknown key name gives false here, while Unity throws for a name it does not know.
        /// </summary>
        public static bool GetKey(string name) => held.Contains(name);
    }

    public static class Engine
    {
        internal static int frame;
        internal static List<MonoBehaviour> behaviours = new();

        // Start if it has not run and Update for each component, then the coroutines.
        public static void Frame(float dt)
        {
            frame++;
            Time.deltaTime = dt;
            Time.time += dt;
            foreach (var behaviour in behaviours.ToArray())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
                behaviour.Send("Update");
            }
            foreach (var behaviour in behaviours.ToArray())
            {
                behaviour.Resume();
            }
            Input.down.Clear();
        }

        // Empties the scene, for a new test.
        public static void Reset()
        {
            GameObject.all.Clear();
            behaviours.Clear();
            SceneManagement.SceneManager.loaded = null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    // Scenes are not written: it keeps the name of the scene asked for.
    public static class SceneManager
    {
        public static string loaded;

        /// <summary>
        /// Nothing is unloaded: the old scene's objects go on running, unlike Unity's default
        /// single-scene load.
        /// </summary>
        public static void LoadScene(string name) => loaded = name;
    }
}
