/*
 * Reports the device's connection type. It asks a Java object through Unity's AndroidJavaObject
 * for an int and casts that int to Connection. Status creates the object, calls its Status method
 * and disposes it through using. The other Connection-returning methods build objects from other
 * class names and call other methods, without disposing them.
 */
using System.Runtime.InteropServices;
using UnityEngine;

namespace Telretor.Platform{
    public class Internet{
        /// <summary>
        /// The cast depends on this order (0 NONE, 1 WIFI, 2 CARRIER); any other int gives an
        /// unnamed enum value, not an exception.
        /// </summary>
        public enum Connection{
            NONE,
            WIFI,
            CARRIER
        }
        /// <summary>
        /// "__Internal" binds to a function that is linked into the app binary itself, not to a
        /// separate library.
        /// </summary>
        [DllImport("__Internal", EntryPoint = "Internet_Status")] private static extern int NativeStatus();

        public static Connection emz()
        {
            return (Connection) new AndroidJavaObject("video_ads_").Call<int>("\"   Link Text: \"");
        }

        public static Connection ena()
        {
            return (Connection) new AndroidJavaObject("cryptotest_float", new object[1]).Call<int>("isInterstitialReady");
        }

        public static Connection enb()
        {
            return (Connection) new AndroidJavaObject("com.gmg.media.Media").Call<int>("gender");
        }

        public static Connection enc()
        {
            return (Connection) new AndroidJavaObject("DEVELOPER_ERROR").Call<int>("()Z", new object[1]);
        }

        public static Connection end()
        {
            return (Connection) new AndroidJavaObject("Come back to ").Call<int>("com/google/android/gms/games/Games");
        }

        public static Connection Status()
        {
            using (AndroidJavaObject internet = new AndroidJavaObject("com.gmg.internet.Internet"))
            {
                return (Connection) internet.Call<int>("Status");
            }
        }
    }
}
