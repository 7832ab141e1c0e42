// Stand-in for the Unity engine: GameObjects, components and the few engine services this project
// calls, in plain .NET. AddComponent runs Awake, SendMessage runs a method by name, Object.Destroy
// runs OnDestroy; Debug writes to the console and PlayerPrefs keeps its values in memory.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Destruction and OnDestroy happen at once here, unlike Unity, which defers destruction to
        /// the end of the frame. A GameObject only loses its components.
        /// </summary>
        public static void Destroy(Object _obj)
        {
            GameObject gameObject = _obj as GameObject;
            if (gameObject != null)
            {
                foreach (Component component in gameObject.components.ToArray())
                    Destroy(component);
                return;
            }
            Component target = (Component)_obj;
            target.gameObject.components.Remove(target);
            target.Call("OnDestroy");
        }

        internal void Call(string _method)
        {
            MethodInfo method = GetType().GetMethod(_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Camera : Component
    {
        public float orthographicSize = 5f;
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            component.Call("Awake");
            return component;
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

        public void SendMessage(string _method)
        {
            foreach (Component component in components.ToArray())
                component.Call(_method);
        }
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;

        /// <summary>
        /// The new size applies at once, unlike Unity, which switches after the current frame ends.
        /// </summary>
        public static void SetResolution(int _width, int _height, bool _fullscreen)
        {
            width = _width;
            height = _height;
        }
    }

    public static class Mathf
    {
        public static int Max(int _a, int _b)
        {
            return Math.Max(_a, _b);
        }

        public static float Max(float _a, float _b)
        {
            return Math.Max(_a, _b);
        }
    }

    public static class Debug
    {
        public static void Log(object _message)
        {
            Console.WriteLine(_message);
        }

        public static void LogError(object _message)
        {
            Console.WriteLine("Error: " + _message);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory here, unlike Unity, which saves them to disk.
        /// </summary>
        static Dictionary<string, string> values = new Dictionary<string, string>();

        public static bool HasKey(string _key)
        {
            return values.ContainsKey(_key);
        }

        public static void SetString(string _key, string _value)
        {
            values[_key] = _value;
        }
    }
}
