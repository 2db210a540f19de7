/*
 * On-screen arrow button that, while held, moves the transform returned by
 * NormalCheckController.GetBlue in its configured direction. Pressing sets isStartPress and
 * switches off the controller's mouse and keyboard movement; releasing only clears isStartPress,
 * so those inputs stay off. FixedUpdate does the moving, once per physics step.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Scripts.Home.Check.CheckItem
{
    public class DirectionLayer : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
    {
        public enum DirectionType
        {
            Left,
            Right,
            Up,
            Down
        }

        public DirectionType directionType;
        private bool isStartPress;
        
        public void OnPointerDown(PointerEventData eventData)
        {
            Debug.Log("点击了");
            isStartPress = true;
            // 鼠标控制关闭
            NormalCheckController.Instance.MouseMove = false;
            // 键盘控制关闭
            NormalCheckController.Instance.KeyMove = false;
        }
        
        public void OnPointerUp(PointerEventData eventData)
        {
            isStartPress = false;
        }

        private void FixedUpdate()
        {
            if (isStartPress)
            {
                Vector3 pos = NormalCheckController.Instance.GetBlue().localPosition;
                switch (directionType)
                {
                    case DirectionType.Up: 
                        pos.y += moveDistance;
                        break;
                    case DirectionType.Left:
                        pos.x -= moveDistance;
                        break;
                    case DirectionType.Right:
                        pos.x += moveDistance;
                        break;
                    case DirectionType.Down:
                        pos.y -= moveDistance;
                        break;
                }
                
                // The local position is clamped to half the screen size on each axis, using
                // integer division: at 1920x1080, x stays in -960..960 and y in -540..540. z is
                // forced to 0.
                NormalCheckController.Instance.GetBlue().localPosition = new Vector3(
                    Mathf.Clamp(pos.x, -Screen.width / 2, Screen.width / 2),
                    Mathf.Clamp(pos.y, -Screen.height / 2, Screen.height / 2),
                    0);
            }
        }
        /// <summary>
        /// Units added per FixedUpdate; at Unity's default 0.02 s fixed step, 15 gives 750 units
        /// per second.
        /// </summary>
        public int moveDistance = 15;
    }
}
