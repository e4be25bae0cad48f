// Stand-in for Unity's UnityEngine.Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    /// <summary>
    /// A component with an enabled switch. Enabling or disabling a MonoBehaviour on an active
    /// object runs its OnEnable or OnDisable.
    /// </summary>
    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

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
                if (this is MonoBehaviour behaviour && m_GameObject != null)
                {
                    if (value && m_GameObject.activeInHierarchy)
                    {
                        Engine.Wake(behaviour);
                    }
                    else if (!value)
                    {
                        Engine.Disable(behaviour);
                    }
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; }
        }
    }
}
