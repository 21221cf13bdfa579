using DG.Tweening;
using Telretor.Audio;
using System;
using UnityEngine;

namespace Telretor.Audio
{
    public class Music
    {
        public enum State
        {
            ENABLE,
            DISABLE
        }


        /// <summary>
        /// Read once when the class is first used; a stored 0 means ENABLE.
        /// </summary>
        public static Music.State CurrentState = ((Music.State)Storage.GetInt("states.music"));


        public Music()
        {
        }

        public static void OnEnable()
        {
            Music.CurrentState = Music.State.ENABLE;
            // FindObjectsOfTypeAll also returns sources on inactive objects, so those are resumed
            // too.
            AudioSource[] array = Resources.FindObjectsOfTypeAll(typeof(AudioSource)) as AudioSource[];
            for (int i = 0; i < array.Length; i++)
            {
                AudioSource audioSource = array[i];
                audioSource.UnPause();
            }
        }

        public static State ChangeState()
        {
            switch (Music.CurrentState)
            {
                case State.ENABLE:
                    OnDisable();
                    break;
                case State.DISABLE:
                    OnEnable();
                    break;
                // An out-of-range state changes nothing here but is still written back below.
                default:
                    break;
            }
            // Saved right away so the choice survives into the next session.
            Storage.SetInt("states.music", (int)Music.CurrentState);
            Storage.Save();
            return Music.CurrentState;
        }

        public static void OnDisable()
        {
            Music.CurrentState = Music.State.DISABLE;
            AudioSource[] array = Resources.FindObjectsOfTypeAll(typeof(AudioSource)) as AudioSource[];
            foreach (AudioSource audioSource in array)
            {
                audioSource.Pause();
            }
        }

        public static void Play(AudioSource audio, double volume = 1.0, double pitch = 1.0)
        {
            State state = Music.CurrentState;
            // ENABLE is 0, so any other stored value, even one outside the enum, blocks playback.
            if (state != 0)
            {
                return;
            }
            audio.volume = (float)volume;
            audio.pitch = (float)pitch;
            audio.Play();
        }

        public static void Play(Node node, AudioSource audio)
        {
            State state = Music.CurrentState;
            if (state != 0)
            {
                return;
            }
            audio.transform.position = new Vector3(node.transform.position.x, node.transform.position.y, node.transform.position.z);
            audio.Play();
        }

        public static void Stop(AudioSource audio)
        {
            audio.Stop();
        }

        public static void Fade(AudioSource a, double t, double currenVal, double finalVal, Action<AudioSource> act)
        {
            State state = Music.CurrentState;
            if (state != 0)
            {
                return;
            }
            if (!a.isPlaying)
            {
                // Play sets both pitch and volume to 1; volume is overwritten next, but pitch
                // stays 1.
                Play(a, 1.0, 1.0);
            }
            a.volume = (float)currenVal;
            Sequence sequence = DOTween.Sequence();
            Tweener tweener = DOTween.To(delegate (float x)
            {
                a.volume = x;
            }, (float)currenVal, (float)finalVal, (float)t).SetEase(Ease.InOutSine);
            sequence.Append(tweener);
            // Runs only after the tween finishes, handing back the same source.
            sequence.AppendCallback(delegate
            {
                act(a);
            });
        }
    }
}
