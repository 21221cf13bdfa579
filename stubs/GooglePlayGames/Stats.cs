// Stand-in for the Google Play Games plugin's Com.Google.Android.Gms.Games.Stats wrappers.
using System;
using Google.Developers;

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result { }

    public interface PlayerStats { }

    public class PlayerStatsObject : JavaObjWrapper, PlayerStats
    {
        public PlayerStatsObject(IntPtr ptr) : base(ptr) { }
    }
}
