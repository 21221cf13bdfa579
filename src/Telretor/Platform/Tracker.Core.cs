using System.Collections.Generic;
using Firebase.Analytics;
using UnityEngine.Analytics;

namespace Telretor.Platform
{
    public enum TrackType
    {
        FIREBASE,
        UNITY
    }

    public enum FireEvent
    {
        Ad
    }

    // The event names of Tracker.Ads.Send (the member name is the event sent).
    public enum AdsEvent
    {
        bad_click,
        fad_click,
        rad_click,
        rad_finish,
        bad_impression,
        fad_impression,
        rad_impression
    }

    // No file names a member of these three yet; their member names become event names/values.
    public enum SongFireEvent
    {
    }

    public enum ItemEvent
    {
    }

    public enum CurrencyIncomeType
    {
    }

    public partial class Tracker
    {
        public partial class Core
        {
            /// <summary>
            /// Hands one event with its properties to the analytics service named by track_type.
            /// </summary>
            private static void SendTo(TrackType track_type, string track_name, Dictionary<string, string> properties)
            {
                switch (track_type)
                {
                    case TrackType.FIREBASE:
                        List<Parameter> parameters = new List<Parameter>();
                        foreach (KeyValuePair<string, string> property in properties)
                        {
                            parameters.Add(new Parameter(property.Key, property.Value));
                        }
                        FirebaseAnalytics.LogEvent(track_name, parameters.ToArray());
                        break;
                    case TrackType.UNITY:
                        Dictionary<string, object> data = new Dictionary<string, object>();
                        foreach (KeyValuePair<string, string> property in properties)
                        {
                            data.Add(property.Key, property.Value);
                        }
                        Analytics.CustomEvent(track_name, data);
                        break;
                }
            }
        }
    }
}
