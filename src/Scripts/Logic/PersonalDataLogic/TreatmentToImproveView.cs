/*
 * Builds a dialog with three improvement sections (vision, blend, stereopsis), each with a title,
 * a side-bar toggle and a content panel. On Awake it first scales the dialog to the canvas and
 * binds every child by its hierarchy path. It then hands itself to a new controller, so the
 * controller can rely on the public fields already being filled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TreatmentToImproveView : DialogBaseView
{
    //关闭对话框按钮
    [HideInInspector]
    public Button closeButton;

    //标题
    [HideInInspector]
    public GameObject VisionImproveTitle;
    [HideInInspector]
    public GameObject BlendImproveTitle;
    [HideInInspector]
    public GameObject StereopsisImproveTitle;

    //切换图标列表
    [HideInInspector]
    public Toggle VisionImproveToggle;
    [HideInInspector]
    public Toggle BlendImproveToggle;
    [HideInInspector]
    public Toggle StereopsisImproveToggle;

    //内容列表
    [HideInInspector]
    public GameObject VisionImproveContent;
    [HideInInspector]
    public GameObject BlendImproveContent;
    [HideInInspector]
    public GameObject StereopsisImproveContent;

    [HideInInspector]
    public GameObject mainContent;

    private TreatmentToImproveController treatmentToImproveController;
    
    private void Awake()
    {
        InitUI();
        // The controller is created only after InitUI, so InitWithView sees bound fields rather
        // than nulls.
        treatmentToImproveController = new TreatmentToImproveController();
        treatmentToImproveController.InitWithView(this);
    }


    public void InitUI()
    {
        Resize();

        // Each path must match the prefab hierarchy exactly: Find returns null for a missing path,
        // and the chained call then throws.
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();

        //Vision Improve
        VisionImproveToggle = transform.Find("Dialog/ScaleLayer/DialogContent/SideBar/VisionImproveToggle").GetComponent<Toggle>();
        BlendImproveToggle = transform.Find("Dialog/ScaleLayer/DialogContent/SideBar/BlendImproveToggle").GetComponent<Toggle>();
        StereopsisImproveToggle = transform.Find("Dialog/ScaleLayer/DialogContent/SideBar/StereopsisImproveToggle").GetComponent<Toggle>();

        //title
        VisionImproveTitle = transform.Find("Dialog/ScaleLayer/Titles/VisionImproveTitle").gameObject;
        BlendImproveTitle = transform.Find("Dialog/ScaleLayer/Titles/BlendImproveTitle").gameObject;
        StereopsisImproveTitle = transform.Find("Dialog/ScaleLayer/Titles/StereopsisImproveTitle").gameObject;

        //main
        VisionImproveContent = transform.Find("Dialog/ScaleLayer/DialogContent/MainContent/VisionImproveContent").gameObject;
        BlendImproveContent = transform.Find("Dialog/ScaleLayer/DialogContent/MainContent/BlendImproveContent").gameObject;
        StereopsisImproveContent = transform.Find("Dialog/ScaleLayer/DialogContent/MainContent/StereopsisImproveContent").gameObject;
    }

    //适配
    private void Resize()
    {
        // Reference design resolution that the dialog layout is authored at.
        Vector2 constant = new Vector2(1920, 1080);

        // Needs a scene object named "Canvas" with a RectTransform, and its current size is read
        // only once, here.
        Vector2 sizeDelta = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;

        //宽高比例
        float rateX = sizeDelta.x / constant.x;
        float rateY = sizeDelta.y / constant.y;
        // Taking the smaller ratio keeps the dialog uniformly scaled and fully inside the canvas:
        // 2560x1080 gives rateX 1.333 and rateY 1, so rate is 1.
        float rate = Mathf.Min(rateX, rateY);

        //设置比例
        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(rate, rate, rate);
    }
}
