namespace Telretor.Platform
{
    public enum CountType
    {
        pro_bad_click,
        pro_fad_click,
        pro_rad_click,
        pro_rad_finish,
        pro_bad_imp,
        pro_fad_imp,
        pro_rad_imp
    }

    /// <summary>
    /// Counts each kind of ad event over all sessions (saved values "counters.{type}") and
    /// reports the new count to the tracker under the type's name.
    /// </summary>
    public static class TrackCounter
    {
        public static void OnCounter(CountType type)
        {
            string key = "counters." + type;
            int count = Storage.GetInt(key) + 1;
            Storage.SetInt(key, count);
            Tracker.Core.Send(type.ToString(), count.ToString());
        }
    }
}
