// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that src/
// calls, and the little that a host needs to set up and drive the scripts. No physics engine, no
// renderer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { RightArrow, LeftArrow, Space, E, F }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        // Goes the fraction t of the way from a to b, t clamped to 0..1.
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public static class Time
    {
        // Seconds the frame took; the host sets it.
        public static float deltaTime = 0.02f;
    }

    public static class Input
    {
        // The host fills these each frame: the keys held down, and those let go in this frame.
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), letGo = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyUp(KeyCode key) => letGo.Contains(key);
    }

    public class GameObject
    {
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        private readonly List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the method of that name, private ones too, on each component that has it, with
        // value when the method takes one.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        // The direction the transform faces, as LookAt last set it.
        public Vector3 forward = new Vector3(0, 0, 1);

        public void LookAt(Transform target)
        {
            Vector3 d = new Vector3(target.position.x - position.x, target.position.y - position.y, target.position.z - position.z);
            float length = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            forward = new Vector3(d.x / length, d.y / length, d.z / length);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, int> parameters = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => parameters[name] = value;

        public int GetInteger(string name) => parameters.GetValueOrDefault(name);
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        public Collision(GameObject gameObject) => this.gameObject = gameObject;
    }

    public class Collision2D
    {
        public readonly GameObject gameObject;

        public Collision2D(GameObject gameObject) => this.gameObject = gameObject;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
