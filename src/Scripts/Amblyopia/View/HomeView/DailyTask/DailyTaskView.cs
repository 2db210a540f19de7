/*
 * Daily task popup that grows and shrinks with DOTween and lines up horizontally with the home
 * screen's daily task button. Awake looks up its parts and hands itself to the shared
 * DailyTaskController instance, which is also notified on every enable. The view lets the
 * controller create and destroy objects and start a coroutine through it. The mask and task
 * buttons stay non-interactable until a show animation finishes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DailyTaskView : BaseView
{
    [HideInInspector]
    public Button MaskLayerButton;

    [HideInInspector]
    public Button DailyTaskButton;

    [HideInInspector]
    public Transform TaskContent;

    [HideInInspector]
    public RectTransform TaskListContent;

    [HideInInspector]
    public RectTransform HomeDailyTaskButton;

    [HideInInspector]
    public RectTransform DialogContent;

    [HideInInspector]
    public RectTransform WeChatCode;

    [HideInInspector]
    public Button WeChatCodeButton;

    [HideInInspector]
    public Button FinishFllowBtn;
    DailyTaskController dailyTaskController;
    private void Awake()
    {
        InitUI();
        dailyTaskController = DailyTaskController.Instance;
        dailyTaskController.InitWithView(this);

    }

    public override void Hide()
    {
        // Buttons are disabled before shrinking so they cannot be clicked mid-animation, and Kill
        // with complete true first jumps any running scale tween to its end. The object is
        // deactivated only when the 0.4 second shrink ends.
        DailyTaskButton.interactable = false;
        MaskLayerButton.interactable = false;
        DOTween.Kill(TaskContent.GetComponent<RectTransform>(), true);
        TaskContent.GetComponent<RectTransform>().DOScale(0, 0.4f).onComplete = () =>
        {
            gameObject.SetActive(false);
        };
    }
    public override void Show()
    {
        gameObject.SetActive(true);
        // Kill without completing stops a running hide tween where it is and skips its onComplete,
        // so that tween cannot deactivate the panel during the new show.
        DOTween.Kill(TaskContent.GetComponent<RectTransform>(), false);
        // Converts the home button position to world space through its parent, then into
        // DialogContent's parent space. Only x is used, so the popup lines up horizontally and
        // keeps its own height.
        Vector2 button=HomeDailyTaskButton.parent.GetComponent<RectTransform>().TransformPoint(HomeDailyTaskButton.localPosition);
       var button2= DialogContent.parent.GetComponent<RectTransform>().InverseTransformPoint(button);
        DialogContent.localPosition = new Vector2(button2.x, DialogContent.localPosition.y);
        TaskContent.GetComponent<RectTransform>().DOScale(1, 0.4f).onComplete = () =>
        {
           gameObject.SetActive(true) ;
        DailyTaskButton.interactable = true;
        MaskLayerButton.interactable = true;
        };
    }
    public void InitUI()
    {
        MaskLayerButton = transform.Find("Mask").GetComponent<Button>();
        DailyTaskButton = transform.Find("DialogContent/DailyTaskButton").GetComponent<Button>();
        HomeDailyTaskButton = GameObject.Find("Canvas/Top/TopButtons/DailyTask/DailyTaskButton").GetComponent<RectTransform>();
        TaskContent = transform.Find("DialogContent/Background");
        DialogContent = transform.Find("DialogContent").GetComponent<RectTransform>();
        // Looked up through the parent, so the code panel is a sibling of this popup rather than a
        // child.
        WeChatCode = transform.parent.Find("FllowWechatCode").GetComponent<RectTransform>(); 
        WeChatCodeButton = WeChatCode.Find("CloseBtn").GetComponent<Button>();
        FinishFllowBtn = WeChatCode.Find("Scroll View/Viewport/Content/finishBtn").GetComponent<Button>();
        TaskListContent = transform.Find("DialogContent/Background/TaskList/Viewport/Content").GetComponent<RectTransform>();

        DailyTaskButton.interactable = false;
        MaskLayerButton.interactable = false;

    }

    public void StartIntegralAnim()
    {
        // The coroutine runs on this view, so Unity stops it if the popup is deactivated.
        StartCoroutine(HomeController.Instance.IntegralAnim(500));
    }

    public GameObject GetInstance(GameObject prefab)
    {
        return Instantiate(prefab);
    }

    public void DestroyItem(GameObject gameObject)
    {
        Destroy(gameObject);
    }

    void OnEnable()
    {
        dailyTaskController?.OnEnable();
    }
}
