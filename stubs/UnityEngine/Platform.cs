// Stand-in for the engine's platform services: Debug, Input (fed by the host), Screen, Application,
// PlayerPrefs (a real store, saved to a file the host names), Resources, WWW and the attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            EngineHost.Log(message == null ? "Null" : message.ToString());
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color))
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color))
        {
        }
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
        public int fingerId { get; set; }

        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }

        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Space = 32,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }

    // Input as the host feeds it: keys down for one frame, fingers (finger 0 also drives mouse
    // button 0, as the engine does on a touch screen), and the accelerometer.
    public static class Input
    {
        static readonly HashSet<string> down = new HashSet<string>(), held = new HashSet<string>(), up = new HashSet<string>();
        // The fingers on the screen in the order of their ids, as the device numbers them.
        static readonly List<Touch> touches = new List<Touch>();
        static bool mouseDown, mouseUp;

        public static Vector3 acceleration { get; set; }

        public static Vector3 mousePosition { get; private set; }

        static string NameOf(KeyCode key)
        {
            switch (key)
            {
                case KeyCode.UpArrow: return "up";
                case KeyCode.DownArrow: return "down";
                case KeyCode.LeftArrow: return "left";
                case KeyCode.RightArrow: return "right";
                default: return key.ToString().ToLowerInvariant();
            }
        }

        // Host: a key is pressed this frame and released at the end of it.
        public static void PressKey(string name)
        {
            KeyCode code;
            if (Enum.TryParse(name, true, out code) && Enum.IsDefined(typeof(KeyCode), code))
            {
                name = NameOf(code);
            }
            name = name.ToLowerInvariant();
            if (!Enum.GetValues(typeof(KeyCode)).Cast<KeyCode>().Any(k => NameOf(k) == name))
            {
                throw new FormatException("no key " + name);
            }
            down.Add(name);
            held.Add(name);
        }

        // Host: the finger lands (or moves) at x, y (pixels from the bottom left).
        public static void TouchAt(float x, float y, int finger = 0)
        {
            var pos = new Vector2(x, y);
            int i = touches.FindIndex(t => t.fingerId == finger);
            if (i >= 0 && touches[i].phase != TouchPhase.Ended)
            {
                touches[i] = new Touch { fingerId = finger, position = pos, deltaPosition = pos - touches[i].position, phase = TouchPhase.Moved };
            }
            else if (i < 0)
            {
                touches.Add(new Touch { fingerId = finger, position = pos, phase = TouchPhase.Began });
                touches.Sort((a, b) => a.fingerId.CompareTo(b.fingerId));
                mouseDown |= finger == 0;
            }
            if (finger == 0)
            {
                mousePosition = new Vector3(x, y, 0f);
            }
        }

        // Host: the finger lifts.
        public static void Release(int finger = 0)
        {
            int i = touches.FindIndex(t => t.fingerId == finger);
            if (i >= 0)
            {
                touches[i] = new Touch { fingerId = finger, position = touches[i].position, phase = TouchPhase.Ended };
                mouseUp |= finger == 0;
            }
        }

        internal static void EndFrame()
        {
            foreach (string k in down)
            {
                held.Remove(k);
            }
            up.Clear();
            up.UnionWith(down);
            down.Clear();
            mouseDown = mouseUp = false;
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touches.Count; i++)
            {
                touches[i] = new Touch { fingerId = touches[i].fingerId, position = touches[i].position, phase = TouchPhase.Stationary };
            }
        }

        internal static void Clear()
        {
            down.Clear();
            held.Clear();
            up.Clear();
            touches.Clear();
            mouseDown = mouseUp = false;
            acceleration = Vector3.zero;
            mousePosition = Vector3.zero;
        }

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touches.Count)
            {
                throw new ArgumentException("Index out of bounds.");
            }
            return touches[index];
        }

        // As in the engine, the button no longer reads as held on the frame the finger lifts.
        public static bool GetMouseButton(int button)
        {
            return button == 0 && touches.Any(t => t.fingerId == 0) && !mouseUp;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }

        public static bool GetKey(string name)
        {
            return held.Contains(name.ToLowerInvariant());
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(NameOf(key));
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(NameOf(key));
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(NameOf(key));
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;

        public static int height { get; set; } = 1080;

        public static int sleepTimeout { get; set; }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer = 13,
        Android = 11
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static string identifier
        {
            get { return "host.standin.player"; }
        }

        // The repository's StreamingAssets folder (found above the running program).
        public static string streamingAssetsPath
        {
            get
            {
                for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                {
                    if (File.Exists(Path.Combine(dir.FullName, "Game.csproj")))
                    {
                        return Path.Combine(dir.FullName, "StreamingAssets");
                    }
                }
                return Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
            }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineHost.QuitRequested = true;
        }
    }

    // A real key-value store kept in memory; Save writes it to File when the host names one.
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public static string File;

        public static IEnumerable<KeyValuePair<string, object>> All
        {
            get { return values.ToArray(); }
        }

        internal static void Clear()
        {
            values.Clear();
            File = null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value ?? "";
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static void Save()
        {
            if (string.IsNullOrEmpty(File))
            {
                return;
            }
            System.IO.File.WriteAllLines(File, values.Select(p =>
                p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" +
                Convert.ToString(p.Value, CultureInfo.InvariantCulture).Replace("\n", "\\n")));
        }

        // Host: reads the store back from File.
        public static void Load(string path)
        {
            File = path;
            values.Clear();
            if (!System.IO.File.Exists(path))
            {
                return;
            }
            foreach (string line in System.IO.File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length < 3)
                {
                    continue;
                }
                string text = string.Join("\t", parts.Skip(2)).Replace("\\n", "\n");
                if (parts[1] == "int")
                {
                    values[parts[0]] = int.Parse(text, CultureInfo.InvariantCulture);
                }
                else if (parts[1] == "float")
                {
                    values[parts[0]] = float.Parse(text, CultureInfo.InvariantCulture);
                }
                else
                {
                    values[parts[0]] = text;
                }
            }
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return EngineHost.ResourcesByPath.TryGetValue(path, out Object o) ? o : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        public static Object Load(string path, Type type)
        {
            Object o = Load(path);
            return o != null && type.IsInstanceOfType(o) ? o : null;
        }
    }

    // Reads a local file (the game loads its art from streamingAssetsPath); done at once.
    public class WWW
    {
        public WWW(string url)
        {
            this.url = url;
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (System.IO.File.Exists(path))
            {
                bytes = System.IO.File.ReadAllBytes(path);
            }
            else
            {
                error = "Couldn't open file " + path;
            }
        }

        public string url { get; private set; }

        public byte[] bytes { get; private set; }

        public string error { get; private set; }

        public bool isDone
        {
            get { return true; }
        }

        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                if (bytes != null)
                {
                    t.LoadImage(bytes);
                }
                t.name = Path.GetFileNameWithoutExtension(url);
                return t;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
