// Stand-in for Unity's engine (UnityEngine), which these machines lack: only what the game's scripts
// call, plus the engine's own part for them. Sprites are blank placeholders known by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Sprite
    {
        public string name;

        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public Transform transform = new Transform();
        public List<Component> components = new List<Component>();
        internal DateTime? destroyAt;

        /// <summary>
        /// Like Unity, a new object belongs to the active scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            SceneManager.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Removes the object from its scene once the given seconds have passed.
        /// </summary>
        public static void Destroy(GameObject obj, float t)
        {
            obj.destroyAt = DateTime.Now.AddSeconds(t);
        }

        /// <summary>
        /// Calls a script method by name, private or not, as the engine does for Awake, Start, Update
        /// and a button's OnClick; an exception is logged and the game goes on.
        /// </summary>
        public void Call(string method, params object[] args)
        {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                info?.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Unity's console, not the screen.
        /// </summary>
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
