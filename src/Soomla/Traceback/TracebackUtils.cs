/*
 * Static logging helpers that put the caller's tag in front of each message and send it to Unity's
 * console. Errors and warnings always print. Debug messages print only when the build is a debug
 * build, and that check is made once and then cached.
 */
using UnityEngine;

namespace Soomla.Traceback
{
    public static class TracebackUtils
    {
        private static bool ms_printDebug;
        private static bool ms_isCheckingDebug;

		public static void LogDebug(string who, string what)
		{
			// The debug-build check runs only on the first call. If it throws, debug output stays
			// on for the rest of the run.
			if (!ms_isCheckingDebug) {
				try {
					ms_printDebug = UnityEngine.Debug.isDebugBuild;
				} catch (System.Exception ex) {
					// Fail safe
					ms_printDebug = true;
                    Debug.Log(string.Format("{0} {1}", who, ex.Message));
				}
				ms_isCheckingDebug = true;
			}

			if(ms_printDebug) {
				Debug.Log (string.Format("{0} {1}", who, what));
			}
		}


        public static void LogError(string who, string what)
       	{
           	Debug.LogError(string.Format("{0} {1}", who, what));
        }

        public static void LogWarning(string who, string what)
        {
           	Debug.LogWarning(string.Format("{0} {1}", who, what));
        }

       	public static string GetClassName(object obj)
        {
           	return obj.GetType().Name;
        }
    }
}
