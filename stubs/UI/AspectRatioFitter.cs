// Part of the engine stand-in: UnityEngine.UI.AspectRatioFitter. There is no layout here; it can
// only be switched on and off.
namespace UnityEngine.UI
{
    public class AspectRatioFitter : Behaviour
    {
    }
}
