// Part of the engine stand-in: UnityEngine.SocialPlatforms.GameCenter. There is no Game Center
// here; this one type only lets the namespace exist (and writes its one call to the console).
using System;

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform
    {
        public static void ShowDefaultAchievementCompletionBanner(bool value)
        {
            Console.WriteLine("[GameCenter] ShowDefaultAchievementCompletionBanner(" + (value ? "true" : "false") + ")");
        }
    }
}
