// A plain stand-in for the Unity engine, which is not rebuilt: only the members that the game's scripts call.
// Messages (Awake, OnEnable, Update, OnDisable...) are sent by reflection, as the engine sends them; the Java side
// only writes each call to the console, and nothing is rendered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Object
    {
        private static readonly List<Object> live = new List<Object>();

        protected Object()
        {
            live.Add(this);
        }

        public static Object FindObjectOfType(Type type)
        {
            return live.Find(type.IsInstanceOfType);
        }

        //no scene is ever loaded here, so nothing is kept from unloading
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// Unity waits until the end of the frame to destroy and calls OnDestroy; this stub removes
        /// at once and sends only OnDisable.
        /// </summary>
        public static void Destroy(Object obj)
        {
            (obj as GameObject)?.Send("OnDisable");
            live.RemoveAll(o => o == obj || (o as Component)?.gameObject == obj);
        }

        internal static bool IsLive(Object obj)
        {
            return live.Contains(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; } = new Transform();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            Send(component, "Awake");
            if (IsLive(component))
            {
                Send(component, "OnEnable");
            }
            return component;
        }

        public void SetActive(bool value)
        {
            // Only sets the flag here; Unity also sends OnEnable or OnDisable and stops Update on
            // an inactive object.
            activeSelf = value;
        }

        public void SendMessage(string methodName)
        {
            // A message no component has is ignored here, while Unity logs an error for a message
            // without a receiver.
            Send(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            Send(methodName, value);
        }

        internal void Send(string methodName, params object[] args)
        {
            foreach (Component component in components.ToArray())
            {
                Send(component, methodName, args);
            }
        }

        private static void Send(Component component, string methodName, params object[] args)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method != null)
            {
                method.Invoke(component, args);
            }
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

    public class Transform
    {
        public Vector3 localPosition;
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

    public static class Debug
    {
        public static bool isDebugBuild { get; set; }

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        private static Dictionary<string, int> Load()
        {
            if (!File.Exists(FilePath))
            {
                return new Dictionary<string, int>();
            }
            return File.ReadAllLines(FilePath).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Load().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Load();
            prefs[key] = value;
            // Written to a file on each SetInt in this stub; Unity keeps prefs in memory until
            // Save or quit.
            File.WriteAllLines(FilePath, prefs.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Application
    {
        private static string dataPath = Path.Combine(Path.GetTempPath(), "UnityPlayer");

        //the folder is there on the device, so it is made here when it is not
        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(dataPath).FullName; }
            set { dataPath = value; }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL(" + url + ")");
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 in this stub, unlike Unity, which gives the real screen size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine(methodName + "(" + string.Join(", ", args) + ")");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
        {
            return new T();
        }
    }

    public enum TextureFormat
    {
        RGB24,
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class Texture2D : Object
    {
        private readonly int width, height;
        private readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        /// <summary>
        /// Copies nothing in this stub, unlike Unity, so the PNG holds only the zeroed pixels.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            MemoryStream png = new MemoryStream();
            new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, png);
            return png.ToArray();
        }
    }
}
