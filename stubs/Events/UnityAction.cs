// Part of the engine stand-in: UnityEngine.Events.UnityAction, a listener with no argument.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
