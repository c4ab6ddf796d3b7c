// Part of the engine stand-in: UnityEngine.MonoBehaviour, the base of the game's scripts. The
// engine finds their lifecycle methods (Awake, OnEnable, Start, Update, OnDisable, OnDestroy,
// OnTransformChildrenChanged, OnApplicationQuit) by name through reflection.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
    }
}
