// Part of the engine stand-in: UnityEngine.RuntimePlatform, where the game runs.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android,
        LinuxEditor,
    }
}
