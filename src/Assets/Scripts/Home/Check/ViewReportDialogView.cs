/*
 * View for the report-viewing dialog. Awake finds the search fields, the report list container,
 * the paging controls and the close button by hierarchy path, scales the dialog to the canvas, and
 * hands itself to the shared ViewReportDialogController instance. OnEnable forwards each re-show
 * to that controller, and GetInstance clones prefabs for it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewReportDialogView : DialogBaseView
{
    [HideInInspector]
    public Text startTime;
    [HideInInspector]
    public Text endTime;
    [HideInInspector]
    public InputField userNameInputField;
    [HideInInspector]
    public Button searchButton;
    [HideInInspector]
    public Transform reportContent;
    [HideInInspector]
    public Button previousButton;
    [HideInInspector]
    public Text pageText;
    [HideInInspector]
    public Button nextButton;
    [HideInInspector]
    public Button closeButton;
    ViewReportDialogController viewReportDialogController;
    private void Awake()
    {
        InitUI();
        // The controller is a shared instance, so each new dialog object rebinds that instance to
        // itself.
        viewReportDialogController = ViewReportDialogController.Instance;
        viewReportDialogController.InitWithView(this);
    }
    public void InitUI()
    {
        // Scaling runs before the lookups. None of these paths depend on the scale.
        Resize();
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();

        startTime = transform.Find("Dialog/ScaleLayer/DialogContent/Search/StartTime/DatePicker/DateText").GetComponent<Text>();
        endTime = transform.Find("Dialog/ScaleLayer/DialogContent/Search/EndTime/DatePicker/DateText").GetComponent<Text>();
        userNameInputField = transform.Find("Dialog/ScaleLayer/DialogContent/Search/UserNameInput").GetComponent<InputField>();
        searchButton= transform.Find("Dialog/ScaleLayer/DialogContent/Search/SearchButton").GetComponent<Button>();
        reportContent = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollContent/Viewport/Content");
        previousButton = transform.Find("Dialog/ScaleLayer/DialogContent/Paging/PreviousPageButton").GetComponent<Button>();
        nextButton = transform.Find("Dialog/ScaleLayer/DialogContent/Paging/NextPageButton").GetComponent<Button>();
        pageText = transform.Find("Dialog/ScaleLayer/DialogContent/Paging/Text").GetComponent<Text>();
    }
    /// <summary>
    /// Returns a clone with no parent, so callers must parent it themselves, for example under
    /// reportContent.
    /// </summary>
    public GameObject GetInstance(GameObject gameObject)
    {
        return Instantiate(gameObject);
    }
    /// <summary>
    /// Unity calls this after Awake on first activation and again on every re-enable. The ?. skips
    /// the call when no controller has been assigned.
    /// </summary>
    void OnEnable()
    {
        viewReportDialogController?.OnEnable();
    }
    private void Resize()
    {
        Vector2 canvasSizeDelta = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        float scaleX = canvasSizeDelta.x / 1920;
        float scaleY = canvasSizeDelta.y / 1080;
        // As in other dialogs, the smaller axis ratio wins. A 3840x2160 canvas gives 2 on both
        // axes, and 1920x1200 gives min(1, 1.11) = 1.
        float v = Mathf.Min(scaleX, scaleY);
        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(v, v, v);
    }
}
