// Part of the engine stand-in: UnityEngine.UI.Graphic, anything drawn on the canvas. Nothing is
// drawn here; a Graphic with raycastTarget catches pointer rays over its rect.
namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
        [SerializeField]
        private Color m_Color = Color.white;

        [SerializeField]
        private bool m_RaycastTarget = true;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }
}
