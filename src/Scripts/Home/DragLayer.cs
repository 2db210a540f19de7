/*
 * Turns a horizontal swipe on a UI element into a rotation of the home view. The press position is
 * recorded on pointer down, and on release the horizontal distance decides whether HomeController
 * runs its anticlockwise or clockwise animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
namespace Scripts.Home
{
    /// <summary>
    /// 实现拖动刷新功能
    /// </summary>
    public class DragLayer : MonoBehaviour,IPointerDownHandler,IDragHandler,IPointerUpHandler
    {
        [HideInInspector]
        public Vector2 startPos;
        [HideInInspector]
        public Vector2 endPos;
        void Awake()
        {

        }

        void Start()
        {

        }

        /// <summary>
        /// 重写拖拽方法
        /// </summary>
        /// <param name="eventData"></param>
        public void OnDrag(PointerEventData eventData)
        {
            
        }
        /// <summary>
        /// 获取鼠标按下时的点
        /// </summary>
        /// <param name="eventData"></param>
        public void OnPointerDown(PointerEventData eventData)
        {
            
            startPos = eventData.position;
            OnDrag(eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
           
            // The threshold is 100 in the units of eventData.position. From a start x of 200,
            // releasing at 350 gives +150 and runs the anticlockwise animation, releasing at 50
            // gives -150 and runs the clockwise one, and any move between -100 and 100 does
            // nothing; vertical movement is ignored.
            if(eventData.position.x  - startPos.x> 100)
            {
                HomeController.Instance.DoAnimAntiClockwise();
                return;
            }
            if (eventData.position.x - startPos.x < -100)
            {
                HomeController.Instance.DoAnimClockwise();
                
            }
        }
    }
}
