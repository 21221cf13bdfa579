/*
 * Wraps a Java player-stats load result, calling its Java methods by name and type signature and
 * wrapping each returned object pointer in a new C# object.
 */
using System;
using UnityEngine;
using Google.Developers;

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject : JavaObjWrapper, 
		Stats_LoadPlayerStatsResult, Com.Google.Android.Gms.Common.Api.Result
	{
		
		private const string CLASS_NAME = "com/google/android/gms/games/stats/Stats$LoadPlayerStatsResult";
		
		public Com.Google.Android.Gms.Common.Api.Status getStatus(  )
		{
			// The signature describes a no-argument method returning a Status object.
			return new Com.Google.Android.Gms.Common.Api.Status(InvokeCall<System.IntPtr>("getStatus", "()Lcom/google/android/gms/common/api/Status;", new System.Object[0] {}));
		}
		
		
		public Stats_LoadPlayerStatsResultObject( System.IntPtr ptr ) : base(ptr) {}
		
		public PlayerStats getPlayerStats(  )
		{
			// The result is typed as the PlayerStats interface but built as a PlayerStatsObject
			// wrapper.
			return new PlayerStatsObject(InvokeCall<System.IntPtr>("getPlayerStats", "()Lcom/google/android/gms/games/stats/PlayerStats;", new System.Object[0] {}));
		}
	}
}
