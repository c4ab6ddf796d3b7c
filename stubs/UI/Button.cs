// Part of the engine stand-in: UnityEngine.UI.Button. A pointer click on it (while it is active,
// enabled and interactable) invokes onClick.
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

        [SerializeField]
        private bool m_Interactable = true;

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            if (!isActiveAndEnabled || !m_Interactable)
            {
                return;
            }
            m_OnClick.Invoke();
        }
    }
}
