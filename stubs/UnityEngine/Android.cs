// Stand-in for Unity's Android Java bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaRunnable, AndroidJNIHelper)
// and the Java side of the device: each call is logged and recorded in AndroidJavaObject.calls; the
// Java side runs the runnables it is given, as runOnUiThread does, answers the advertising id with
// the device's own (the setting "android.advertisingId", made once), and answers nothing else: no
// purchase is made and no callback comes back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public static class AndroidJNIHelper
    {
        /// <summary>Whether the bridge logs its calls in detail; this one logs every call anyway.</summary>
        public static bool debug { get; set; }
    }

    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Every call made to the Java side, as "class.method(arguments)".</summary>
        public static readonly List<string> calls = new List<string>();

        private readonly string className;

        internal AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
            foreach (AndroidJavaRunnable runnable in args.OfType<AndroidJavaRunnable>())
            {
                runnable();
            }
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Call(methodName, args);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return methodName == "getAdvertisingId" ? (ReturnType)(object)PlayerPrefs.Made("android.advertisingId") : default(ReturnType);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        public void Dispose()
        {
        }

        private void Record(string methodName, object[] args)
        {
            string call = className + "." + methodName + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Debug.Log("[java] " + call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
