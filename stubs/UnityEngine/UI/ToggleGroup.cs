// Stand-in for Unity's UnityEngine.UI.ToggleGroup: the toggles whose group it is; of those active, the one turned on turns the others
// off (see Toggle.isOn). Set in the prefab descriptors: a ToggleGroup on the parent, "Toggle.group" on each toggle.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class ToggleGroup : MonoBehaviour
    {
        public bool allowSwitchOff { get; set; }

        internal List<Toggle> toggles = new List<Toggle>();

        internal bool AnyTogglesOn() { return toggles.Exists(t => t.isOn && t.isActiveAndEnabled); }

        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (var t in toggles.ToArray())
                if (t != toggle && t.isActiveAndEnabled) t.isOn = false;
        }
    }
}
