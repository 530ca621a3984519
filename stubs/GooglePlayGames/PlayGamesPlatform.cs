// Stand-in for the Google Play Games plug-in (not Google's): no server. Authenticate signs the player
// in; each leaderboard keeps its best reported score and each achievement its progress, and both are
// printed, as are the UIs it would open. Reports fail while signed out.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        static PlayGamesPlatform instance;
        bool signedIn;
        Dictionary<string, long> best = new Dictionary<string, long>();
        Dictionary<string, double> achievements = new Dictionary<string, double>();

        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;
        public bool authenticated => signedIn;

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            Console.WriteLine("Play Games: signed in");
            callback(true);
        }

        public void SignOut()
        {
            signedIn = false;
            Console.WriteLine("Play Games: signed out");
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn)
            {
                best[board] = Math.Max(score, best.GetValueOrDefault(board));
                Console.WriteLine($"Play Games: score {score} reported to {board}, best {best[board]}");
            }
            callback(signedIn);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (signedIn)
            {
                achievements[achievementID] = Math.Max(progress, achievements.GetValueOrDefault(achievementID));
                Console.WriteLine($"Play Games: achievement {achievementID} at {achievements[achievementID]}%");
            }
            callback(signedIn);
        }

        public void ShowLeaderboardUI(string leaderboardId) => Console.WriteLine("Play Games: leaderboard UI opened for " + leaderboardId);
        public void ShowAchievementsUI() => Console.WriteLine("Play Games: achievements UI opened");
    }
}
