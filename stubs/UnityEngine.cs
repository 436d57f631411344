// Stand-in for the Unity engine, which can't be had here: not the engine, only the members that
// the project calls. There is no renderer, scene or device: plain values of a mid-range phone
// stand where Unity would ask the device, and a test may set them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // A copy of the object with copies of its components
        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject;
            if (source == null)
            {
                // Anything but a GameObject gives null, and the copy gets a fresh Transform with
                // no children. Unity's Instantiate also clones components and other objects and
                // copies the whole hierarchy with its transform values.
                return null;
            }

            GameObject copy = new GameObject(source.name);
            copy.layer = source.layer;
            copy.tag = source.tag;
            foreach (Component comp in source.m_components)
            {
                if (comp is Transform == false)
                {
                    copy.Attach(comp.Copy());
                }
            }
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Only this GameObject's behaviours stop getting messages: the object stays usable and
            // a Component passed in is ignored. Unity destroys either one, and later references
            // compare equal to null.
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Component comp in go.m_components)
                {
                    MonoBehaviour.s_live.Remove(comp as MonoBehaviour);
                }
            }
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            // 씬이 없으므로 할 일이 없다.
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public string tag
        {
            get { return gameObject.tag; }
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
        internal static List<MonoBehaviour> s_live = new List<MonoBehaviour>();

        // Unity calls Awake, Update and OnApplicationQuit by name, private or not.
        internal void SendMessage(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A missing method is skipped silently, and only this behaviour is asked. Unity's
            // SendMessage reaches every script on the GameObject and, by default, logs an error
            // when none has the method.
            if (method != null)
            {
                method.Invoke(this, null);
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> m_components = new List<Component>();
        public int layer;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
        }

        internal void Attach(Component comp)
        {
            comp.gameObject = this;
            m_components.Add(comp);

            MonoBehaviour behaviour = comp as MonoBehaviour;
            if (behaviour != null)
            {
                MonoBehaviour.s_live.Add(behaviour);
                behaviour.SendMessage("Awake");
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T comp = new T();
            Attach(comp);
            return comp;
        }

        public T GetComponent<T>()
        {
            foreach (Component comp in m_components)
            {
                if (comp is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            foreach (Component comp in m_components)
            {
                if (comp is T t)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in transform.m_children)
            {
                // Children are searched whether active or not, whereas Unity's
                // GetComponentsInChildren without includeInactive skips inactive ones.
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> m_children = new List<Transform>();
        private Transform m_parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                if (m_parent != null)
                {
                    m_parent.m_children.Remove(this);
                }
                m_parent = value;
                if (m_parent != null)
                {
                    m_parent.m_children.Add(this);
                }
            }
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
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
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public void Set(float x, float y, float width, float height)
        {
            this = new Rect(x, y, width, height);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }

        public static Color gray
        {
            get { return new Color(0.5f, 0.5f, 0.5f, 1); }
        }

        public static bool operator ==(Color lhs, Color rhs)
        {
            // Compares floats exactly, whereas Unity's Color equality allows a tiny tolerance.
            return lhs.r == rhs.r && lhs.g == rhs.g && lhs.b == rhs.b && lhs.a == rhs.a;
        }

        public static bool operator !=(Color lhs, Color rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object other)
        {
            return other is Color c && this == c;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(r, g, b, a);
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Atan2(float y, float x)
        {
            return (float)Math.Atan2(y, x);
        }

        public static int Abs(int value)
        {
            return Math.Abs(value);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        public static int _seed;    // 이 프로젝트는 Unity의 난수를 뽑지 않는다.

        public static void InitState(int seed)
        {
            _seed = seed;
        }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60.0f;
        public float orthographicSize = 5.0f;
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default": return 0;
                case "GUI3DBack": return 8;
                case "GUI3DViewport": return 9;
            }
            return -1;
        }
    }

    public class BoxCollider : Component
    {
        public bool enabled = true;
    }

    public static class GUI
    {
        // 렌더러가 없으므로 마지막 호출의 사각형만 남긴다.
        public static Rect _lastPosition;
        public static Rect _lastTexCoords;

        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend)
        {
            _lastPosition = position;
            _lastTexCoords = texCoords;
        }
    }

    public enum TextureFormat
    {
        RGB24,
        RGBA32,
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        private byte[] m_pixels;    // RGBA

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            m_pixels = new byte[width * height * 4];
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
            // 대체 화면은 비어 있다.
            Array.Clear(m_pixels, 0, m_pixels.Length);
        }

        public void Apply()
        {
            // GPU가 없으므로 올릴 곳이 없다.
        }

        public byte[] EncodeToPNG()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new StbImageWriteSharp.ImageWriter().WritePng(m_pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
                return stream.ToArray();
            }
        }

        public bool LoadImage(byte[] data)
        {
            // Bad data throws from StbImageSharp here instead of returning false as Unity's
            // LoadImage does.
            StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            width = image.Width;
            height = image.Height;
            m_pixels = image.Data;
            return true;
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        private static Dictionary<string, Object> s_registered = new Dictionary<string, Object>();

        // What Unity would find as a prefab under the path
        public static void Register(string path, Object obj)
        {
            s_registered[path] = obj;
        }

        public static Object Load(string path)
        {
            Object obj;
            if (s_registered.TryGetValue(path, out obj))
            {
                return obj;
            }

            // Unregistered paths fall back only to a .txt file in a Resources folder beside the
            // program, giving a new TextAsset on each call. Unity would also read .json, .bytes
            // and other text asset files.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (File.Exists(file))
            {
                return new TextAsset { text = File.ReadAllText(file) };
            }
            return null;
        }
    }

    public static class PlayerPrefs
    {
        private class Data
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        private static string s_filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityPlayerPrefs", "prefs.json");
        private static Data s_data;

        // Setting it reads that file anew at first use, as the next start of the program does.
        public static string filePath
        {
            get { return s_filePath; }
            set
            {
                s_filePath = value;
                s_data = null;
            }
        }

        private static Data data
        {
            get
            {
                if (s_data == null)
                {
                    s_data = File.Exists(s_filePath) ? JsonSerializer.Deserialize<Data>(File.ReadAllText(s_filePath)) : new Data();
                }
                return s_data;
            }
        }

        public static void SetInt(string key, int value)
        {
            data.Ints[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return data.Ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            data.Strings[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return data.Strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return data.Ints.ContainsKey(key) || data.Strings.ContainsKey(key);
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(s_filePath));
            File.WriteAllText(s_filePath, JsonSerializer.Serialize(data));
        }
    }

    public enum SystemLanguage
    {
        English,
        Korean,
        Japanese,
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        French,
        German,
        Portuguese,
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
        public static string _openedURL;   // 브라우저가 없으므로 받은 주소만 남긴다.

        public static string temporaryCachePath
        {
            get
            {
                string path = Path.Combine(Path.GetTempPath(), "UnityTemporaryCache");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url)
        {
            _openedURL = url;
        }

        // One frame of Unity's player loop
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            // Update goes to every attached and undestroyed behaviour, even on an inactive
            // GameObject, and Start is never sent. Unity skips inactive objects and calls Start
            // before the first Update.
            foreach (MonoBehaviour behaviour in MonoBehaviour.s_live.ToArray())
            {
                behaviour.SendMessage("Update");
            }
        }

        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in MonoBehaviour.s_live.ToArray())
            {
                behaviour.SendMessage("OnApplicationQuit");
            }
            PlayerPrefs.Save();
        }
    }

    public static class SystemInfo
    {
        public static int systemMemorySize = 3000;
        public static int processorCount = 8;
        public static int processorFrequency = 2000;
        public static string operatingSystem = "Android OS 10 / API-29";
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static float dpi = 400.0f;
    }

    public class WWW
    {
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class WaitForSeconds
    {
        /// <summary>
        /// The time is dropped and nothing here waits on it, whereas a Unity coroutine that yields
        /// this pauses for that long.
        /// </summary>
        public WaitForSeconds(float seconds)
        {
        }
    }
}
