// Stand-in for the Google Play Games plugin's GooglePlayGames.PlayGamesPlatform (sign-in and leaderboards; service not available here).
// Sign-in is accepted; the leaderboard UI is only counted.
using System;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        bool authenticated;
        public int LeaderboardUIShown { get; private set; }

        public bool IsAuthenticated() => authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback?.Invoke(true);
        }

        public void ShowLeaderboardUI() => LeaderboardUIShown++;

        // Only tests call this (the plugin's own name): a test game starts signed out.
        public void SignOut() => authenticated = false;
    }
}
