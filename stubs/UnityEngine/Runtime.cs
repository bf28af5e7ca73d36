// Stand-in for the engine's player loop: object lifecycle (Awake, OnEnable, Start, OnDisable,
// OnDestroy), the frame order, Time, coroutines, Invoke, Destroy and scene loading. The host
// (play/) registers the scenes and runs the frames through EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        internal static float scale = 1f, now, unscaledNow, fixedAcc;
        internal static int frames;
        internal static bool inFixed;

        public static float timeScale
        {
            get { return scale; }
            set { scale = Mathf.Max(0f, value); }
        }

        public static float deltaTime
        {
            get { return inFixed ? fixedDeltaTime : EngineHost.FrameStep * scale; }
        }

        public static float fixedDeltaTime
        {
            get { return EngineHost.FixedStep; }
        }

        public static float time
        {
            get { return now; }
        }

        public static float unscaledTime
        {
            get { return unscaledNow; }
        }

        public static int frameCount
        {
            get { return frames; }
        }

        // The host's clock: the unscaled time of the frames run so far.
        public static float realtimeSinceStartup
        {
            get { return unscaledNow; }
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal float ResumeAt;
        internal int LastFrame;
        internal object WaitingOn;
        internal bool Done;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex = -1;

        public bool allowSceneActivation { get; set; } = true;

        public bool isDone { get; internal set; }

        public float progress
        {
            get { return isDone ? 1f : 0.9f; }
        }
    }

    public static class EngineHost
    {
        public const float FrameStep = 1f / 60f;
        public const float FixedStep = 0.02f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static readonly List<AsyncOperation> pendingLoads = new List<AsyncOperation>();
        static int buildingScene;
        static bool justLoaded;

        public static bool BuildingPrefab;
        public static Action<string> Log = Console.WriteLine;
        public static bool QuitRequested;
        public static int ActiveSceneIndex = -1;
        public static readonly Dictionary<string, Object> ResourcesByPath = new Dictionary<string, Object>();

        class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Due, Repeat;
        }

        // Every live object (in a scene, not a prefab, not destroyed), active or not.
        public static IEnumerable<GameObject> LiveObjects
        {
            get { return objects.Where(g => !g.destroyed).ToArray(); }
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return objects.Where(g => !g.destroyed && g.activeInHierarchy).ToArray();
        }

        // Host: a scene load is due at the end of this frame, or a loaded scene has yet to start.
        public static bool Loading
        {
            get { return justLoaded || pendingLoads.Any(op => op.allowSceneActivation); }
        }

        public static string ActiveSceneName
        {
            get { return scenes.TryGetValue(ActiveSceneIndex, out var s) ? s.Key : ""; }
        }

        internal static void Register(GameObject go)
        {
            if (go.live)
            {
                objects.Add(go);
            }
        }

        public static void RegisterScene(int index, string name, Action build)
        {
            scenes[index] = new KeyValuePair<string, Action>(name, build);
        }

        internal static int SceneIndex(string name)
        {
            foreach (var s in scenes)
            {
                if (s.Value.Key == name)
                {
                    return s.Key;
                }
            }
            throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }

        internal static AsyncOperation RequestLoad(int index)
        {
            if (!scenes.ContainsKey(index))
            {
                throw new ArgumentException("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
            }
            var op = new AsyncOperation { sceneIndex = index };
            pendingLoads.Add(op);
            return op;
        }

        // Replaces every object not kept by DontDestroyOnLoad with the scene the builder makes;
        // Awake and OnEnable wait until the whole scene exists, then run in creation order.
        public static void LoadSceneNow(int index)
        {
            foreach (GameObject go in LiveObjects)
            {
                if (go.transform.parent == null && !go.keepOnLoad)
                {
                    DestroyNow(go);
                }
            }
            objects.RemoveAll(g => g.destroyed);
            ActiveSceneIndex = index;
            justLoaded = true;
            int first = objects.Count;
            buildingScene++;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                buildingScene--;
            }
            foreach (GameObject go in objects.Skip(first).ToArray())
            {
                if (!go.destroyed && go.activeInHierarchy)
                {
                    Activate(go);
                }
            }
        }

        // Resets the engine's state between runs (tests start each run from nothing).
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
            }
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            pendingLoads.Clear();
            scenes.Clear();
            ResourcesByPath.Clear();
            ActiveSceneIndex = -1;
            QuitRequested = false;
            BuildingPrefab = false;
            Time.scale = 1f;
            Time.now = Time.unscaledNow = Time.fixedAcc = 0f;
            Time.frames = 0;
            PlayerPrefs.Clear();
            Input.Clear();
        }

        // One frame: Start, FixedUpdate steps, Update, coroutines and Invoke, LateUpdate, OnGUI,
        // then destroys and scene loads.
        public static void Step()
        {
            justLoaded = false;
            Time.frames++;
            Time.now += FrameStep * Time.scale;
            Time.unscaledNow += FrameStep;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.started && b.isActiveAndEnabled && !b.destroyed)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine)
                    {
                        StartCoroutine(b, routine);
                    }
                }
            }
            Time.fixedAcc += FrameStep * Time.scale;
            while (Time.fixedAcc >= FixedStep - 1e-6f)
            {
                Time.fixedAcc -= FixedStep;
                Time.inFixed = true;
                try
                {
                    Broadcast("FixedUpdate");
                    Physics.Simulate(FixedStep);
                }
                finally
                {
                    Time.inFixed = false;
                }
            }
            Broadcast("Update");
            RunInvokes();
            RunCoroutines();
            Broadcast("LateUpdate");
            GUI.BeginFrame();
            Broadcast("OnGUI");
            GUI.EndFrame();
            Input.EndFrame();
            RunDestroys();
            foreach (AsyncOperation op in pendingLoads.ToArray())
            {
                if (op.allowSceneActivation)
                {
                    pendingLoads.Clear();
                    LoadSceneNow(op.sceneIndex);
                    op.isDone = true;
                    break;
                }
            }
        }

        static MonoBehaviour[] Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.activeInHierarchy)
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is MonoBehaviour b && !b.destroyed && b.awoken)
                        {
                            list.Add(b);
                        }
                    }
                }
            }
            return list.ToArray();
        }

        static void Broadcast(string method)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && b.isActiveAndEnabled && !b.destroyed)
                {
                    Call(b, method);
                }
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            var key = Tuple.Create(type, name);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                        .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                }
                methods[key] = m;
            }
            return m;
        }

        // Calls a message method by name, as the engine does: a missing method is no error, an
        // exception is logged and the frame goes on.
        internal static object Call(Component b, string method, object arg = null)
        {
            MethodInfo m = FindMethod(b.GetType(), method);
            if (m == null)
            {
                return null;
            }
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
                return null;
            }
        }

        public static void LogException(Exception e)
        {
            Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // Calls the method on each enabled MonoBehaviour of an active object.
        public static void Send(GameObject go, string method, object arg)
        {
            if (go == null || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && b.enabled && !b.destroyed && b.awoken)
                {
                    Call(b, method, arg);
                }
            }
        }

        internal static List<KeyValuePair<GameObject, bool>> ActivityOf(GameObject root)
        {
            var list = new List<KeyValuePair<GameObject, bool>>();
            Walk(root, g => list.Add(new KeyValuePair<GameObject, bool>(g, g.activeInHierarchy)));
            return list;
        }

        static void Walk(GameObject go, Action<GameObject> action)
        {
            action(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                Walk(child.gameObject, action);
            }
        }

        internal static void ActivityChanged(List<KeyValuePair<GameObject, bool>> before)
        {
            foreach (var pair in before)
            {
                GameObject go = pair.Key;
                if (!go.live || go.destroyed || buildingScene > 0 || go.activeInHierarchy == pair.Value)
                {
                    continue;
                }
                if (go.activeInHierarchy)
                {
                    Activate(go);
                }
                else
                {
                    Deactivate(go);
                }
            }
        }

        // An object that becomes active: Awake once, then OnEnable, for each script in order.
        static void Activate(GameObject go)
        {
            go.awoken = true;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed && go.activeInHierarchy)
                {
                    AwakeAndEnable(b);
                }
                else if (!(c is MonoBehaviour))
                {
                    Call(c, "OnEnable"); // the engine's own components that start when enabled (particles, play on awake)
                }
            }
        }

        static void AwakeAndEnable(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabledFlag && !b.onEnableCalled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.onEnableCalled = true;
                Call(b, "OnEnable");
            }
        }

        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && b.onEnableCalled)
                {
                    b.onEnableCalled = false;
                    Call(b, "OnDisable");
                }
            }
            coroutines.RemoveAll(co => co.Owner.gameObject == go);
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            if (!behaviour.gameObject.live || buildingScene > 0 || !behaviour.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!(behaviour is MonoBehaviour b))
            {
                if (behaviour.enabledFlag)
                {
                    Call(behaviour, "OnEnable");
                }
                return;
            }
            if (b.destroyed)
            {
                return;
            }
            if (b.enabledFlag)
            {
                AwakeAndEnable(b);
            }
            else if (b.onEnableCalled)
            {
                b.onEnableCalled = false;
                Call(b, "OnDisable");
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour b && c.gameObject.live && buildingScene == 0 && c.gameObject.activeInHierarchy)
            {
                AwakeAndEnable(b);
            }
        }

        // A live copy made by Instantiate: Awake and OnEnable at once, outside a scene build.
        internal static void Spawned(GameObject copy)
        {
            if (copy.live && buildingScene == 0)
            {
                Walk(copy, g =>
                {
                    if (g.activeInHierarchy)
                    {
                        Activate(g);
                    }
                });
            }
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (!ReferenceEquals(obj, null) && !obj.destroyed)
            {
                destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.now + delay));
            }
        }

        static void RunDestroys()
        {
            foreach (var entry in destroyQueue.ToArray())
            {
                if (entry.Value <= Time.now + 1e-5f)
                {
                    destroyQueue.Remove(entry);
                    DestroyNow(entry.Key);
                }
            }
            objects.RemoveAll(g => g.destroyed);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                var all = new List<GameObject>();
                Walk(go, all.Add);
                foreach (GameObject g in all)
                {
                    if (g.activeInHierarchy)
                    {
                        Deactivate(g);
                    }
                }
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        DestroyComponent(c);
                    }
                    g.destroyed = true;
                }
                go.transform.parentTransform?.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b && b.onEnableCalled)
                {
                    b.onEnableCalled = false;
                    Call(b, "OnDisable");
                }
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b && b.awoken)
            {
                Call(b, "OnDestroy");
            }
            c.destroyed = true;
            invokes.RemoveAll(i => i.Owner == c);
            coroutines.RemoveAll(co => co.Owner == c);
        }

        internal static void AddInvoke(MonoBehaviour b, string method, float time, float repeat)
        {
            invokes.Add(new InvokeEntry { Owner = b, Method = method, Due = Time.now + time, Repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour b, string method)
        {
            invokes.RemoveAll(i => i.Owner == b && i.Method == method);
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry entry in invokes.ToArray())
            {
                if (!invokes.Contains(entry) || entry.Due > Time.now + 1e-5f)
                {
                    continue;
                }
                if (entry.Repeat > 0f)
                {
                    entry.Due += entry.Repeat;
                }
                else
                {
                    invokes.Remove(entry);
                }
                Call(entry.Owner, entry.Method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { Owner = owner };
            if (routine == null)
            {
                co.Done = true;
                return co;
            }
            co.Stack.Push(routine);
            Advance(co);
            if (!co.Done)
            {
                coroutines.Add(co);
            }
            return co;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.Done || co.Owner.destroyed)
                {
                    coroutines.Remove(co);
                    continue;
                }
                if (co.ResumeAt > Time.now + 1e-5f || co.LastFrame == Time.frames)
                {
                    continue;
                }
                if (co.WaitingOn is Coroutine other && !other.Done)
                {
                    continue;
                }
                if (co.WaitingOn is AsyncOperation op && !op.isDone)
                {
                    continue;
                }
                if (co.WaitingOn is WWW www && !www.isDone)
                {
                    continue;
                }
                Advance(co);
                if (co.Done)
                {
                    coroutines.Remove(co);
                }
            }
        }

        static void Advance(Coroutine co)
        {
            co.WaitingOn = null;
            co.ResumeAt = 0f;
            co.LastFrame = Time.frames;
            while (co.Stack.Count > 0)
            {
                IEnumerator top = co.Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    LogException(e);
                    break;
                }
                if (!moved)
                {
                    co.Stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    co.Stack.Push(nested);
                    continue;
                }
                if (current is WaitForSeconds wait)
                {
                    co.ResumeAt = Time.now + wait.seconds;
                }
                co.WaitingOn = current;
                return;
            }
            co.Done = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }

        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = EngineHost.ActiveSceneIndex, name = EngineHost.ActiveSceneName };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            EngineHost.RequestLoad(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            EngineHost.RequestLoad(EngineHost.SceneIndex(sceneName));
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return EngineHost.RequestLoad(sceneBuildIndex);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return EngineHost.RequestLoad(EngineHost.SceneIndex(sceneName));
        }
    }
}
