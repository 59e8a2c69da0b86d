// Stand-in for the Unity engine, not the engine: only the members that src/ and example/ call.
// The caller plays the engine's part: it creates GameObjects, attaches components, sets the input,
// clock and screen for each frame, and calls Start and Update through SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Texture { }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public class Transform
    {
        public Vector3 position;
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject { get; internal set; }
    }

    public class GameObject
    {
        private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public Transform transform { get; } = new Transform();

        public GameObject() { transform.gameObject = this; }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method of that name, public or private, on each component that has one.</summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                method?.Invoke(component, null);
            }
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public enum KeyCode { Escape, Home }

    /// <summary>The caller sets the touches and the keys pressed for the coming frame.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static KeyCode[] keysDown = new KeyCode[0];

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetKeyDown(KeyCode key) { return Array.IndexOf(keysDown, key) >= 0; }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        /// <summary>Raised by Quit, as Unity does before the player quits.</summary>
        public static event Action quitting;

        public static void Quit() { quitting?.Invoke(); }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int width;
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
    }
}
