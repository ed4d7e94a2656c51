// Stand-in for the Play Games plug-in (GooglePlayGames): there is no account here, so each call is
// printed and answers false.
using System;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            Debug.Log("Play Games: achievement " + achievementID + " +" + steps + " (not sent, no account)");
            callback(false);
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Play Games: achievements screen (not shown, no account)");
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Debug.Log("Play Games: leaderboard " + leaderboardId + " (not shown, no account)");
        }
    }
}

namespace GooglePlayGames.BasicApi
{
}
