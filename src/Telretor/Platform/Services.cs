/*
 * Wraps the Google Play Games platform instance: signed-in state, sign-in with an optional result
 * callback, and the leaderboard screen.
 */
using System;
using GooglePlayGames;

namespace Telretor.Platform
{
    /// <summary>
    /// Sign-in and leaderboards through Google Play Games.
    /// </summary>
    public class Services
    {
        public static bool State()
        {
            return PlayGamesPlatform.Instance.IsAuthenticated();
        }

        public static void Login(Action<bool> callback)
        {
            PlayGamesPlatform.Instance.Authenticate(success =>
            {
                if (callback != null)
                {
                    callback(success);
                }
            });
        }

        public static void ShowLeaderboards(Action<bool> callback)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI();
            // The callback always gets true, right after the screen is asked for, not when the
            // screen closes.
            if (callback != null)
            {
                callback(true);
            }
        }
    }
}
