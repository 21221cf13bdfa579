// Stand-in for the Google Play Games plugin's Google.Developers.JavaObjWrapper (JNI object wrapper).
// The Java side is reached through the engine stand-in's AndroidJavaObject device.
using System;
using UnityEngine;

namespace Google.Developers
{
    public class JavaObjWrapper
    {
        private AndroidJavaObject obj;

        protected JavaObjWrapper() { }

        // The Java object behind the raw JNI reference that the device handed out.
        public JavaObjWrapper(IntPtr rawObject) { obj = AndroidJavaObject.FromRaw(rawObject); }

        // clazzName is a JNI name ("com/google/.../Games$BaseGamesApiMethodImpl").
        public void CreateInstance(string clazzName, params object[] args)
        {
            obj = new AndroidJavaObject(clazzName.Replace('/', '.'), args);
        }

        public T InvokeCall<T>(string name, string sig, params object[] args)
        {
            if (obj == null)
            {
                throw new AndroidJavaException("No Java object behind this wrapper: " + name + sig);
            }
            // An object returned to the JNI caller comes as its raw reference.
            return typeof(T) == typeof(IntPtr) ? (T)(object)obj.Call<AndroidJavaObject>(name, args).GetRawObject() : obj.Call<T>(name, args);
        }
    }
}
