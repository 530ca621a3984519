// Stand-in for Unity's Social API (not Unity): calls go to the active platform (Google Play Games once
// activated); with none active, sign-in and reports fail.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>
        /// Active starts null here until set, and null makes sign-in and reports call back false;
        /// Unity's Social.Active falls back to a default platform instead.
        /// </summary>
        public static ISocialPlatform Active { get; set; }

        class Nobody : ILocalUser
        {
            public bool authenticated => false;
            public void Authenticate(Action<bool> callback) => callback(false);
        }

        public static ILocalUser localUser => Active?.localUser ?? new Nobody();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (Active == null) callback(false); else Active.ReportScore(score, board, callback);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (Active == null) callback(false); else Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ShowAchievementsUI() => Active?.ShowAchievementsUI();
    }
}
