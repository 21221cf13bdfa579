// Stand-in for the AppsFlyer Unity SDK's AppsFlyer class (attribution SDK not available here).
// The events are kept in Tracked (the stand-in's own) instead of going to the server.
using System.Collections.Generic;

public static class AppsFlyer
{
    public static readonly List<(string Name, Dictionary<string, string> Values)> Tracked = new List<(string, Dictionary<string, string>)>();

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Tracked.Add((eventName, new Dictionary<string, string>(eventValues)));
    }
}
