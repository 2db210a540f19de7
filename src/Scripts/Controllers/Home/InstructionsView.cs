/*
 * Dialog view for the instructions pages. Awake scales the dialog to the canvas, then collects the
 * close button, the page objects under the scroll content and the title buttons. It then creates
 * an InstructionsController that binds their clicks. Index 0 of both pages and titles is a null
 * placeholder, so page numbers start at 1 and curPage 0 means the title list is showing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InstructionsView : DialogBaseView
{

    #region UI Node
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
    [HideInInspector]
    public GameObject scrollBar;
    [HideInInspector]
    public Transform content;
    [HideInInspector]
    public List<GameObject> pages;


    [HideInInspector]
    public List<Button> titles;


    #endregion

    #region Private Methods
    InstructionsController instructionsController;

    [HideInInspector]
    public Transform titleManager;
    [HideInInspector]
    public int curPage;
    #endregion

    #region Callback Methods
    /// <summary>
    /// monobehaviours  结果初始化相关的数据UI
    /// </summary>
    private void Awake()
    {

        // InitUI runs before the controller is created because InitWithView binds listeners to
        // closeButton and titles straight away.
        InitUI();
        instructionsController = new InstructionsController();
        //当我的InstructionsView 的脚本初始之后 ，就去初始化Controller
        instructionsController.InitWithView(this);
    }
    public void InitUI()
    {
        Resize();
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        content = transform.Find("Dialog/ScaleLayer/DialogContent/CureRecordContent/Viewport/Content");
        scrollBar = transform.Find("Dialog/ScaleLayer/DialogContent/CureRecordContent/Scrollbar Vertical").gameObject;
        pages.Add(null);
        foreach (Transform child in content) {
            pages.Add(child.gameObject);
        }

        titleManager = transform.Find("Dialog/ScaleLayer/DialogContent/Paging/All");
        titles.Add(null);
        foreach (Transform child in titleManager.Find("Content")) {
            titles.Add(child.GetComponent<Button>());
        }
        curPage = 0;

    }
    private void Resize() {

        Vector2 size = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;

        // Scales uniformly to fit a 1920x1080 reference layout by taking the smaller ratio. A
        // 1280x1080 canvas gives min(0.667, 1) = 0.667, so the dialog shrinks to fit the width
        // without distorting.
        float scalewidth = size.x / 1920;
        float scaleheight = size.y / 1080;

        float scale = Mathf.Min(scalewidth, scaleheight);

        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(scale, scale, scale);
    }
    #endregion
}
