// Part of the engine stand-in: UnityEngine.RectTransform. Every GameObject's transform is one.
// Its rect is sizeDelta centred on its position (no anchors, no layout).
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        private Vector2 m_SizeDelta = Vector2.zero;   // an object takes no room (and no ray) until sized

        internal RectTransform()
        {
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        /// <summary>The local rectangle: sizeDelta centred on the pivot.</summary>
        public Rect rect
        {
            get { return new Rect(-m_SizeDelta.x / 2f, -m_SizeDelta.y / 2f, m_SizeDelta.x, m_SizeDelta.y); }
        }
    }
}
