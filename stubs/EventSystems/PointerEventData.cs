// Part of the engine stand-in: UnityEngine.EventSystems.PointerEventData, what a pointer handler
// is told: where the pointer is and what lies under it.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2,
        }

        public PointerEventData(EventSystem eventSystem)
        {
        }

        /// <summary>The pointer's position now, in screen pixels.</summary>
        public Vector2 position { get; set; }

        /// <summary>How far the pointer moved since the last event.</summary>
        public Vector2 delta { get; set; }

        /// <summary>Where the pointer went down.</summary>
        public Vector2 pressPosition { get; set; }

        /// <summary>The object that receives the drag events.</summary>
        public GameObject pointerDrag { get; set; }

        /// <summary>What lies under the pointer now.</summary>
        public RaycastResult pointerCurrentRaycast { get; set; }

        /// <summary>What lay under the pointer when it went down.</summary>
        public RaycastResult pointerPressRaycast { get; set; }

        public InputButton button { get; set; }
    }
}
