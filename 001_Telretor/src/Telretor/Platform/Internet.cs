using System.Runtime.InteropServices;
using UnityEngine;

namespace Telretor.Platform{
    public class Internet{
        /// <summary>
        /// The numeric order matters: Status results are cast straight to this enum, so 0 maps to
        /// NONE, 1 to WIFI and 2 to CARRIER.
        /// </summary>
        public enum it{
            NONE,
            WIFI,
            CARRIER
        }
        [DllImport("__Internal", EntryPoint = "Internet_Status")] private static extern int NativeStatus();

        public static it emz()
        {
            return (it) new AndroidJavaObject("video_ads_").Call<int>("\"   Link Text: \"");
        }

        public static it ena()
        {
            return (it) new AndroidJavaObject("cryptotest_float", new object[1]).Call<int>("isInterstitialReady");
        }

        public static it enb()
        {
            return (it) new AndroidJavaObject("com.gmg.media.Media").Call<int>("gender");
        }

        public static it enc()
        {
            return (it) new AndroidJavaObject("DEVELOPER_ERROR").Call<int>("()Z", new object[1]);
        }

        public static it end()
        {
            return (it) new AndroidJavaObject("Come back to ").Call<int>("com/google/android/gms/games/Games");
        }

        /// <summary>
        /// Works only on Android, where the Java class must exist. An int outside 0 to 2 becomes an
        /// unnamed enum value.
        /// </summary>
        public static it Status()
        {
            using (AndroidJavaObject internet = new AndroidJavaObject("com.gmg.internet.Internet"))
            {
                return (it) internet.Call<int>("Status");
            }
        }
    }
}
