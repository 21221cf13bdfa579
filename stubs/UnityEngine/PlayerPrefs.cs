// Stand-in for Unity's PlayerPrefs (engine not available here): kept in the file named by TELRETOR_PREFS
// (default telretor.prefs in the current directory), one "key<TAB>type<TAB>value" a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string loadedPath;
        static Dictionary<string, (char type, string value)> values;

        internal static string FilePath
        {
            get
            {
                var p = Environment.GetEnvironmentVariable("TELRETOR_PREFS");
                return Path.GetFullPath(string.IsNullOrEmpty(p) ? "telretor.prefs" : p);
            }
        }

        static Dictionary<string, (char type, string value)> Data
        {
            get
            {
                var path = FilePath;
                // Pointing TELRETOR_PREFS at another file between calls drops any unsaved values
                // and reads that file instead; Unity keeps one store per application.
                if (path == loadedPath) return values;
                values = new Dictionary<string, (char, string)>();
                loadedPath = path;
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
                    {
                        var parts = line.Split('\t');
                        if (parts.Length == 3 && parts[1].Length == 1) values[Unescape(parts[0])] = (parts[1][0], Unescape(parts[2]));
                    }
                return values;
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        static string Get(string key, char type) => Data.TryGetValue(key, out var v) && v.type == type ? v.value : null;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, 'f') is string s ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
        public static void SetInt(string key, int value) => Data[key] = ('i', value.ToString(CultureInfo.InvariantCulture));
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteAll() => Data.Clear();

        /// <summary>
        /// Only this writes to disk. Unity also saves PlayerPrefs when the application quits, but
        /// here anything set after the last Save is lost when the process ends.
        /// </summary>
        public static void Save()
        {
            var data = Data;
            var dir = Path.GetDirectoryName(loadedPath);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllLines(loadedPath, data.Select(kv => Escape(kv.Key) + "\t" + kv.Value.type + "\t" + Escape(kv.Value.value)), Encoding.UTF8);
        }
    }
}
