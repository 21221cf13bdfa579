using UnityEngine;

namespace Telretor.Audio
{
    /// <summary>
    /// Sound effects, switched on and off like Music; the choice is saved under "states.sound"
    /// (0 = ENABLE). A volume or pitch below 0 leaves the source's own value.
    /// </summary>
    public class Sound
    {
        public enum State
        {
            ENABLE,
            DISABLE
        }

        public static Sound.State CurrentState = ((Sound.State)Storage.GetInt("states.sound"));

        public static State ChangeState()
        {
            CurrentState = CurrentState == State.ENABLE ? State.DISABLE : State.ENABLE;
            Storage.SetInt("states.sound", (int)CurrentState);
            Storage.Save();
            return CurrentState;
        }

        public static void Play(AudioSource audio, double volume = -1.0, double pitch = -1.0)
        {
            if (CurrentState != State.ENABLE)
            {
                return;
            }
            if (volume >= 0.0)
            {
                audio.volume = (float)volume;
            }
            if (pitch >= 0.0)
            {
                audio.pitch = (float)pitch;
            }
            audio.Play();
        }

        public static void Stop(AudioSource audio)
        {
            audio.Stop();
        }
    }
}
