/*
 * Adapts two Android media listener interfaces to C# callbacks. Each class extends
 * AndroidJavaProxy and passes a Java interface name to its base constructor, so an instance can be
 * handed to a Java SoundPool or MediaPlayer as that listener. Unity routes each Java interface
 * call to the method here with the same name, which forwards one int to the Action supplied at
 * construction.
 */
using UnityEngine;
using System;

namespace PelviNia.AndroidNativeAudio
{
    public class OnLoadCompleteListener : AndroidJavaProxy
    {
        /// <summary>
        /// Public and set by the constructor; it is invoked without a null check, so a null
        /// callback throws NullReferenceException when Java calls back.
        /// </summary>
        public System.Action<int> action;

        /// <summary>
        /// The '$' form is the JNI binary name of the nested Java interface
        /// SoundPool.OnLoadCompleteListener.
        /// </summary>
        public OnLoadCompleteListener(System.Action<int> cb) : base("android.media.SoundPool$OnLoadCompleteListener")
        {
            action = cb;
        }
        /// <summary>
        /// Matches the Java method onLoadComplete(SoundPool, int, int). Only sampleId is forwarded
        /// and status is dropped, so the callback runs the same way for successful and failed
        /// loads.
        /// </summary>
        void onLoadComplete(AndroidJavaObject soundPool, int sampleId, int status)
        {
            action(sampleId);
        }
        void onLoadCompleteCompat(AndroidJavaObject soundPool, int sampleId, int status)
        {
            action(sampleId);
        }
        void onLoadCompleteGeneric(AndroidJavaObject soundPool, int sampleId, int status)
        {
            action(sampleId);
        }
        void OnLoadComplete(AndroidJavaObject soundPool, int sampleId, int status)
        {
            action(sampleId);
        }
        void Onloadcompletelistenercompatandroidmediasoundpoolonloadcompletelistener(AndroidJavaObject soundPool, int sampleId, int status)
        {
            action(sampleId);
        }
        void Onloadcompletelistenergenericg(AndroidJavaObject soundPool, int sampleId, int status)
        {
            action(sampleId);
        }

        void compatandroidmediasoundpoolonloadcompletelistenerOnLoadComplete(AndroidJavaObject soundPool, int sampleId, int status)
        {
            action(sampleId);
        }
    }

    /// <summary>
    /// Each handler here forwards not the player itself but an int obtained by calling a Java
    /// method on it through Call&lt;int&gt;.
    /// </summary>
    public class OnPreparedListener : AndroidJavaProxy
    {
        public System.Action<int> action;
        void AAlscommonEvaluationpreparedlistenerAPSPreparedListener(AndroidJavaObject mediaPlayer)
        {
            action(mediaPlayer.Call<int>("Balls/"));
        }

        void ANAMusicgetCurrentPosition(AndroidJavaObject mediaPlayer)
        {
            action(mediaPlayer.Call<int>("ANA Music: getCurrentPosition("));
        }

        void ANAMusicget_audio_session_id(AndroidJavaObject mediaPlayer)
        {
            action(mediaPlayer.Call<int>("missions.{0}", new object[1]));
        }

        public OnPreparedListener(System.Action<int> cb) : base("android.media.MediaPlayer$OnPreparedListener")
        {
            action = cb;
        }

        void Onpreparedlistenerandroidmediamediaplayeronprepared(AndroidJavaObject mediaPlayer)
        {
            action(mediaPlayer.Call<int>("Play In Background: False", new object[1]));
        }

        void SoomlaUNITYinit_traceback(AndroidJavaObject mediaPlayer)
        {
            action(mediaPlayer.Call<int>("SOOMLA/UNITY Initializing Traceback with auto uid", new object[1]));
        }

        void aosp_mirrorandroidmediaMediaPlayerOnPrepared(AndroidJavaObject mediaPlayer)
        {
            action(mediaPlayer.Call<int>("present.time.elapsed"));
        }

        /// <summary>
        /// Forwards the prepared player's audio session id, read through JNI with
        /// getAudioSessionId.
        /// </summary>
        void getaudiosession(AndroidJavaObject mediaPlayer)
        {
            action(mediaPlayer.Call<int>("getAudioSessionId"));
        }

        /// <summary>
        /// Named to match MediaPlayer.OnPreparedListener.onPrepared(MediaPlayer), the method Java
        /// invokes when preparation finishes.
        /// </summary>
        void onPrepared(AndroidJavaObject mediaPlayer)
        {
            action(mediaPlayer.Call<int>("versionCode"));
        }

        void onpreoaredlistenerstartRecord(AndroidJavaObject mediaPlayer)
        {
            action(mediaPlayer.Call<int>("store.element.{0}.{1}.state"));
        }

        void preparedlistenerandroidmediaMediaPlayehelpPrepared(AndroidJavaObject mediaPlayer)
        {
            action(mediaPlayer.Call<int>("values.games"));
        }

        void set_playback_speed(AndroidJavaObject mediaPlayer)
        {
            action(mediaPlayer.Call<int>("AndroidNativeAudio: setRate(", new object[1]));
        }

        void sfjavaandroidmediaMediaPlayerOnPrepared(AndroidJavaObject mediaPlayer)
        {
            action(mediaPlayer.Call<int>("wheel.time", new object[1]));
        }
    }
}
