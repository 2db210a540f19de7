// Stand-in for Unity's UnityEngine.EventSystems.BaseEventData and PointerEventData: what a pointer
// event hands its handlers (the selected object, the pointer position).
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public GameObject selectedObject { get; set; }
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
    }
}
