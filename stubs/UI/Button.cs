// Part of the engine stand-in: UnityEngine.UI.Button. A pointer click on it (while it is active
// and enabled) invokes onClick.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : Behaviour, IPointerClickHandler
    {
        /// <summary>The type of onClick.</summary>
        public class ButtonClickedEvent : UnityEvent
        {
        }

        // Not serializable: a clone starts with its own empty event (runtime listeners are not copied).
        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (enabled && m_GameObject != null && m_GameObject.activeInHierarchy)
            {
                m_OnClick.Invoke();
            }
        }
    }
}
