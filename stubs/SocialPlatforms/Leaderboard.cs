// Part of the engine stand-in: a leaderboard of the social platform. Nothing can be loaded here:
// LoadScores answers false and the local score stays empty.
using System;

namespace UnityEngine.SocialPlatforms.Impl
{
    public class Leaderboard : ILeaderboard
    {
        private readonly Score m_LocalUserScore = new Score();

        public string id { get; set; } = "";

        public IScore localUserScore
        {
            get { return m_LocalUserScore; }
        }

        public void LoadScores(Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }
}
