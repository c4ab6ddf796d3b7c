// Part of the engine stand-in: UnityEngine.Touch and TouchPhase. The stand-in has no touch screen
// (Input.touchCount is 0), so these only exist for the scripts that ask.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public TouchPhase phase { get; set; }
    }
}
