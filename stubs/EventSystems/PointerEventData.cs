// Part of the engine stand-in: UnityEngine.EventSystems.PointerEventData, what a pointer handler
// is told: where the pointer is and what lies under it.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        /// <summary>The pointer's position now, in screen pixels.</summary>
        public Vector2 position { get; set; }

        /// <summary>What lies under the pointer now.</summary>
        public RaycastResult pointerCurrentRaycast { get; set; }
    }
}
