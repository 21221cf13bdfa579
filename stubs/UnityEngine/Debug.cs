// Stand-in for Unity's UnityEngine.Debug (engine not available here). Messages go to Engine.OnLog or standard error.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Here isDebugBuild is always false whatever the build, and a null message is logged as Null.
    /// </summary>
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static bool isDebugBuild => false;
        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);

        static void Write(LogType type, object message)
        {
            var text = message?.ToString() ?? "Null";
            if (Engine.OnLog != null) Engine.OnLog(type, text);
            else Console.Error.WriteLine(type == LogType.Log ? text : type + ": " + text);
        }
    }
}
