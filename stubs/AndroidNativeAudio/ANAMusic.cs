// Stand-in for the Android Native Audio plugin's ANAMusic (music on Android's MediaPlayer).
// No device here: it keeps whether the application is paused.
namespace PelviNia.AndroidNativeAudio
{
    public static class ANAMusic
    {
        public static bool applicationPaused;

        public static void OnApplicationPause(bool pauseStatus)
        {
            applicationPaused = pauseStatus;
        }
    }
}
