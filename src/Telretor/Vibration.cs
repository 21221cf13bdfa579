using UnityEngine;

namespace Telretor
{
    /// <summary>
    /// The phone's vibrator (through Android's Vibrator service), switched on and off by the
    /// player; the choice is saved under "states.vibration" (0 = ENABLE).
    /// </summary>
    public class Vibration
    {
        public enum State
        {
            ENABLE,
            DISABLE
        }

        // The pulses the game plays; the value is the length in milliseconds.
        public enum Vibrations
        {
            MSG_1 = 40,
            MSG_2 = 60,
            notifySuccess = 50,
            heavily = 100,
            notifyError = 200
        }

        public static Vibration.State CurrentState = ((Vibration.State)Storage.GetInt("states.vibration"));

        public static State ChangeState()
        {
            CurrentState = CurrentState == State.ENABLE ? State.DISABLE : State.ENABLE;
            Storage.SetInt("states.vibration", (int)CurrentState);
            Storage.Save();
            return CurrentState;
        }

        public static void Vibrate(Vibrations vibration)
        {
            if (CurrentState != State.ENABLE || !Support())
            {
                return;
            }
            GetVibrator().Call("vibrate", (long)vibration);
        }

        public static bool Support()
        {
            return GetVibrator().Call<bool>("hasVibrator");
        }

        private static AndroidJavaObject GetVibrator()
        {
            AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            return activity.Call<AndroidJavaObject>("getSystemService", "vibrator");
        }
    }
}
