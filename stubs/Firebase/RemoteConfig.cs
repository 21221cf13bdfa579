// Stand-in for Firebase Remote Config's FirebaseRemoteConfig and ConfigValue (Firebase SDK not available here).
// The Remote Config server is not here: a fetch brings no values, so every value comes from the defaults.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public static class FirebaseRemoteConfig
    {
        static readonly Dictionary<string, string> defaults = new Dictionary<string, string>();

        public static void SetDefaults(IDictionary<string, object> values)
        {
            lock (defaults)
            {
                defaults.Clear();
                foreach (KeyValuePair<string, object> pair in values)
                    defaults[pair.Key] = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
            }
        }

        public static Task FetchAsync(TimeSpan cacheExpiration) => Task.CompletedTask;

        // True when fetched values were made active; nothing is ever fetched here.
        public static bool ActivateFetched() => false;

        public static ConfigValue GetValue(string key)
        {
            lock (defaults) return new ConfigValue(defaults.TryGetValue(key, out string value) ? value : null);
        }
    }

    // A value with no default reads as "" / 0, as the SDK's static values do.
    public struct ConfigValue
    {
        readonly string value;

        internal ConfigValue(string value) => this.value = value;

        public string StringValue => value ?? "";
        public double DoubleValue => value == null ? 0d : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        public long LongValue => value == null ? 0L : Convert.ToInt64(value, CultureInfo.InvariantCulture);
    }
}
