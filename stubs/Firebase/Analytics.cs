// Stand-in for Firebase Analytics' FirebaseAnalytics and Parameter (Firebase SDK not available here).
// The events are kept in Logged (the stand-in's own) instead of going to the server.
using System.Collections.Generic;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static readonly List<(string Name, Dictionary<string, string> Parameters)> Logged = new List<(string, Dictionary<string, string>)>();

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (Parameter p in parameters) values[p.name] = p.value;
            Logged.Add((name, values));
        }
    }

    public class Parameter
    {
        internal readonly string name;
        internal readonly string value;

        public Parameter(string parameterName, string parameterValue)
        {
            name = parameterName;
            value = parameterValue;
        }
    }
}
