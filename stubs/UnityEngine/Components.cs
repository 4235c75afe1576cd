// Stand-in for the Unity engine's built-in components and services, which aren't rebuilt here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;

        /// <summary>
        /// Scaled; within a fixed step it is the fixed step.
        /// </summary>
        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime
        {
            get { return Engine.FrameTime; }
        }

        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Application
    {
        public static int targetFrameRate;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>
    /// Kept in a file in the working folder, so that the values survive a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FILE = "PlayerPrefs.json";
        private static Dictionary<string, string> _values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = File.Exists(FILE)
                        ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FILE))
                        : new Dictionary<string, string>();
                }
                return _values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return HasKey(key) ? int.Parse(Values[key]) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return HasKey(key) ? Values[key] : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // Each set writes the whole file at once here, whereas Unity keeps changes in memory
            // until Save is called or the application quits.
            Save();
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(FILE, JsonConvert.SerializeObject(Values));
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }
    }

    /// <summary>
    /// Its bounds are a size that the scene sets, centred on its transform.
    /// </summary>
    public class Renderer : Component
    {
        public Vector3 size;

        public Bounds bounds
        {
            get { return new Bounds(transform.position, size); }
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize;
        public float aspect;

        /// <summary>
        /// The first active camera.
        /// </summary>
        public static Camera main
        {
            // There is no tag check here, whereas Unity's Camera.main only returns a camera tagged
            // MainCamera.
            get { return FindObjectsOfType<Camera>().FirstOrDefault(); }
        }
    }

    /// <summary>
    /// No sound is played here.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public bool mute;

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public class Sprite : Object
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public Type m_Type1;

        public RequireComponent(Type requiredComponent, Type requiredComponent2 = null)
        {
            m_Type0 = requiredComponent;
            m_Type1 = requiredComponent2;
        }
    }
}
