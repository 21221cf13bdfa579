using System.Threading.Tasks;
using Firebase.RemoteConfig;

namespace Telretor.Platform
{
    public partial class Firebase
    {
        public partial class RemoteConfig
        {
            /// <summary>
            /// The fetch callback of Update: a fetch that went through is made active.
            /// </summary>
            private static void OnFetchCompleted(Task task)
            {
                if (!task.IsFaulted && !task.IsCanceled)
                {
                    ActivateFetched();
                }
            }

            /// <summary>
            /// Makes the last fetched values the ones GetValue answers from.
            /// </summary>
            public static void ActivateFetched()
            {
                FirebaseRemoteConfig.ActivateFetched();
            }
        }
    }
}
