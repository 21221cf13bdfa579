using Telretor.Application;
using UnityEngine;

// Boots a fresh game through the start, as the host does, and runs its first second.
static class TestGame
{
    public static Controller Boot()
    {
        Engine.Reset();
        Controller c = Start.Run();
        Engine.Seconds(1f);
        return c;
    }
}
