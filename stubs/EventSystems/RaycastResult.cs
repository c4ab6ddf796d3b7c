// Part of the engine stand-in: UnityEngine.EventSystems.RaycastResult, what a pointer ray hit.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        /// <summary>The object hit, or null.</summary>
        public GameObject gameObject;
    }
}
