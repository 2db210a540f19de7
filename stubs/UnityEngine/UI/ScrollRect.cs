// Stand-in for Unity's UnityEngine.UI.ScrollRect: the project only switches it on and off (enabled).
namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
    }
}
