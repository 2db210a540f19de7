// Stand-in for Unity's UnityEngine.UI.Dropdown: a list of options, the chosen index (setting it to a new
// value shows the option's text in captionText and raises onValueChanged).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;

            public OptionData(string text) { this.text = text; }
        }

        public class DropdownEvent : UnityEvent<int> { }

        public DropdownEvent onValueChanged { get; } = new DropdownEvent();

        public List<OptionData> options { get; set; } = new List<OptionData>();

        private Text m_CaptionText;

        // The caption is the Text on the "Label" child, as in Unity's default dropdown.
        public Text captionText
        {
            get
            {
                if (m_CaptionText == null)
                    m_CaptionText = transform.Find("Label").GetComponent<Text>();
                return m_CaptionText;
            }
            set { m_CaptionText = value; }
        }

        private int m_Value;

        public int value
        {
            get { return m_Value; }
            set
            {
                if (m_Value == value)
                    return;
                m_Value = value;
                RefreshShownValue();
                onValueChanged.Invoke(value);
            }
        }

        public void AddOptions(List<string> texts)
        {
            foreach (string t in texts)
                options.Add(new OptionData(t));
            RefreshShownValue();
        }

        public void RefreshShownValue()
        {
            captionText.text = m_Value >= 0 && m_Value < options.Count ? options[m_Value].text : "";
        }
    }
}
