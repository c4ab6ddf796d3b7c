// Part of the engine stand-in (not a Unity type): the UI raycast. It finds the topmost Graphic
// that takes rays (active, enabled, raycastTarget) whose rect holds the point. Later siblings and
// children are on top: the last one met in a pre-order walk over the roots wins.
using UnityEngine.UI;

namespace UnityEngine
{
    internal static class UIRaycaster
    {
        internal static GameObject Raycast(Vector2 point)
        {
            GameObject hit = null;
            foreach (GameObject go in World.All(true))
            {
                foreach (Component c in go.m_Components)
                {
                    if (c is Graphic g && g.enabled && g.raycastTarget && WorldRect(go).Contains(point))
                    {
                        hit = go;
                        break;
                    }
                }
            }
            return hit;
        }

        /// <summary>The object's rect in the world: its position plus or minus half its size (scale ignored).</summary>
        internal static Rect WorldRect(GameObject go)
        {
            RectTransform rt = (RectTransform)go.transform;
            Vector3 p = rt.position;
            Vector2 s = rt.sizeDelta;
            return new Rect(p.x - s.x / 2f, p.y - s.y / 2f, s.x, s.y);
        }
    }
}
