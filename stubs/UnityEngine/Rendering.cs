// Stands in for the engine's rendering, audio, animation and IMGUI types: state only, nothing is drawn
// or heard. Camera projects by a pinhole model; GUI records what a pass draws and answers host clicks.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        // Never changed in place, so a copy made by Instantiate may share it.
        private Material[] mats = new Material[0];

        public Material material
        {
            get { return mats.Length > 0 ? mats[0] : null; }
            set
            {
                Material[] m = mats.Length > 0 ? (Material[])mats.Clone() : new Material[1];
                m[0] = value;
                mats = m;
            }
        }

        // Reading gives a copy, as the engine does: changes count once assigned back.
        public Material[] materials
        {
            get { return (Material[])mats.Clone(); }
            set { mats = value == null ? new Material[0] : (Material[])value.Clone(); }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // Takes the size from a PNG's IHDR chunk (the pixels are not kept); false if the data is no PNG.
        public bool LoadImage(byte[] data)
        {
            byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (data == null || data.Length < 24)
            {
                return false;
            }
            for (int i = 0; i < signature.Length; i++)
            {
                if (data[i] != signature[i])
                {
                    return false;
                }
            }
            if (data[12] != 'I' || data[13] != 'H' || data[14] != 'D' || data[15] != 'R')
            {
                return false;
            }
            width = BigEndian(data, 16);
            height = BigEndian(data, 20);
            return true;
        }

        private static int BigEndian(byte[] data, int at)
        {
            return (data[at] << 24) | (data[at + 1] << 16) | (data[at + 2] << 8) | data[at + 3];
        }
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        private const float nearClipPlane = 0.3f;

        // The first enabled Camera on an active live object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineHost.LiveObjects)
                {
                    if (go.activeInHierarchy && go.CompareTag("MainCamera"))
                    {
                        Camera cam = go.GetComponent<Camera>();
                        if (cam != null && cam.enabled)
                        {
                            return cam;
                        }
                    }
                }
                return null;
            }
        }

        // Pixels from the bottom left; z is the depth along the camera's forward axis.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Quaternion r = transform.rotation;
            Vector3 d = position - transform.position;
            float x = Vector3.Dot(d, r * new Vector3(1f, 0f, 0f));
            float y = Vector3.Dot(d, r * new Vector3(0f, 1f, 0f));
            float z = Vector3.Dot(d, r * new Vector3(0f, 0f, 1f));
            float w = Screen.width;
            float h = Screen.height;
            float scale = h / (2f * z * TanHalfFov());
            return new Vector3(w * 0.5f + x * scale, h * 0.5f + y * scale, z);
        }

        // From the near plane through the viewport point (0..1, bottom left).
        public Ray ViewportPointToRay(Vector3 position)
        {
            float tan = TanHalfFov();
            float aspect = (float)Screen.width / Screen.height;
            Vector3 local = new Vector3((2f * position.x - 1f) * tan * aspect, (2f * position.y - 1f) * tan, 1f);
            Vector3 dir = transform.rotation * local;
            return new Ray(transform.position + dir * nearClipPlane, dir.normalized);
        }

        private float TanHalfFov()
        {
            return (float)System.Math.Tan(fieldOfView * 0.5f * System.Math.PI / 180.0);
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color fogColor;
    }

    // Alive for `duration` seconds of scaled time after Play or, where the host calls its OnEnable,
    // after its object is enabled; otherwise it starts when first asked. The start is kept with the
    // instance id, so a copy made by Instantiate starts anew.
    public class ParticleSystem : Component
    {
        public float duration = 5f;
        private int startedId;
        private bool stopped;
        private float startTime;

        private void OnEnable()
        {
            Play();
        }

        public void Play()
        {
            startedId = GetInstanceID();
            stopped = false;
            startTime = Time.time;
        }

        public void Stop()
        {
            stopped = true;
        }

        public bool IsAlive(bool withChildren = true)
        {
            if (withChildren)
            {
                foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
                {
                    if (ps.IsAlive(false))
                    {
                        return true;
                    }
                }
                return false;
            }
            if (startedId != GetInstanceID())
            {
                Play();
            }
            return !stopped && Time.time < startTime + duration;
        }
    }

    public class Animator : Behaviour
    {
        // Made on first use, so a copy of a fresh prefab gets its own.
        private Dictionary<string, int> ints;
        private Dictionary<string, float> floats;

        public void SetInteger(string name, int value)
        {
            if (ints == null)
            {
                ints = new Dictionary<string, int>();
            }
            ints[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            if (floats == null)
            {
                floats = new Dictionary<string, float>();
            }
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            return floats != null && floats.TryGetValue(name, out value) ? value : 0f;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    // Plays from Play until Stop or Pause or, unless looping, until the clip has run out (at |pitch|
    // speed) in unscaled time: as in the engine, timeScale 0 does not hold a sound. A disabled or
    // inactive source does not play; a copy made by Instantiate does not take its original's play
    // state (kept with the instance id), but plays on awake as any source does.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool playOnAwake = true;
        private int playingId;
        private bool paused;
        private float position;
        private float resumedAt;

        public bool isPlaying
        {
            get
            {
                return playingId == GetInstanceID() && !paused && clip != null && enabled && gameObject.activeInHierarchy
                    && (loop || Position() < clip.length);
            }
        }

        private float Position()
        {
            return position + (Time.unscaledTime - resumedAt) * System.Math.Abs(pitch);
        }

        // Play on awake: the engine starts the clip each time the source is enabled or its object
        // becomes active.
        private void OnEnable()
        {
            if (playOnAwake && clip != null)
            {
                Play();
            }
        }

        // Resumes a paused source; otherwise starts from the beginning.
        public void Play()
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                return;
            }
            if (!paused || playingId != GetInstanceID())
            {
                position = 0f;
            }
            playingId = GetInstanceID();
            paused = false;
            resumedAt = Time.unscaledTime;
        }

        public void Pause()
        {
            if (isPlaying)
            {
                position = Position();
                paused = true;
            }
        }

        public void Stop()
        {
            playingId = 0;
            paused = false;
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    [System.Serializable]
    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    [System.Serializable]
    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    // IMGUI: the host sets PendingClick (screen pixels, top-left origin), calls BeginFrame, runs the
    // OnGUI pass and then EndFrame. Drawn keeps what the pass drew for the host to print.
    public static class GUI
    {
        public static Vector2? PendingClick;
        public static List<string> Drawn = new List<string>();
        public static Color color = Color.white;

        public static void BeginFrame()
        {
            Drawn.Clear();
            color = Color.white;
        }

        public static void EndFrame()
        {
            PendingClick = null;
        }

        // True for the first button of the pass that the click lands in: that button takes the click.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Note(text);
            if (string.IsNullOrEmpty(text) && style != null && style.normal.background != null)
            {
                Note(style.normal.background.name);
            }
            if (PendingClick.HasValue && position.Contains(PendingClick.Value))
            {
                PendingClick = null;
                return true;
            }
            return false;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image != null)
            {
                Note(image.name);
            }
        }

        public static void Label(Rect position, string text)
        {
            Note(text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Note(text);
        }

        public static void Box(Rect position, string text)
        {
            Note(text);
        }

        private static void Note(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                Drawn.Add(text);
            }
        }
    }
}
