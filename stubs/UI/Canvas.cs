// Part of the engine stand-in: UnityEngine.Canvas, the root of the UI. Nothing is rendered here.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }
}
