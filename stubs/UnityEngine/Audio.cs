// Stand-in for Unity's AudioSource and AudioClip (engine not available here). A playing source keeps its time; nothing is heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        bool playing, paused;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public float time { get; set; }
        public bool isPlaying => playing && !paused && isActiveAndEnabled;

        public void Play()
        {
            playing = true;
            paused = false;
            time = 0f;
        }
        public void Pause() => paused = playing;
        public void UnPause() => paused = false;
        public void Stop()
        {
            playing = paused = false;
            time = 0f;
        }

        // Audio runs on real time, not on Time.timeScale. The clips' lengths are not known here, so a source plays until stopped.
        internal static void Step(List<AudioSource> sources)
        {
            foreach (var s in sources) if (s.isPlaying) s.time += Time.unscaledDeltaTime * s.pitch;
        }
    }
}
