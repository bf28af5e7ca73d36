// What the scene builders share: making objects, prefabs and placeholder art, and filling a
// script's scene references the way a saved scene would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Play
{
    // A call a scene's element makes, as the inspector wires it: the handler ("Type.Method"), its
    // arguments, and how a user makes the element call it (a click, a hold's down or up, a flip).
    public class Wiring
    {
        public Component Element;
        public string Handler;
        public object[] Args;
        public Action Press;
    }

    public static class SceneKit
    {
        public static readonly List<Wiring> Wired = new List<Wiring>();

        public static GameObject Obj(string name, Transform parent = null, bool active = true)
        {
            var go = new GameObject(name);
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            go.SetActive(active);
            return go;
        }

        public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
        {
            return Obj(name, parent, active).AddComponent<T>();
        }

        // A UI button whose onClick makes its calls.
        public static Button Button(string name, Transform parent, params Expression<Action>[] onClick)
        {
            GameObject go = Obj(name, parent);
            go.AddComponent<Image>();
            Button b = go.AddComponent<Button>();
            foreach (Expression<Action> call in onClick)
            {
                b.onClick.AddListener(Listen(b, call, () => b.onClick.Invoke()));
            }
            return b;
        }

        // A hold button: its pointer down makes one call, its pointer up the other.
        public static EventTrigger Hold(GameObject go, Expression<Action> down, Expression<Action> up)
        {
            EventTrigger hold = go.AddComponent<EventTrigger>();
            Down(go, down);
            hold.pointerUp.AddListener(Listen(hold, up, () => hold.pointerUp.Invoke()));
            return hold;
        }

        // One more call on a hold button's pointer down.
        public static void Down(GameObject go, Expression<Action> down)
        {
            EventTrigger hold = go.GetComponent<EventTrigger>();
            hold.pointerDown.AddListener(Listen(hold, down, () => hold.pointerDown.Invoke()));
        }

        // A toggle, saved on or off, whose onValueChanged makes the call.
        public static Toggle Toggle(GameObject go, Expression<Action> onValueChanged, bool isOn = false)
        {
            Toggle toggle = go.AddComponent<Toggle>();
            toggle.isOn = isOn;
            go.AddComponent<Image>();
            UnityEngine.Events.UnityAction call = Listen(toggle, onValueChanged, () => toggle.isOn = !toggle.isOn);
            toggle.onValueChanged.AddListener(on => call());
            return toggle;
        }

        static UnityEngine.Events.UnityAction Listen(Component element, Expression<Action> call, Action press)
        {
            var m = (MethodCallExpression)call.Body;
            Wired.Add(new Wiring
            {
                Element = element,
                Handler = m.Method.DeclaringType.Name + "." + m.Method.Name,
                Args = m.Arguments.Select(Value).ToArray(),
                Press = press,
            });
            Action action = call.Compile(true);
            return () => action();
        }

        static object Value(Expression e)
        {
            return Expression.Lambda(Expression.Convert(e, typeof(object))).Compile(true).DynamicInvoke();
        }

        public static Text Text(string name, Transform parent)
        {
            return Add<Text>(name, parent);
        }

        // Objects made here stay out of the scene until Instantiate makes a live copy.
        public static GameObject Prefab(string name, Action<GameObject> build = null)
        {
            bool was = EngineHost.BuildingPrefab;
            EngineHost.BuildingPrefab = true;
            try
            {
                var go = new GameObject(name);
                build?.Invoke(go);
                return go;
            }
            finally
            {
                EngineHost.BuildingPrefab = was;
            }
        }

        public static void Resource(string path, Object asset)
        {
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            EngineHost.ResourcesByPath[path] = asset;
        }

        public static AudioClip Clip(string name, float length = 1f)
        {
            return new AudioClip(name, length);
        }

        // For each scene reference of the script still null: a placeholder named after the field
        // (an object with the component the field's type asks for, under parent), blank art, or a
        // one-second sound. Arrays and prefabs are the builder's to set.
        public static void Wire(Component script, Transform parent)
        {
            for (Type t = script.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || !(f.GetValue(script) is null))
                    {
                        continue;
                    }
                    object value = Placeholder(f.FieldType, f.Name, parent);
                    if (value != null)
                    {
                        f.SetValue(script, value);
                    }
                }
            }
        }

        static object Placeholder(Type type, string name, Transform parent)
        {
            if (type == typeof(GameObject))
            {
                return Obj(name, parent);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = Obj(name, parent);
                if (type == typeof(Button) || type == typeof(Slider) || type == typeof(Toggle))
                {
                    go.AddComponent<Image>();
                }
                return type == typeof(Transform) ? go.transform : (object)go.AddComponent(type);
            }
            if (type == typeof(Texture) || type == typeof(Texture2D))
            {
                return new Texture2D(2, 2) { name = name };
            }
            if (type == typeof(Sprite))
            {
                return new Sprite { name = name };
            }
            if (type == typeof(Material))
            {
                return new Material { name = name };
            }
            if (type == typeof(AudioClip))
            {
                return Clip(name);
            }
            return null;
        }
    }
}
