// Stand-in for Unity's Social API as Google Play Games serves it: sign-in succeeds; reported scores and
// achievement progress are kept and acknowledged; the achievements and leaderboard screens print them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }
            /// <summary>
            /// Sign-in always succeeds in this stub: it sets authenticated and calls back with
            /// true. Unity's platform sign-in can fail or be refused.
            /// </summary>
            public void Authenticate(Action<bool> callback) { authenticated = true; Console.WriteLine("signed in to Google Play"); callback(true); }
        }

        static LocalUser user = new LocalUser();
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        internal static void Reset() { user = new LocalUser(); scores.Clear(); achievements.Clear(); }

        public static ILocalUser localUser { get { return user; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated && (!scores.TryGetValue(board, out long best) || score > best)) scores[board] = score;
            callback(user.authenticated);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated) achievements[achievementID] = progress;
            callback(user.authenticated);
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("achievements: " + string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%")));
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
        }
    }
}
