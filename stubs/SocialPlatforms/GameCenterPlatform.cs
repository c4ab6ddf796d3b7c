// Part of the engine stand-in: UnityEngine.SocialPlatforms.GameCenter. There is no Game Center
// here; this one type only lets the namespace exist.
namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform
    {
    }
}
