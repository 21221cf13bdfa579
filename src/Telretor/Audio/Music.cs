/*
 * Gates game audio on an on/off flag that is saved in Storage and shared as a static field.
 * CurrentState is read from Storage when the class loads. ChangeState flips it through OnEnable or
 * OnDisable, which unpause or pause every AudioSource found, then writes the new value back and
 * saves it. Play and Fade do nothing unless the flag is ENABLE, while Stop always acts. Fade ramps
 * volume with a DOTween sequence and then hands the source to a callback.
 */
using DG.Tweening;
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
        /// The stored int is cast without a check, so a value matching neither member hits the
        /// switch's default case in ChangeState, and the same value is saved back.
        /// </summary>
        public static Music.State CurrentState = ((Music.State)Storage.GetInt("states.music"));


        public Music()
        {
        }

        public static void OnEnable()
        {
            Music.CurrentState = Music.State.ENABLE;
            // FindObjectsOfTypeAll also returns sources on inactive objects, so those are unpaused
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
                default:
                    break;
            }
            // This save runs only after the toggle, so the stored value always matches the state
            // just applied.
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
            // Any state other than ENABLE, even a stored value outside the enum, blocks playback.
            if (Music.CurrentState != State.ENABLE)
            {
                return;
            }
            audio.volume = (float)volume;
            audio.pitch = (float)pitch;
            audio.Play();
        }

        public static void Play(Node node, AudioSource audio)
        {
            if (Music.CurrentState != State.ENABLE)
            {
                return;
            }
            // The node's position is copied before playing, so positional audio comes from the
            // node, while volume and pitch are left as they were.
            audio.transform.position = node.transform.position;
            audio.Play();
        }

        public static void Stop(AudioSource audio)
        {
            // No state check here, so stopping works even while music is disabled.
            audio.Stop();
        }

        public static void Fade(AudioSource audio, double duration, double currenVal, double finalVal, Action<AudioSource> act)
        {
            if (Music.CurrentState != State.ENABLE)
            {
                return;
            }
            if (!audio.isPlaying)
            {
                // This sets volume to 1.0, but the next line replaces it with the fade's start
                // value.
                Play(audio, 1.0, 1.0);
            }
            audio.volume = (float)currenVal;
            Sequence sequence = DOTween.Sequence();
            Tweener tweener = DOTween.To(delegate (float x)
            {
                audio.volume = x;
            }, (float)currenVal, (float)finalVal, (float)duration).SetEase(Ease.InOutSine);
            sequence.Append(tweener);
            // This runs after the tween ends. For example, with duration 2 and volume 0 to 1,
            // volume rises over two seconds, then act(audio) is called.
            sequence.AppendCallback(delegate
            {
                act(audio);
            });
        }
    }
}
