// Runs the host as `dotnet run --project play` would, with its commands, and gives back what it printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Play;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public static class Session
    {
        // The scripts' static fields as a fresh start has them: each run starts from these, as a
        // new start of the game would.
        static readonly List<KeyValuePair<FieldInfo, object>> statics = typeof(GameManager).Assembly.GetTypes()
            .Where(t => !t.IsGenericTypeDefinition)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList();

        static void RestoreStatics()
        {
            foreach (var pair in statics)
            {
                object value = pair.Value is IList list && !(list is Array) && list.Count == 0 ? Activator.CreateInstance(list.GetType()) : pair.Value;
                pair.Key.SetValue(null, value);
            }
        }

        public static string Run(string[] args, params string[] commands)
        {
            RestoreStatics();
            TextWriter original = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                var host = new Host(args);
                if (Array.IndexOf(args, "--prefs") < 0)
                {
                    host.PrefsPath = null;
                }
                if (host.Start())
                {
                    foreach (string line in commands)
                    {
                        if (line.StartsWith("play ") ? !Play(host, float.Parse(line.Substring(5), CultureInfo.InvariantCulture)) : !host.Exec(line))
                        {
                            break;
                        }
                    }
                }
            }
            finally
            {
                Console.SetOut(original);
            }
            return output.ToString();
        }

        // "play S": S seconds of game time in play, as a user gets them past the overlay's package
        // check, which stops time every 5 s: the game's own pause ("1") and resume ("5").
        static bool Play(Host host, float seconds)
        {
            float end = Time.time + seconds;
            for (int guard = 0; guard < 10000; guard++)
            {
                if (Time.timeScale == 0f && Object.FindObjectOfType<GameManager>()?.CurrentGameState == GameManager.GameState.GamePlay)
                {
                    host.Exec("call GameManager.OnBtnClick 1");
                    host.Exec("wait 0.02");
                    host.Exec("call GameManager.OnBtnClick 5");
                }
                else if (Time.timeScale == 0f || Time.time >= end - 0.001f)
                {
                    break;
                }
                else if (!host.Exec("wait " + Math.Max(1f / 60f, Math.Min(0.1f, end - Time.time)).ToString(CultureInfo.InvariantCulture)))
                {
                    return false;
                }
            }
            return true;
        }

        // Host options with a prefs file holding these saved ints (or strings), as an earlier play leaves them.
        public static string[] Saved(string[] args, params string[] prefs)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, prefs.Select(p => p.Split('=')[0] + (int.TryParse(p.Split('=')[1], out _) ? "\tint\t" : "\tstring\t") + p.Split('=')[1]));
            return args.Concat(new[] { "--prefs", path }).ToArray();
        }

        // Commands in the last run's scene, as the user gives them, and what they printed: a press
        // refused fails the test.
        public static string Do(params string[] commands)
        {
            TextWriter original = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            Array.ForEach(commands, c => new Host().Exec(c));
            Console.SetOut(original);
            Assert.DoesNotContain("call:", output.ToString());
            return output.ToString();
        }

        // Runs frames of the last run's scene (its output is not kept).
        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                EngineHost.Step();
            }
        }

        // What each `show` printed, in order.
        public static string[] Shows(string output)
        {
            return output.Split("scene: ").Skip(1).ToArray();
        }

        public static string Run(params string[] commands)
        {
            return Run(new string[0], commands);
        }
    }
}
