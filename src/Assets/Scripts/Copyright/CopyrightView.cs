using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CopyrightView : DialogBaseView
{
    #region "显示版权声明界面的引用"
    [HideInInspector]
    public Button closeButton;
    [HideInInspector]
    public Toggle clinicToggle;
    [HideInInspector]
    public Toggle personalInfoToggle;
    [HideInInspector]
    public Toggle editPasswordToggle;
    [HideInInspector]
    public Toggle paramSettingToggle;
    [HideInInspector]
    public GameObject mainContent;
    #endregion
    [HideInInspector]
    public Transform content;
    [HideInInspector]
    public List<GameObject> pages;

    private CopyrightController copyrightController;
    private void Awake()
    {
        InitUI();
        copyrightController = new CopyrightController();
        copyrightController.InitWithView(this);
    }
    public void InitUI()
    {
        Resize();
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        content = transform.Find("Dialog/ScaleLayer/DialogContent/CureRecordContent/Viewport/Content");
        // A null placeholder fills index 0, so the first child of content lands at index 1 and
        // pages can be indexed from 1.
        pages.Add(null);
        foreach (Transform item in content)
        {
            pages.Add(item.gameObject);
        }
    }

    private void Resize()
    {
        Vector2 canvasSizeDelta = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        // This fits a 1920x1080 layout inside the canvas. A 1280x1080 canvas gives scaleX 0.667
        // and scaleY 1, so the uniform scale is 0.667 and the whole dialog stays visible without
        // distortion.
        float scaleX = canvasSizeDelta.x / 1920;
        float scaleY = canvasSizeDelta.y / 1080;
        float scale = Mathf.Min(scaleX, scaleY);
        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(scale, scale, scale);
    }
}
