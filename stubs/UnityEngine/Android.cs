// Stand-in for Unity's AndroidJavaObject / AndroidJavaClass / AndroidJavaProxy / AndroidJNI (engine not available here).
// The phone's Java side is not here: a small device table answers the calls the game makes from what this machine has;
// any other class or method fails as on a phone where it does not exist.
using System;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's Java bridge without a JVM. Constructors accept only the class names in
    /// AndroidDevice's lists. AndroidDevice.Call answers each call, field read or field write from
    /// a fixed table and throws AndroidJavaException for anything else.
    /// </summary>
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;
        // An intent's action, type and extras, as the game set them.
        internal string intent = "";
        // A new id for each object the device makes, from one count (as a player's audio session id).
        internal readonly int id = ++count;
        static int count;

        /// <summary>
        /// Unity would create a Java object here; this only checks the name against
        /// AndroidDevice.Instances and ignores the arguments.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) : this(className, true)
        {
            if (!AndroidDevice.Instances.Contains(className)) throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        internal AndroidJavaObject(string className, bool device) { this.className = className; }

        public void Call(string methodName, params object[] args) => AndroidDevice.Call(this, methodName, args, false);
        public ReturnType Call<ReturnType>(string methodName, params object[] args) => As<ReturnType>(AndroidDevice.Call(this, methodName, args, false));
        public void CallStatic(string methodName, params object[] args) => AndroidDevice.Call(this, methodName, args, true);
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) => As<ReturnType>(AndroidDevice.Call(this, methodName, args, true));
        public FieldType GetStatic<FieldType>(string fieldName) => As<FieldType>(AndroidDevice.Call(this, "." + fieldName, new object[0], true));
        public void SetStatic<FieldType>(string fieldName, FieldType val) => AndroidDevice.Call(this, "=" + fieldName, new object[] { val }, true);
        /// <summary>
        /// Releases nothing, unlike Unity, which frees the Java reference.
        /// </summary>
        public void Dispose() { }
        // A JNI reference to this object; FromRaw finds the object behind it.
        public IntPtr GetRawObject() => GCHandle.ToIntPtr(GCHandle.Alloc(this));
        /// <summary>
        /// Reverses GetRawObject, which here wraps a GCHandle to this C# object rather than a JNI
        /// reference; a zero pointer gives null.
        /// </summary>
        internal static AndroidJavaObject FromRaw(IntPtr raw) => raw == IntPtr.Zero ? null : (AndroidJavaObject)GCHandle.FromIntPtr(raw).Target;
        public override string ToString() => className;

        static T As<T>(object v) => v == null ? default : v is T t ? t : (T)Convert.ChangeType(v, typeof(T));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true)
        {
            if (!AndroidDevice.Classes.Contains(className)) throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }
    }

    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }

        // Java calls into the proxy by method name, as Unity dispatches them.
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            for (var t = GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) as AndroidJavaObject;
            }
            throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
        }
    }

    public static class AndroidJNI
    {
        /// <summary>
        /// No local frames exist here. The push reports success (0), and the pop always gives a
        /// zero pointer, where JNI's pop hands back a reference to its argument in the outer frame.
        /// </summary>
        public static int PushLocalFrame(int capacity) => 0;
        public static IntPtr PopLocalFrame(IntPtr ptr) => IntPtr.Zero;
    }

    static class AndroidDevice
    {
        internal static readonly string[] Instances = { "com.gmg.internet.Internet", "android.content.Intent", "android.media.MediaPlayer",
            "com.google.android.gms.games.Games$BaseGamesApiMethodImpl", "com.google.android.gms.games.stats.Stats$LoadPlayerStatsResult" };
        internal static readonly string[] Classes = { "com.unity3d.player.UnityPlayer", "com.soomla.traceback.LogUtils", "com.soomla.traceback.unity.SoomlaTraceback" };

        // name: a method, ".field" to read a static field, "=field" to set one.
        internal static object Call(AndroidJavaObject self, string name, object[] args, bool isStatic)
        {
            switch ((self.className, name, isStatic))
            {
                case ("com.gmg.internet.Internet", "Status", false):
                    return Engine.NetworkAvailable ?? NetworkUp() ? 1 : 0;
                case ("com.unity3d.player.UnityPlayer", ".currentActivity", true):
                    return new AndroidJavaObject("android.app.Activity", true);
                case ("android.app.Activity", "getSystemService", false) when args.Length == 1 && args[0] as string == "vibrator":
                    return new AndroidJavaObject("android.os.Vibrator", true);
                case ("android.os.Vibrator", "hasVibrator", false):
                    return true;
                case ("android.os.Vibrator", "vibrate", false) when args.Length == 1:
                    Engine.Vibrations.Add(Convert.ToInt64(args[0]));
                    return null;
                case ("android.os.Vibrator", "cancel", false):
                    return null;
                case ("android.content.Intent", "setAction" or "setType" or "putExtra", false):
                    self.intent = (self.intent + " " + string.Join(" ", args)).Trim();
                    return self;
                case ("android.app.Activity", "startActivity", false) when args.Length == 1 && args[0] is AndroidJavaObject started && started.className == "android.content.Intent":
                    Engine.Activities.Add(started.intent);
                    Console.WriteLine("startActivity: " + started.intent);
                    return null;
                case ("com.soomla.traceback.LogUtils", "=logDebug", true):
                case ("com.soomla.traceback.unity.SoomlaTraceback", "initialize" or "initializeWithAutoUserId" or "setUserConsent" or "addTags" or "removeTags" or "onInAppPurchaseCompleted", true):
                    Engine.JavaCalls.Add(self.className + " " + name.TrimStart('=') + " " + string.Join(" ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))));
                    return null;
                case ("android.media.MediaPlayer", "getAudioSessionId", false):
                    return self.id;
                case ("com.google.android.gms.games.stats.Stats$LoadPlayerStatsResult", "getStatus", false):
                    return new AndroidJavaObject("com.google.android.gms.common.api.Status", true);
                case ("com.google.android.gms.games.stats.Stats$LoadPlayerStatsResult", "getPlayerStats", false):
                    return new AndroidJavaObject("com.google.android.gms.games.stats.PlayerStats", true);
            }
            throw new AndroidJavaException(name[0] == '.' || name[0] == '='
                ? "java.lang.NoSuchFieldError: no static field with name='" + name.Substring(1) + "' in class L" + self.className.Replace('.', '/') + ";"
                : "java.lang.NoSuchMethodError: no " + (isStatic ? "static" : "non-static") + " method with name='" + name + "' in class L" + self.className.Replace('.', '/') + ";");
        }

        // WIFI (1) when a non-loopback interface of this machine is up, else NONE (0).
        static bool NetworkUp() => NetworkInterface.GetAllNetworkInterfaces()
            .Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
    }
}
