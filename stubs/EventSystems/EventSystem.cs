// Part of the engine stand-in: UnityEngine.EventSystems.EventSystem. Here it is one plain object
// that the host creates (not a component in the scene); it answers whether the pointer is over UI.
namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; set; } = new EventSystem();

        /// <summary>True when the pointer's last position lies over a graphic that takes rays.</summary>
        public bool IsPointerOverGameObject()
        {
            return Input.HasPointer && UIRaycaster.Raycast(Input.mousePosition) != null;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            return IsPointerOverGameObject();
        }
    }
}
