// Part of the engine stand-in: UnityEngine.Behaviour, a component that can be switched on and off.
// Switching it while its object is active calls OnEnable / OnDisable.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        // Serialized, so that a clone made by Instantiate keeps the original's state.
        [SerializeField]
        private bool m_Enabled = true;

        // Lifecycle bookkeeping (not serialized: a clone starts fresh).
        internal bool m_AwakeCalled;
        internal bool m_Live;       // OnEnable has run and OnDisable has not run since
        internal bool m_Started;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (m_GameObject != null && !m_Destroyed)
                {
                    Lifecycle.UpdateLive(this);
                }
            }
        }
    }
}
