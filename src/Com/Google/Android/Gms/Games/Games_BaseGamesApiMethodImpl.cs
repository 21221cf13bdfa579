using System;
using UnityEngine;
using Google.Developers;

namespace Com.Google.Android.Gms.Games
{
	public class Games_BaseGamesApiMethodImpl<R> : JavaObjWrapper where R : Com.Google.Android.Gms.Common.Api.Result
	{
		
		private const string CLASS_NAME = "com/google/android/gms/games/Games$BaseGamesApiMethodImpl";
		
		public Games_BaseGamesApiMethodImpl( System.IntPtr a ) : base(a) {}
		
		public Games_BaseGamesApiMethodImpl( Com.Google.Android.Gms.Common.Api.GoogleApiClient client ) : base() 
		{
			// Creates the Java object named by CLASS_NAME, with the client as its sole constructor
			// argument.
			CreateInstance(CLASS_NAME, new System.Object[1]{client});
		}
	}
}
