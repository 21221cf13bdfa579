/*
 * Wraps Firebase Remote Config behind static calls. RemoteConfig gathers default values in a
 * dictionary. Update sends those defaults to the SDK, starts a fetch and attaches a completion
 * handler. The typed getters then read values through the SDK. Defaults must be registered before
 * Update, because that is the only place they reach the SDK. Connect and the three-letter wrappers
 * only forward to RemoteConfig.Update or RemoteConfig.ActivateFetched.
 */
using System;
using System.Collections.Generic;
using Firebase.RemoteConfig;
using UnityEngine;

namespace Telretor.Platform{
    public partial class Firebase {
        static public void elo()
        {
            Firebase.RemoteConfig.ActivateFetched();
        }

        public static void elp(){
            Firebase.RemoteConfig.ActivateFetched();
        }
        
        public class iq {
            public static void Login(Action<bool> callback)
            {
            }
            
        }

        public static void Connect() {
            Firebase.RemoteConfig.Update();
        }

        public static void elq() {
            Firebase.RemoteConfig.ActivateFetched();
        }


        public static void elr() {
            Firebase.RemoteConfig.ActivateFetched();
        }

        [Serializable]
        public struct ParametersValue {
            public string key;
            public string value;
        }


        public static void els() {
            Firebase.RemoteConfig.Update();
        }

        public static void elt() {
            Firebase.RemoteConfig.Update();
        }

        [Serializable]
        public struct Settings {
            public List<ParametersValue> defaultValues;
        }
        
        public partial class RemoteConfig {

            /// <summary>
            /// Holds pending defaults keyed by parameter name; entries added after an Update take
            /// effect only at the next Update.
            /// </summary>
            static Dictionary<string, object> defaults = new Dictionary<string, object>();
            
            /// <summary>
            /// Created on the first Update and reused afterwards, although each Update still
            /// attaches a new continuation to its own fetch task.
            /// </summary>
            private static Action<System.Threading.Tasks.Task> fetchCompleted;

            public static double GetDouble(string key) {
                
                return FirebaseRemoteConfig.GetValue(key).DoubleValue;
            }

            public static void Update() {
                FirebaseRemoteConfig.SetDefaults(defaults);
                // A cache expiration of TimeSpan.Zero makes the SDK fetch from the server instead
                // of returning recently cached values.
                var task = FirebaseRemoteConfig.FetchAsync(TimeSpan.Zero);
                if (fetchCompleted == null) {
                    fetchCompleted = OnFetchCompleted;
                }
                
                task.ContinueWith(fetchCompleted);
            }

            public static void Default(string key, object value) {
                
                // Dictionary.Add throws ArgumentException for a key that is already present, so
                // call Default() to clear the dictionary before re-registering a key.
                defaults.Add(key, value);
            }

            public static int GetInt(string key) {
                
                // In C#'s default unchecked context the long is narrowed by wrapping: 4294967297
                // becomes 1, and values above int.MaxValue turn negative.
                return (int) FirebaseRemoteConfig.GetValue(key).LongValue;
            }

            public static float GetFloat(string key) {
                
                // Narrowing to float drops precision; for example, 0.1 comes back as about
                // 0.100000001.
                return (float) FirebaseRemoteConfig.GetValue(key).DoubleValue;
            }

            public static string GetString(string key) {
                
                return FirebaseRemoteConfig.GetValue(key).StringValue;
            }

            /// <summary>
            /// Empties only the local dictionary; the SDK sees the change at the next Update's
            /// SetDefaults.
            /// </summary>
            public static void Default() {
                defaults.Clear();
            }
        }

        public static void elu() {
            Firebase.RemoteConfig.Update();
        }
 

        public static void elv() {
            Firebase.RemoteConfig.Update();
        }

        public static void elw() {
            Firebase.RemoteConfig.Update();
        }

        public static void elx() {
            Firebase.RemoteConfig.Update();
        }

        public static void ely() {
            Firebase.RemoteConfig.ActivateFetched();
        }

        public static void elz() {
            Firebase.RemoteConfig.Update();
        }

        public static void ema() {
            Firebase.RemoteConfig.ActivateFetched();
        }
    }
}
