// Part of the engine stand-in: UnityEngine.Social, the social platform (Game Center / Play Games).
// There is none here: the local user is not signed in, the UIs do not open (the call is written
// to the console) and every callback answers false.
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine
{
    public static class Social
    {
        private static readonly ILocalUser s_LocalUser = new LocalUser();

        public static ILocalUser localUser
        {
            get { return s_LocalUser; }
        }

        public static ILeaderboard CreateLeaderboard()
        {
            return new Leaderboard();
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("[Social] ShowAchievementsUI()");
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("[Social] ShowLeaderboardUI()");
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("[Social] ReportProgress(" + achievementID + ", " + progress.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")");
            if (callback != null)
            {
                callback(false);
            }
        }
    }
}
