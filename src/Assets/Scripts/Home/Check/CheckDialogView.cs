/*
 * Dialog view for the vision check. On Awake it finds the HomeView on the Canvas, scales its
 * content, and caches its widgets by fixed child paths. It then registers with the
 * CheckDialogController singleton, whose handlers provide all the behaviour. OnEnable forwards to
 * the controller, so the vision dropdowns are refreshed each time the dialog is shown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 检测
/// </summary>
public class CheckDialogView : DialogBaseView
{
    private CheckDialogController checkDialogController;
    /// <summary>
    /// The controller's OnClose uses this to place the guide on the home view's daily task.
    /// </summary>
    public HomeView homeView;

    [HideInInspector] public Dropdown LeftVisionDropdown;
    [HideInInspector] public Dropdown RightVisionDropdown;
    [HideInInspector] public Button simultaneousPerceptionButton;
    [HideInInspector] public Button spatialFrequencyButton;
    [HideInInspector] public Button fuseCheckButton;
    [HideInInspector] public Button stereopsisCheckButton;
    [HideInInspector] public Button startCheckButton;
    [HideInInspector] public Button viewReportButton;
    [HideInInspector] public Button closeButton;

    private void Awake()
    {
        InitUI();
        checkDialogController = CheckDialogController.Instance;
        checkDialogController.InitWithView(this);
    }

    private void InitUI()
    {
        // Requires an object named Canvas that carries a HomeView; Find returns null otherwise and
        // GetComponent throws.
        homeView = GameObject.Find("Canvas").GetComponent<HomeView>();
        Resize();
        // Every path must match the dialog's hierarchy, or the GetComponent call throws.
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        LeftVisionDropdown = transform.Find("Dialog/ScaleLayer/DialogContent/LeftVision/LeftVisionDropdown")
            .GetComponent<Dropdown>();
        RightVisionDropdown = transform.Find("Dialog/ScaleLayer/DialogContent/RightVision/RightVisionDropdown")
            .GetComponent<Dropdown>();
        simultaneousPerceptionButton =
            transform.Find("Dialog/ScaleLayer/DialogContent/SimultaneousPerceptionButton").GetComponent<Button>();
        spatialFrequencyButton =
            transform.Find("Dialog/ScaleLayer/DialogContent/SpatialFrequencyButton").GetComponent<Button>();
        fuseCheckButton = transform.Find("Dialog/ScaleLayer/DialogContent/FuseCheckButton").GetComponent<Button>();
        stereopsisCheckButton =
            transform.Find("Dialog/ScaleLayer/DialogContent/StereopsisCheckButton").GetComponent<Button>();
        startCheckButton = transform.Find("Dialog/ScaleLayer/DialogContent/StartCheckButton").GetComponent<Button>();
        viewReportButton = transform.Find("Dialog/ScaleLayer/DialogContent/ViewReportButton").GetComponent<Button>();
    }

    /// <summary>
    /// Same fitting as the other dialogs, e.g. a 2560x1080 canvas gives 1.333 and 1.0, so s is 1
    /// and the height fits.
    /// </summary>
    void Resize()
    {
        Vector2 screenSize = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        float scaleX = screenSize.x / 1920f;
        float scaleY = screenSize.y / 1080f;
        float s = Mathf.Min(scaleX, scaleY);
        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(s, s, s);
    }

    void OnEnable()
    {
        // Runs after Awake on the first show and again on every re-enable, re-reading the clinic's
        // sight values into the dropdowns.
        checkDialogController?.OnEnable();
    }
}
