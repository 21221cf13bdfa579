// Stand-in for Unity's UnityEngine.Time (engine not available here). Advanced by Engine.Frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static double m_time;
        static float m_timeScale = 1f;

        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time => (float)m_time;
        public static int frameCount { get; internal set; }
        public static float timeScale { get => m_timeScale; set => m_timeScale = value < 0f ? 0f : value; }
    }
}
