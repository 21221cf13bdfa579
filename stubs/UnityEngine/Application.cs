// Stand-in for Unity's Application and SystemInfo (engine not available here).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Platform is fixed to Android, and OpenURL prints the address instead of opening it.
    /// </summary>
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class SystemInfo
    {
        static string id;

        // This machine's id (/etc/machine-id), else a hash of its name.
        public static string deviceUniqueIdentifier => id ??= Read();

        static string Read()
        {
            foreach (var f in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
                if (File.Exists(f) && File.ReadAllText(f).Trim() is string s && s.Length > 0) return s;
            return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
        }
    }
}
