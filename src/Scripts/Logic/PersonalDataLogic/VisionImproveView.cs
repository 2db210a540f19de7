/*
 * Binds a line chart and previous/next paging controls on Awake, then attaches this view to the
 * shared VisionImproveController instance. Each later enable forwards to the controller's
 * OnEnable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XCharts;
using Scripts.Entity;

public class VisionImproveView : BaseView
{
    //折线图
    [HideInInspector]
    public LineChart LineChart;

    [HideInInspector]
    public Button previousButton;
    [HideInInspector]
    public Text pageText;
    [HideInInspector]
    public Button nextButton;

    private VisionImproveController visionImproveController;


    private void Awake()
    {
        InitUI();
        // Uses the shared singleton rather than a new controller, and InitWithView rebinds it to
        // this view.
        visionImproveController = VisionImproveController.Instance;
        visionImproveController.InitWithView(this);
    }

    /// <summary>
    /// 绑定节点
    /// </summary>
    private void InitUI()
    {
        LineChart = transform.Find("LineChart").GetComponent<LineChart>();

        previousButton = transform.Find("Paging/PreviousPageButton").GetComponent<Button>();
        pageText = transform.Find("Paging/Text").GetComponent<Text>();
        nextButton = transform.Find("Paging/NextPageButton").GetComponent<Button>();
    }


    private void OnEnable()
    {
        // The ?. skips the call if Awake never assigned the controller, for example when InitUI
        // threw first.
        visionImproveController?.OnEnable();
    }
}
