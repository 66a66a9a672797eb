// Stand-in for the Unity engine (not Unity's code): the values, services and components that the
// game's scripts call. What a device would show or play is printed as one line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);
        public static float Atan(float f) => (float)Math.Atan(f);
    }

    // Scaled time, advanced by Engine.Frame.
    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static int touchCount => Engine.touches.Count;
        public static Touch GetTouch(int index) => Engine.touches[index];
        public static bool GetKeyDown(string name) => Engine.keys.Contains(name);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> datos = new Dictionary<string, object>();

        public static bool HasKey(string key) => datos.ContainsKey(key);
        public static void SetInt(string key, int value) => datos[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => datos.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetFloat(string key, float value) => datos[key] = value;
        public static float GetFloat(string key, float defaultValue = 0) => datos.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetString(string key, string value) => datos[key] = value;
        public static string GetString(string key, string defaultValue = "") => datos.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        // Missing art: a blank asset of that name.
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }

    public static class Application
    {
        public static string persistentDataPath => Environment.CurrentDirectory;
        public static void OpenURL(string url) => Console.WriteLine("[Application] OpenURL " + url);
    }

    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename) => Console.WriteLine("[ScreenCapture] " + filename);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Component
    {
        public void Play() => Console.WriteLine("[AudioSource] " + name + " Play");
    }

    public class Animator : Component
    {
        public void SetBool(string name, bool value) => Console.WriteLine("[Animator] " + this.name + " SetBool " + name + " " + value);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public void AddForce(float x, float y, float z) => Console.WriteLine("[Rigidbody] " + name + " AddForce " + new Vector3(x, y, z));
    }

    public class Collider : Component { }

    public class Sprite : Object { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
