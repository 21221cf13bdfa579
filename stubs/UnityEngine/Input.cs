// Stand-in for Unity's UnityEngine.Input and Screen (engine not available here). Set by the host through Engine.
namespace UnityEngine
{
    public static class Input
    {
        static bool held, downPending, upPending, down, up;

        public static Vector3 mousePosition { get; private set; }
        // Only the primary button (0) exists on a touch screen.
        public static bool GetMouseButton(int button) => button == 0 && (held || down);
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        internal static void Set(Vector3 position, bool pressed)
        {
            mousePosition = position;
            if (pressed && !held) downPending = true;
            if (!pressed && held) upPending = true;
            held = pressed;
        }

        internal static void BeginFrame()
        {
            down = downPending;
            up = upPending;
            downPending = upPending = false;
        }

        internal static void Reset()
        {
            held = downPending = upPending = down = up = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }
}
