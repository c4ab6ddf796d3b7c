// Part of the engine stand-in: UnityEngine.SceneManagement. The host builds one scene; nothing
// loads scenes here, so the namespace only holds this.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
