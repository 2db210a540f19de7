// Stand-in for Unity's UnityEngine.UI.Selectable: the base of the interactive widgets.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }
}
