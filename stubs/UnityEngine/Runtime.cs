// Stand-in for the engine's runtime services the game calls: time, input fed by the host, saved
// preferences, scene loading, logging, sound state, cameras and colliders. No rendering, no sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode
    {
        Escape = 27,
        A = 97,
        S = 115
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static bool mouse, mouseDown;
        internal static float mouseX, mouseY;

        public static Vector3 acceleration { get; internal set; }

        public static Touch[] touches { get; internal set; } = new Touch[0];

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        /// <summary>
        /// Only button 0 can ever report pressed; Unity also reads the other mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouse;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        /// <summary>
        /// Any axis name other than these two returns 0 here; Unity throws for an axis that is not
        /// set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
    }

    /// <summary>Saved settings; the host loads and saves them as a plain file of key, type and value lines.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;

        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;

        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void DeleteAll() => values.Clear();

        internal static void Load(string path)
        {
            DeleteAll();
            if (!File.Exists(path)) return;
            foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                values[f[0]] = f[1] == "int" ? int.Parse(f[2]) : f[1] == "float" ? float.Parse(f[2], System.Globalization.CultureInfo.InvariantCulture) : (object)f[2];
        }

        internal static void Save(string path) => File.WriteAllLines(path, values.Select(p =>
            p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture)));
    }

    public static class Application
    {
        internal static int? pending;
        internal static bool quit;

        public static int loadedLevel { get; internal set; }

        /// <summary>Loads the scene of that build index at the end of the frame.</summary>
        public static void LoadLevel(int index) => pending = index;

        /// <summary>
        /// Only writes the address to the console; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit() => quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Sound state only: nothing is heard.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1;
        public bool mute;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Pause() => isPlaying = false;

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class Animator : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The first enabled, active camera tagged MainCamera.</summary>
        public static Camera main => Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    public struct RaycastHit
    {
    }

    public class AsyncOperation
    {
    }

    /// <summary>A box of the given size around its object's position.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        internal Collision(Collider other) => gameObject = other.gameObject;

        public GameObject gameObject { get; }

        public Transform transform => gameObject.transform;
    }
}
