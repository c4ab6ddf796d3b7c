// Part of the engine stand-in: UnityEngine.Events.UnityEvent, a list of runtime listeners.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private readonly List<UnityAction> m_Listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            if (call != null)
            {
                m_Listeners.Add(call);
            }
        }

        /// <summary>Calls the listeners present when it starts, in the order they were added.</summary>
        public void Invoke()
        {
            foreach (UnityAction call in m_Listeners.ToArray())
            {
                call();
            }
        }
    }
}
