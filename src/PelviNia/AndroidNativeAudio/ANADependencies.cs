/*
 * Supports native Android music playback from Unity. A MonoBehaviour forwards app pause and resume
 * to ANAMusic, a record holds a Java MediaPlayer with its id and flags, and a Java proxy turns
 * playback completion into a C# callback.
 */
using System;
using UnityEngine;

namespace PelviNia.AndroidNativeAudio
{
    public class ANAMusicBackgroundPause : MonoBehaviour
    {
        /// <summary>
        /// Unity passes true when the app pauses and false when it resumes.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            ANAMusic.OnApplicationPause(pauseStatus);
        }
    }
    public class AndroidMediaPlayer
    {
        public UnityEngine.AndroidJavaObject MediaPlayer;
        public int MusicId;
        public bool Loop;
        public bool Paused;
        public bool Released;
        public AndroidMediaPlayer(UnityEngine.AndroidJavaObject mediaPlayer, int musicId, bool loop) 
        {
            MediaPlayer = mediaPlayer;
            MusicId = musicId;
            Loop = loop;
            Paused = false;
            Released = false;
        }
    }
    public class OnCompletionListener : UnityEngine.AndroidJavaProxy
    {
        public Action<int> Callback;
        public OnCompletionListener(Action<int> callback):base("android.media.MediaPlayer$OnCompletionListener")
        {
            Callback = callback;
        }
        /// <summary>
        /// The lowercase name must match the Java interface method, since the proxy dispatches by
        /// name; the callback gets the player's audio session id.
        /// </summary>
        void onCompletion(UnityEngine.AndroidJavaObject mediaPlayer)
        {
            Callback(mediaPlayer.Call<int>("getAudioSessionId"));
        }
    }
}
