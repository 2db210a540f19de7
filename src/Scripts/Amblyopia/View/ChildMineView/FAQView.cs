/*
 * Builds the FAQ dialog from its child hierarchy and hands it to a new FAQController, which
 * handles the clicks. On Awake it scales the dialog to the canvas, collects the pages under the
 * scroll content and the title buttons under the paging list, and resets curPage to 0, the title
 * list. Both lists start with a null entry so that indices 1 to 10 line up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FAQView : DialogBaseView
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    [HideInInspector]
    public Button closeButton;

    /// <summary>
    /// 诊所信息开关
    /// </summary>
    [HideInInspector]
    public Toggle clinicToggle;

    /// <summary>
    /// 个人中心开关
    /// </summary>
    [HideInInspector]
    public Toggle personalInfoToggle;

    /// <summary>
    /// 修改密码开关
    /// </summary>
    [HideInInspector]
    public Toggle editPasswordToggle;

    /// <summary>
    /// 参数设置开关
    /// </summary>
    [HideInInspector]
    public Toggle paramSettingToggle;

    /// <summary>
    /// 切换内容主体
    /// </summary>
    [HideInInspector]
    public GameObject mainContent;
    /// <summary>
    /// 内容具体
    /// </summary>
    [HideInInspector]
    public Transform content;
    /// <summary>
    /// 所有页面
    /// </summary>
    [HideInInspector]
    public List<GameObject> pages;
    /// <summary>
    /// 所有引导
    /// </summary>
    [HideInInspector]
    public List<Button> titles;
    /// <summary>
    /// 目录条
    /// </summary>
    [HideInInspector]
    public Transform titleManager;
    /// <summary>
    /// 现在页面 0 是目录 1-10 除目录
    /// </summary>
    [HideInInspector]
    public int  curPage;

    FAQController FAQController;
    private void Awake()
    {
       
        InitUI();
        // The controller is created after InitUI because it wires listeners to closeButton and
        // titles, which InitUI fills.
        FAQController = new FAQController();
        FAQController.InitWithView(this);


    }


    public  void InitUI()
    {
         Resize();
         closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
         content =  transform.Find("Dialog/ScaleLayer/DialogContent/CureRecordContent/Viewport/Content");
        // Placeholder at index 0 so pages[n] is the page for title n. Calling InitUI again would
        // append a second null and shift every index.
        pages.Add(null);
         foreach (Transform child in content)
        {
            pages.Add(child.gameObject);
        }


        titleManager =  transform.Find("Dialog/ScaleLayer/DialogContent/Paging/All");
        titles.Add(null);
        foreach (Transform child in titleManager.Find("Content"))
        {
            titles.Add(child.GetComponent<Button>());
        }
        curPage = 0;
    }

    private void Resize()
    {

        var canvas = GameObject.Find("Canvas");
        var size = canvas.GetComponent<RectTransform>().sizeDelta;

        // Fits a 1920×1080 layout into the canvas while keeping its aspect ratio. For example, a
        // 2400×1080 canvas gives scaleX 1.25 and scaleY 1, so scale is 1 and nothing overflows
        // vertically.
        float scaleX = size.x / 1920f;
        float scaleY = size.y / 1080f;
        float scale = Mathf.Min(scaleX, scaleY);

        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(scale, scale, scale);
    }

}
