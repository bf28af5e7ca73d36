// The engine host's part: registers the scenes, loads the first one and runs the frames at 60 fps,
// taking one command a line (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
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

        public Host(params string[] args)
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
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
            }
        }

        public void Start()
        {
            EngineHost.Reset();
            if (PrefsPath != null)
            {
                PlayerPrefs.Load(PrefsPath);
            }
            Scenes.Register(this);
            if (Scene != 1)
            {
                MainMenuManagerNew.SelectedLevel = Level;
                MainMenuManagerNew.currentSelectedheli = Heli;
                MainMenuManagerNew.ControlIndex = PlayerPrefs.HasKey("control") ? PlayerPrefs.GetInt("control") : 2;
                PlayerPrefs.SetInt("currentheli", Heli);
            }
            EngineHost.LoadSceneNow(Scene);
            EngineHost.Step();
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
            switch (w[0])
            {
                case "call": Call(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null); break;
                case "wait": Frames((int)Math.Round(F(w[1]) * 60f)); break;
                case "key": Input.PressKey(w[1]); Frames(2); break;
                case "touch": Input.TouchAt(F(w[1]), F(w[2])); Frames(1); break;
                case "release": Input.Release(); Frames(1); break;
                case "tilt": Input.acceleration = new Vector3(F(w[1]), F(w[2]), F(w[3])); Frames(1); break;
                case "click": GUI.PendingClick = new Vector2(F(w[1]), F(w[2])); Frames(1); break;
                case "show": Show(); break;
                case "prefs": Prefs(); break;
                case "quit": EngineHost.QuitRequested = true; break;
                default: Console.WriteLine("unknown command: " + w[0]); break;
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

        // Calls the public method of the active instance of the type, as a button's onClick would.
        public void Call(string target, string arg)
        {
            int dot = target.LastIndexOf('.');
            string typeName = target.Substring(0, dot), method = target.Substring(dot + 1);
            Component instance = EngineHost.LiveObjects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == typeName);
            Type type = instance != null ? instance.GetType() : typeof(GameManager).Assembly.GetType(typeName);
            MethodInfo m = type?.GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1))
                ?? type?.GetMethods().FirstOrDefault(x => x.Name == method);
            if (m == null || (instance == null && !m.IsStatic))
            {
                Console.WriteLine("call: no active " + target);
                return;
            }
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
            try
            {
                m.Invoke(m.IsStatic ? null : instance, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
            }
        }

        static object Convert(string arg, Type type)
        {
            if (arg == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, arg, true);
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
            foreach (GameObject go in active)
            {
                Text t = go.GetComponent<Text>();
                if (t != null && t.enabled && !string.IsNullOrEmpty(t.text))
                {
                    Console.WriteLine("text " + go.name + ": " + t.text);
                }
            }
            foreach (string drawn in GUI.Drawn)
            {
                Console.WriteLine("gui: " + drawn);
            }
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
