// The engine host's part: registers the scenes, loads the first one and runs the frames at 60 fps,
// taking one command a line (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public class Host
    {
        public int Scene = 1, Level = 1, Heli = 0;
        public bool OldMenu;
        public string PrefsPath = "playerprefs.txt";
        string refusal;

        public Host(params string[] args)
        {
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--scene": Scene = int.Parse(args[++i]); break;
                        case "--level": Level = int.Parse(args[++i]); break;
                        case "--heli": Heli = int.Parse(args[++i]); break;
                        case "--old-menu": OldMenu = true; break;
                        case "--prefs": PrefsPath = args[++i]; break;
                        default: throw new FormatException("unknown option " + args[i]);
                    }
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException)
            {
                refusal = e is IndexOutOfRangeException ? args[args.Length - 1] + " takes a value" : e.Message;
            }
        }

        // Loads the first scene; false (with the reason printed, nothing saved) for a bad option or
        // when the saved prefs keep the heli or the level of a direct start locked. Every start goes
        // through the overlay the menus make.
        public bool Start()
        {
            EngineHost.Reset();
            SceneKit.Wired.Clear();
            refusal = refusal ?? (Scene < 1 || Scene > 3 ? "no scene " + Scene + " (1 menu, 2 gameplay, 3 tutorial)"
                : Level < 1 || Level > GameplayScene.LevelCount ? "no level " + Level + " (the scene holds levels 1 to " + GameplayScene.LevelCount + ")" : null);
            if (refusal != null)
            {
                Console.WriteLine("start refused: " + refusal);
                return false;
            }
            try
            {
                if (PrefsPath != null)
                {
                    string full = Path.GetFullPath(PrefsPath);
                    if (Directory.Exists(full))
                    {
                        throw new IOException("a folder, not a file");
                    }
                    if (!Directory.Exists(Path.GetDirectoryName(full)))
                    {
                        throw new IOException("no such folder");
                    }
                    PlayerPrefs.Load(PrefsPath);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is FormatException || e is OverflowException || e is ArgumentException)
            {
                Console.WriteLine("start refused: cannot read prefs " + PrefsPath + " (" + e.Message + ")");
                return false;
            }
            Scenes.Register(this);
            if (Scene != 1)
            {
                if (PlayerPrefs.GetString(Heli + "isLocked", Heli == 0 ? "no" : "yes") != "no")
                {
                    Console.WriteLine("start refused: heli " + Heli + " is locked");
                    return false;
                }
                if (Level > Math.Max(1, PlayerPrefs.GetInt("unlockLevels")))
                {
                    Console.WriteLine("start refused: level " + Level + " is locked");
                    return false;
                }
                MainMenuManagerNew.SelectedLevel = Level;
                MainMenuManagerNew.currentSelectedheli = Heli;
                MainMenuManagerNew.ControlIndex = PlayerPrefs.HasKey("control") ? PlayerPrefs.GetInt("control") : 2;
                PlayerPrefs.SetInt("currentheli", Heli);
                FUO.get_tw();
            }
            EngineHost.LoadSceneNow(Scene);
            EngineHost.Step();
            return true;
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count && !EngineHost.QuitRequested; i++)
            {
                EngineHost.Step();
            }
        }

        // Runs one command; false when the host is to stop.
        public bool Exec(string line)
        {
            string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#"))
            {
                return true;
            }
            try
            {
                switch (w[0])
                {
                    case "call": Call(w[1], w.Skip(2).ToArray()); break;
                    case "wait": Frames((int)Math.Round(F(w[1]) * 60f)); break;
                    case "key": Input.PressKey(w[1]); Frames(2); break;
                    case "touch": Input.TouchAt(F(w[1]), F(w[2]), w.Length > 3 ? int.Parse(w[3]) : 0); Frames(1); break;
                    case "release": Input.Release(w.Length > 1 ? int.Parse(w[1]) : 0); Frames(1); break;
                    case "tilt": Input.acceleration = new Vector3(F(w[1]), F(w[2]), F(w[3])); Frames(1); break;
                    case "click": GUI.PendingClick = new Vector2(F(w[1]), F(w[2])); Frames(1); break;
                    case "slide": Slide(w[1], F(w[2])); break;
                    case "app": AppPause(w[1] == "pause" ? true : w[1] == "resume" ? false : throw new FormatException("pause or resume")); break;
                    case "show": Show(); break;
                    case "prefs": Prefs(); break;
                    case "quit": EngineHost.QuitRequested = true; break;
                    default: Console.WriteLine("unknown command: " + w[0]); break;
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException)
            {
                Console.WriteLine(w[0] + ": cannot carry out '" + line.Trim() + "' (" + e.Message + ")");
            }
            catch (Exception e)
            {
                EngineHost.LogException(e); // a handler's exception is logged and play goes on, as in the engine
            }
            // A scene load ends its frame, and the new scene starts, before the next input.
            for (int i = 0; i < 10 && EngineHost.Loading; i++)
            {
                Frames(1);
            }
            if (EngineHost.QuitRequested)
            {
                PlayerPrefs.Save();
                return false;
            }
            return true;
        }

        static float F(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        // A payment's callbacks: only a real store or the device sends them, never a command.
        static readonly string[] Payments =
        {
            "MainMenuManagerNew.OnSuccessfulPayment", "InAppHandler.OnInitialized", "InAppHandler.ProcessPurchase",
            "InAppHandler.OnPurchaseFailed", "FUO.aG", "FUO.ADDCOINS", "FUO.ADDCASH", "FUO.addC",
        };

        // A handler that a scene's element is wired to is reached through that element (named by a
        // last word "@Name", else the first wired with these arguments), only while it is on screen.
        // Other public methods that the game's own classes declare (never the engine's) are called
        // on the active instance of the type (on the object "@Name" names), arguments in order.
        public void Call(string target, string[] words)
        {
            if (Array.IndexOf(Payments, target) >= 0)
            {
                Console.WriteLine("call: " + target + " is a payment's callback: only a real store or device sends it");
                return;
            }
            string element = words.Length > 0 && words[words.Length - 1].StartsWith("@") ? words[words.Length - 1].Substring(1) : null;
            if (element != null)
            {
                words = words.Take(words.Length - 1).ToArray();
            }
            string args = string.Join(" ", words);
            Wiring[] wired = SceneKit.Wired.Where(x => x.Element != null && x.Handler == target).ToArray();
            if (wired.Length > 0)
            {
                Wiring[] fit = wired.Where(x => string.Join(" ", x.Args.Select(a => System.Convert.ToString(a, CultureInfo.InvariantCulture))) == args
                    && (element == null || x.Element.name == element)).ToArray();
                Wiring press = fit.FirstOrDefault(x => OnScreen(x.Element));
                if (press != null)
                {
                    press.Press();
                }
                else
                {
                    Console.WriteLine("call: " + (fit.Length == 0 ? "no element calls " + target + " " + args : fit[0].Element.name + " is not on screen"));
                }
                return;
            }
            int dot = target.LastIndexOf('.');
            if (dot <= 0 || dot == target.Length - 1)
            {
                Console.WriteLine("call: Type.Method expected, not " + target);
                return;
            }
            string typeName = target.Substring(0, dot), method = target.Substring(dot + 1);
            Component instance = EngineHost.LiveObjects.Where(g => g.activeInHierarchy && (element == null || g.name == element))
                .SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == typeName);
            Type type = instance != null ? instance.GetType() : typeof(GameManager).Assembly.GetType(typeName);
            MethodInfo[] all = type?.GetMethods().Where(x => x.Name == method).ToArray() ?? new MethodInfo[0];
            MethodInfo[] named = all.Where(x => x.DeclaringType.Assembly == typeof(GameManager).Assembly || x.DeclaringType.Assembly == typeof(Host).Assembly).ToArray();
            if (named.Length == 0 && all.Length > 0)
            {
                Console.WriteLine("call: " + target + " is the engine's, not the game's");
                return;
            }
            MethodInfo m = named.FirstOrDefault(x => x.GetParameters().Length == words.Length)
                ?? named.FirstOrDefault(x => x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType == typeof(string));
            if (m == null || (instance == null && !m.IsStatic))
            {
                Console.WriteLine(named.Length > 0 && instance != null ? "call: " + target + " takes " + named[0].GetParameters().Length + " arguments" : "call: no active " + target);
                return;
            }
            ParameterInfo[] ps = m.GetParameters();
            object[] values;
            try
            {
                values = ps.Length == words.Length ? ps.Select((p, i) => Convert(words[i], p.ParameterType)).ToArray() : new object[] { string.Join(" ", words) };
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException
                || e is IndexOutOfRangeException)
            {
                Console.WriteLine("call: " + target + " cannot take '" + string.Join(" ", words) + "' (" + e.Message + ")");
                return;
            }
            try
            {
                m.Invoke(m.IsStatic ? null : instance, values);
            }
            catch (TargetInvocationException e)
            {
                EngineHost.LogException(e.InnerException);
            }
        }

        static bool OnScreen(Component element)
        {
            return element.gameObject.activeInHierarchy && (!(element is Selectable s) || (s.enabled && s.interactable));
        }

        // Sets the named slider on screen to a value, as a drag does.
        void Slide(string name, float value)
        {
            Slider slider = EngineHost.LiveObjects.Where(g => g.name == name).Select(g => g.GetComponent<Slider>()).FirstOrDefault(x => x != null);
            if (slider == null || !OnScreen(slider))
            {
                Console.WriteLine("slide: " + (slider == null ? "no slider " + name : name + " is not on screen"));
                return;
            }
            slider.value = value;
        }

        // The app goes to the background (true) or comes back (false).
        void AppPause(bool paused)
        {
            foreach (GameObject go in EngineHost.LiveObjects.Where(g => g.activeInHierarchy))
            {
                EngineHost.Send(go, "OnApplicationPause", paused);
            }
            Frames(1);
        }

        static object Convert(string arg, Type type)
        {
            if (type.IsEnum)
            {
                return Enum.Parse(type, arg, true);
            }
            if (type == typeof(Vector3))
            {
                float[] v = arg.Split(',').Select(F).ToArray();
                return new Vector3(v[0], v[1], v[2]);
            }
            return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        }

        public void Show()
        {
            Console.WriteLine("scene: " + EngineHost.ActiveSceneIndex + " " + EngineHost.ActiveSceneName);
            Console.WriteLine("timeScale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
            GameManager gm = UnityEngine.Object.FindObjectOfType<GameManager>();
            if (gm != null)
            {
                Console.WriteLine("state: " + gm.CurrentGameState);
            }
            GameObject[] active = EngineHost.LiveObjects.Where(g => g.activeInHierarchy).ToArray();
            Console.WriteLine("panels: " + string.Join(", ", active.Select(g => g.name)
                .Where(n => n.IndexOf("panel", StringComparison.OrdinalIgnoreCase) >= 0 || n.EndsWith("Pnl") || n.EndsWith("Pannel"))));
            // What the screen shows: every element under the canvases, the sliders' values and the
            // texts; the cameras, the player's heli and what the cameras see; the sounds playing.
            Console.WriteLine("shown: " + string.Join(", ", active.Where(g => g.GetComponent<Canvas>() == null && g.GetComponentInParent<Canvas>() != null)
                .Select(g => g.name + (g.GetComponent<Selectable>() is Selectable s && !s.interactable ? " (off)" : ""))));
            Camera[] cameras = active.Select(g => g.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToArray();
            foreach (GameObject go in active)
            {
                Text t = go.GetComponent<Text>();
                if (t != null && t.enabled && !string.IsNullOrEmpty(t.text))
                {
                    Console.WriteLine("text " + go.name + ": " + t.text);
                }
                Slider slider = go.GetComponent<Slider>();
                if (slider != null)
                {
                    Console.WriteLine("slider " + go.name + ": " + N(slider.value) + " of " + N(slider.maxValue));
                }
                Camera camera = go.GetComponent<Camera>();
                if (camera != null && camera.enabled)
                {
                    Console.WriteLine("camera " + go.name + ": " + Place(go.transform) + " fov " + N(camera.fieldOfView));
                }
                if (go.CompareTag("Player") && go.transform.parent == null)
                {
                    Console.WriteLine("player " + go.name + ": " + Place(go.transform));
                }
                foreach (AudioSource a in go.GetComponents<AudioSource>().Where(a => a.isPlaying && a.volume > 0f))
                {
                    Console.WriteLine("sound " + go.name + ": " + a.clip.name + " volume " + N(a.volume) + " pitch " + N(a.pitch));
                }
                if (go.GetComponentInParent<Canvas>() == null && Seen(go, cameras))
                {
                    Light light = go.GetComponent<Light>();
                    ParticleSystem particles = go.GetComponent<ParticleSystem>();
                    Console.WriteLine("seen " + go.name + ": " + Place(go.transform) + (light == null ? "" : light.enabled ? " light " + N(light.intensity) : " light off")
                        + (particles == null ? "" : particles.IsAlive(false) ? " particles playing" : " particles stopped"));
                }
            }
            foreach (string drawn in GUI.Drawn)
            {
                Console.WriteLine("gui: " + drawn);
            }
        }

        // An object with one of the game's scripts, a light or particles, in front of a camera and inside its view
        // (up to the engine's default far plane, 1000).
        static bool Seen(GameObject go, Camera[] cameras)
        {
            return go.GetComponents<Component>().Any(c => c.GetType().Assembly == typeof(GameManager).Assembly || c is EffectsRig || c is Light || c is ParticleSystem)
                && cameras.Any(c => c.WorldToScreenPoint(go.transform.position) is Vector3 p && p.z > 0f && p.z <= 1000f && p.x >= 0f && p.x <= Screen.width && p.y >= 0f && p.y <= Screen.height);
        }

        static string N(float v)
        {
            return v.ToString("0.##", CultureInfo.InvariantCulture);
        }

        static string Place(Transform t)
        {
            Vector3 p = t.position;
            return "at " + N(p.x) + "," + N(p.y) + "," + N(p.z) + " heading " + N(t.eulerAngles.y);
        }

        public void Prefs()
        {
            foreach (KeyValuePair<string, object> p in PlayerPrefs.All)
            {
                Console.WriteLine(p.Key + "=" + System.Convert.ToString(p.Value, CultureInfo.InvariantCulture));
            }
        }
    }
}
