/*
 * Builds analytics events for songs, sharing, in-app purchases, ads, items, A/B tests, currency
 * income and screen views, each as an event name plus a string-to-string property dictionary.
 * Every nested helper hands its dictionary to Tracker.Core.Send, which reads the tracker settings
 * and forwards the same event through SendTo once per enabled backend, Firebase first and then
 * Unity. Core also accepts a single name/message pair, which it wraps into a one-entry dictionary
 * keyed by the event name. No state is kept between calls, and the backend flags are re-read on
 * each check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Firebase;
using Firebase.Analytics;

namespace Telretor.Platform
{
    public partial class Tracker
    {
        /// <summary>
        /// Two on/off flags, one per analytics backend; Core.Send reads flags of the same names
        /// from Telretor.Settings.GetTrackerSettings() to decide which backends get each event.
        /// </summary>
        [Serializable]        
        public class Settings
        {
            public bool firebase;
            public bool unity;
        }

        public class Song
        {
            /// <summary>
            /// The event name is the enum value's name from ToString. Song name and unlock type are
            /// lowercased, so a null for either throws before anything is sent.
            /// </summary>
            public static void Send(SongFireEvent song_event, string song_id, string song_name, string unlock_type, string song_time = "")
            {
                Dictionary<string, String> properties = new Dictionary<string, string>();
                properties.Add("song_id", song_id);
                properties.Add("song_name", song_name.ToLower());
                properties.Add("unlock_type", unlock_type.ToLower());
                // song_time is optional: with the default "" the key is left out, e.g. Send(e,
                // "7", "Intro", "Free") yields three properties. A null song_time throws on Length
                // here, unlike Ads.Send, which checks for null.
                if (song_time.Length > 0)
                {
                    properties.Add("song_time", song_time);
                }

                Tracker.Core.Send(song_event.ToString(), properties);
            }
            /// <summary>
            /// Unlike Send, song_time is always included even when empty, and score and currency
            /// are passed through unchanged under the fixed event name song_result.
            /// </summary>
            public static void SongResult( string song_id, string song_name, string unlock_type, string song_time, string score, string currency )
            {
                Dictionary<string, String> properties = new Dictionary<string, string>();
                properties.Add("song_id", song_id);
                properties.Add("song_name", song_name.ToLower());
                properties.Add("unlock_type", unlock_type.ToLower());
                properties.Add("song_time", song_time);
                properties.Add("score", score);
                properties.Add("currency", currency);

                Tracker.Core.Send("song_result", properties);
            }

            /// <summary>
            /// Same lowercasing as Send, so null song_name or unlock_type throws; all five keys are
            /// always present under the fixed event name song_fail.
            /// </summary>
            public static void SongFail(string song_id, string song_name, string unlock_type, string song_time, string song_obstacle )
            {
                Dictionary<string, String> properties = new Dictionary<string, string>();
                properties.Add("song_id", song_id);
                properties.Add("song_name", song_name.ToLower());
                properties.Add("unlock_type", unlock_type.ToLower());
                properties.Add("song_time", song_time);
                properties.Add("song_obstacle", song_obstacle);

                Tracker.Core.Send("song_fail", properties);
            }
        }
        public class Share
        {
            /// <summary>
            /// Takes no arguments, so every one of the four keys carries the literal "n/a" rather
            /// than any song data.
            /// </summary>
            public static void Send()
            {
                Dictionary<string, String> properties = new Dictionary<string, string>();
                properties.Add("app", "n/a");
                properties.Add("song_name", "n/a");
                properties.Add("song_id", "n/a");
                properties.Add("song_type", "n/a");

                Tracker.Core.Send("share", properties);
            }
        }
        public class Iap
        {
            /// <summary>
            /// Sent with an empty property dictionary, so only the event name reaches the backends.
            /// </summary>
            public static void IapImpression()
            {
                Dictionary<string, String> properties = new Dictionary<string, String>();

                Tracker.Core.Send("iap_impression", properties);
            }
            public static void IapClick( string item_name, string item_id, string item_value )
            {
                Dictionary<string, String> properties = new Dictionary<string, String>();
                properties.Add("item_name", item_name);
                properties.Add("item_id", item_id);
                properties.Add("item_value", item_value);

                Tracker.Core.Send("iap_click", properties);
            }
        }
        public class Ads
        {
            public static void Send(AdsEvent event_name, string reward = "")
            {
                Dictionary<string, String> properties = new Dictionary<string, String>();
                // Both a null and an empty reward skip the key, so a plain Send(event) produces an
                // event with no properties.
                if (reward != null && reward.Length > 0)
                {
                    properties.Add("reward", reward);
                }

                Tracker.Core.Send(event_name.ToString(), properties );
            }
        }
        public class Item
        {
            public static void ItemUsage( string item_name, string item_type, string item_id )
            {
                // A null or empty name falls back to the id, e.g. ("", "skin", "hat_01") reports
                // item_name "hat_01".
                if( item_name == null || item_name.Length <= 0)
                {
                    item_name = item_id;
                }

                Dictionary<string, String> properties = new Dictionary<string, String>();
                properties.Add("item_name", item_name);
                properties.Add("item_type", item_type);
                properties.Add("item_id", item_id);

                // item_name String
                // item_type String
                // item_id String 

                Tracker.Core.Send("item_usage", properties);
            }
            public static void ItemBuy( ItemEvent item_event, string item_name, string item_type, string item_id, int item_value = -1 )
            {
                if (item_name == null || item_name.Length <= 0)
                {
                    item_name = item_id;
                }
                Dictionary<string, String> properties = new Dictionary<string, String>();
                properties.Add("item_name", item_name);
                properties.Add("item_type", item_type);
                properties.Add("item_id", item_id);
                // The default -1 is sent as the string "-1". The enum name of item_event goes
                // under item_reason, while the event name itself is always item_buy.
                properties.Add("item_value", item_value.ToString());
                properties.Add("item_reason", item_event.ToString());
                // item_name String
                // item_type String
                // item_id String 

                Tracker.Core.Send("item_buy", properties);
            }
        }

        public partial class Core
        {
            /// <summary>
            /// Routes to the one backend the caller picks, bypassing the settings flags. The track
            /// name is both the event name and the only property key, e.g. Send(t, "level", "3")
            /// sends event "level" with {"level": "3"}.
            /// </summary>
            public static void Send(TrackType track_type, string track_name, string message)
            {
                Dictionary<string, String> properties = new Dictionary<string, string>();
                properties.Add(track_name, message);
                SendTo(track_type, track_name, properties);
            }
            /// <summary>
            /// Each flag is checked on its own, so with both on, the same dictionary instance goes
            /// to SendTo twice; with neither on, nothing is sent.
            /// </summary>
            public static void Send(string name, Dictionary<string, String> properties)
            {
                if (Telretor.Settings.GetTrackerSettings().firebase)
                {
                    SendTo(TrackType.FIREBASE, name, properties);
                }
                if (Telretor.Settings.GetTrackerSettings().unity)
                {
                    SendTo(TrackType.UNITY, name, properties);
                }
            }
            /// <summary>
            /// Applies the same settings gate to a single name/message pair, delegating to the
            /// TrackType overload once per enabled backend.
            /// </summary>
            public static void Send(string track_name, string message)
            {
                if (Telretor.Settings.GetTrackerSettings().firebase)
                {
                    Send(TrackType.FIREBASE, track_name, message);
                }
                if (Telretor.Settings.GetTrackerSettings().unity)
                {
                    Send(TrackType.UNITY, track_name, message);
                }
            }
            /// <summary>
            /// The enum name becomes both the event name and the property key; with the default
            /// message the value is an empty string rather than the key being dropped.
            /// </summary>
            public static void Send( FireEvent track_name, string message = "" )
            {
                if (Telretor.Settings.GetTrackerSettings().firebase)
                {
                    Send(TrackType.FIREBASE, track_name.ToString(), message);
                }
                if (Telretor.Settings.GetTrackerSettings().unity)
                {
                    Send(TrackType.UNITY, track_name.ToString(), message);
                }
            }
        }

        public static class ABTesting
        {
            /// <summary>
            /// All three values are sent unchanged under the fixed event name abtesting, and
            /// nothing is lowercased here.
            /// </summary>
            public static void Send( string name, string sample, string description )
            {
                Dictionary<string, String> properties = new Dictionary<string, string>();
                properties.Add("name", name);
                properties.Add("sample", sample);
                properties.Add("description", description);

                Tracker.Core.Send("abtesting", properties);
            }
        }

        public static class CurrencyIncome
        {
            /// <summary>
            /// Both the source enum name and the amount are sent as strings, e.g. item_value 50
            /// becomes "50".
            /// </summary>
            public static void Send(CurrencyIncomeType item_source, int item_value )
            {
                Dictionary<string, String> properties = new Dictionary<string, string>();
                properties.Add("item_source", item_source.ToString());
                properties.Add("item_value", item_value.ToString());

                Tracker.Core.Send("currency_income", properties);
            }
        }
        
        public static class ScreenView
        {
            /// <summary>
            /// Sends event "screen" with an empty dictionary, so no screen identifier is attached.
            /// </summary>
            public static void Send()
            {
                Dictionary<string, String> properties = new Dictionary<string, string>();
                Tracker.Core.Send("screen", properties);
            }
        }
    }
}
