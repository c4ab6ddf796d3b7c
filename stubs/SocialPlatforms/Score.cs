// Part of the engine stand-in: a score on a leaderboard of the social platform (value and rank).
namespace UnityEngine.SocialPlatforms.Impl
{
    public class Score : IScore
    {
        public long value { get; set; }
        public int rank { get { return 0; } }
    }
}
