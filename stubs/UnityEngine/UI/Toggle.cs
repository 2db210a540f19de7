// Stand-in for Unity's UnityEngine.UI.Toggle: setting isOn to a new value raises onValueChanged; in an active group (as Unity's
// Toggle.Set) turning on turns the group's other toggles off first, and the one that is on stays on (raising onValueChanged true)
// when set off while no other toggle of the group is on, unless the group's allowSwitchOff.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged { get; } = new ToggleEvent();

        private bool m_IsOn;
        private ToggleGroup m_Group;

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null) m_Group.toggles.Remove(this);
                m_Group = value;
                if (value != null) value.toggles.Add(this);
            }
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                    return;
                m_IsOn = value;
                if (m_Group != null && m_Group.isActiveAndEnabled && isActiveAndEnabled && (m_IsOn || !m_Group.allowSwitchOff && !m_Group.AnyTogglesOn()))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }
    }
}
