using System.Linq;
using GooglePlayGames;
using Telretor.Application;
using UnityEngine;

// Boots a fresh game through the start, as the host does, signed out of Play Games, and runs its first second.
static class TestGame
{
    public static Controller Boot()
    {
        Engine.Reset();
        PlayGamesPlatform.Instance.SignOut();
        Controller c = Start.Run();
        Engine.Seconds(1f);
        return c;
    }

    // Runs the seconds in long frames (a frame after boot is slow).
    public static void Wait(float seconds, float step = 0.1f)
    {
        for (int i = 0; i < (int)System.Math.Round(seconds / step); i++)
        {
            Engine.Frame(step);
        }
    }

    static bool Under(Transform t, Transform root) => t != null && (t == root || Under(t.parent, root));

    // The texts of the active objects under the node.
    public static string[] Texts(Component node) => Engine.ActiveObjects().Where(g => Under(g.transform, node.transform)).SelectMany(Engine.Texts).ToArray();
}
