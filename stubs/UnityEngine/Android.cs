// Stands in for the engine's Android bridge (AndroidJavaObject, AndroidJavaClass,
// AndroidJavaRunnable). There is no device here: each call is logged (class, method, arguments)
// and answers a default value. The player's current activity answers getPackageName with this
// stand-in's own id; java.lang.String objects answer toString with their text; runOnUiThread runs
// its runnable at once.
using System;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        private const string PlayerClass = "com.unity3d.player.UnityPlayer";
        private const string ActivityClass = "android.app.Activity";
        private const string StringClass = "java.lang.String";
        private const string OwnPackage = "host.standin.player";

        protected string className;
        private string text;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            if (className == StringClass && args != null && args.Length == 1)
            {
                text = args[0] as string;
            }
            Log("new", args);
        }

        protected AndroidJavaObject()
        {
        }

        public void Call(string methodName, params object[] args)
        {
            Log(methodName, args);
            if (methodName == "runOnUiThread" && args != null && args.Length == 1 && args[0] is AndroidJavaRunnable run)
            {
                run();
            }
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Log(methodName, args);
            return Answer<T>(methodName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Log(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Log(methodName, args);
            return Answer<T>(methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            Debug.Log("Android " + className + "." + fieldName);
            return Answer<T>(fieldName);
        }

        private T Answer<T>(string name)
        {
            object result = null;
            if (className == PlayerClass && name == "currentActivity")
            {
                result = new AndroidJavaObject { className = ActivityClass };
            }
            else if (className == ActivityClass && name == "getPackageName")
            {
                result = new AndroidJavaObject { className = StringClass, text = OwnPackage };
            }
            else if (className == StringClass && name == "toString")
            {
                result = text;
            }
            else if (typeof(T) == typeof(AndroidJavaObject))
            {
                // A blank object, so a chain of calls goes on logging.
                result = new AndroidJavaObject { className = "java.lang.Object" };
            }
            if (typeof(T) == typeof(string) && result is AndroidJavaObject s && s.className == StringClass)
            {
                result = s.text;
            }
            return result is T answer ? answer : default(T);
        }

        private void Log(string member, object[] args)
        {
            string list = "";
            if (args != null)
            {
                string[] parts = new string[args.Length];
                for (int i = 0; i < args.Length; i++)
                {
                    object a = args[i];
                    parts[i] = a == null ? "null" : a is AndroidJavaObject j ? j.className : a is Delegate ? "runnable" : a.ToString();
                }
                list = string.Join(", ", parts);
            }
            Debug.Log("Android " + className + "." + member + "(" + list + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            this.className = className;
        }
    }
}
