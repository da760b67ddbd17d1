// Stand-in for Google Play Games (GooglePlayGames), which can't be reached here. Once activated it
// is Social.Active; its local user signs in when asked and stays signed in until SignOut. Reported
// achievements and scores are kept and answered with success; its screens print that they opened.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instance;
        public static bool DebugLogEnabled;
        string defaultLeaderboard;

        /// <summary>Achievement progress and the last score on each leaderboard, as reported.</summary>
        public Dictionary<string, double> achievements = new Dictionary<string, double>();
        public Dictionary<string, long> scores = new Dictionary<string, long>();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = instance ??= new PlayGamesPlatform();
            return instance;
        }

        public ILocalUser localUser => this;
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void SignOut() => authenticated = false;

        public void SetDefaultLeaderboardForUI(string leaderboardId) => defaultLeaderboard = leaderboardId;

        public void ShowAchievementsUI() => Console.WriteLine("[Play Games] achievements opened");

        public void ShowLeaderboardUI() => Console.WriteLine("[Play Games] leaderboard " + defaultLeaderboard + " opened");

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }
    }
}
