/*
 * Forwards pointer events on this area to NormalCheckController. A press calls SetCheckData;
 * entering hides the system cursor and sets MouseMove true, and leaving restores the cursor and
 * sets it false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
//此脚本写在地图的一个大掩形区域通过悬停开启（检测相对位置，位置计算
public class InteractionLayer : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("点击了");
        NormalCheckController.Instance.SetCheckData();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        //禁用鼠标
        Cursor.visible = false;
        NormalCheckController.Instance.MouseMove = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        //启用鼠标
        Cursor.visible = true;
        NormalCheckController.Instance.MouseMove = false;
    }




}
