// Stand-in for Unity's UnityEngine.UI.InputField: setting text to a new value raises onValueChanged.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }

        public OnChangeEvent onValueChanged { get; } = new OnChangeEvent();

        private string m_Text = "";

        public string text
        {
            get { return m_Text; }
            set
            {
                value = value ?? "";
                if (m_Text == value)
                    return;
                m_Text = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
