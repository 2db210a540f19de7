/*
 * View for the normal alignment check. In Awake it finds its child UI elements by fixed hierarchy
 * paths, scales the tip dialog to the canvas, then hands itself to NormalCheckController. After
 * that it only forwards Unity's OnEnable and Update calls to the controller, which holds all the
 * state and logic.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class NormalCheckView : BaseView
{
    /// <summary>
    /// These fields are hidden in the Inspector and filled by InitUI from the hierarchy rather than
    /// assigned in the editor.
    /// </summary>
    [HideInInspector]
    public Button backButton;

    [HideInInspector]
    public Button twoButton;

    [HideInInspector]
    public Button threeButton;

    [HideInInspector]
    public Button fourButton;

    [HideInInspector]
    public Button fiveButton;

    [HideInInspector]
    public Transform stepTwoTransform;

    [HideInInspector]
    public Button closeButton;

    [HideInInspector]
    public Transform radioChoiceTransform;

    [HideInInspector]
    public Transform resultTransform;

    [HideInInspector]
    public Text resultText;   

    /// <summary>
    /// The box the user moves; the controller measures its position, not that of the shaking Blue
    /// child.
    /// </summary>
    [HideInInspector]
    public Transform blueBoxTransform;

    [HideInInspector]
    public RectTransform blueTransform;

    /// <summary>
    /// Red marker whose anchoredPosition the controller's shake loop rewrites every 0.1 s around
    /// the current target position.
    /// </summary>
    [HideInInspector]
    public RectTransform redTransform;

    /// <summary>
    /// Result cells: each position has a horizontal and a vertical text, filled in sample order
    /// centre, left-top, left-bottom, right-top, right-bottom.
    /// </summary>
    [HideInInspector]
    public Text middleCenterHorizontalText;

    [HideInInspector]
    public Text middleCenterVerticalText;

    [HideInInspector]
    public Text leftTopHorizontalText;

    [HideInInspector]
    public Text leftTopVerticalText;

    [HideInInspector]
    public Text leftBottomHorizontalText;
    
    [HideInInspector]
    public Text leftBottomVerticalText;

    [HideInInspector]
    public Text rightTopHorizontalText;
    
    [HideInInspector]
    public Text rightTopVerticalText;

    [HideInInspector]
    public Text rightBottomHorizontalText;

    [HideInInspector]
    public Text rightBottomVerticalText;

    [HideInInspector]
    public Text avgHorizontalText;

    [HideInInspector]
    public Text avgVerticalText;

    [HideInInspector]
    public Button finishButton;

    [HideInInspector]
    public Button confirmButton;

    [HideInInspector]
    public Button tipButton;

    [HideInInspector]
    public GameObject tipDialogGameObject;

    [HideInInspector]
    public Button tipCloseButton;

    [HideInInspector]
    public Button maskLayerButton;

    /// <summary>
    /// Direction controls, which the controller shows only on Android and iPhone.
    /// </summary>
    [HideInInspector]
    public GameObject Directions;

    [HideInInspector]
    public InteractionLayer InteractionLayer;

    private NormalCheckController normalCheckController;

    /// <summary>
    /// InitUI must run first because InitWithView immediately reads these fields to wire buttons
    /// and start the shake loops. Unity calls Awake before the first OnEnable, so the controller
    /// reference is already set by then.
    /// </summary>
    private void Awake()
    {
        this.InitUI();

        this.normalCheckController = NormalCheckController.Instance;
        this.normalCheckController.InitWithView(this);
    }

    /// <summary>
    /// Each path must match the hierarchy exactly. Transform.Find returns null for a missing path,
    /// and the GetComponent call that follows then throws. Paths under the tip dialog and the
    /// result panel are looked up relative to those transforms.
    /// </summary>
    public void InitUI()
    {
        this.backButton = this.transform.Find("TopLayerContent/BackButton").GetComponent<Button>();
        
        this.tipButton = this.transform.Find("TopLayerContent/TipButton").GetComponent<Button>();

        this.tipDialogGameObject = this.transform.Find("TopLayerContent/TipContent").gameObject;
        this.maskLayerButton = this.tipDialogGameObject.transform.Find("MaskLayer").GetComponent<Button>();
        this.tipCloseButton = this.tipDialogGameObject.transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();

        this.stepTwoTransform = this.transform.Find("TopLayerContent/StepTwoDialog");
        this.resultTransform = this.stepTwoTransform.Find("DialogContent/ResultContent");
        
        this.middleCenterHorizontalText = this.transform.Find("TopLayerContent/StepTwoDialog/DialogContent/ResultContent/ResultTable/MiddleCenter/HorizontalText").GetComponent<Text>();
        this.middleCenterVerticalText = this.transform.Find("TopLayerContent/StepTwoDialog/DialogContent/ResultContent/ResultTable/MiddleCenter/VerticalText").GetComponent<Text>();
        
        this.leftTopHorizontalText = this.transform.Find("TopLayerContent/StepTwoDialog/DialogContent/ResultContent/ResultTable/LeftTop/HorizontalText").GetComponent<Text>();
        this.leftTopVerticalText = this.transform.Find("TopLayerContent/StepTwoDialog/DialogContent/ResultContent/ResultTable/LeftTop/VerticalText").GetComponent<Text>();
        
        this.leftBottomHorizontalText = this.transform.Find("TopLayerContent/StepTwoDialog/DialogContent/ResultContent/ResultTable/LeftBottom/HorizontalText").GetComponent<Text>();
        this.leftBottomVerticalText = this.transform.Find("TopLayerContent/StepTwoDialog/DialogContent/ResultContent/ResultTable/LeftBottom/VerticalText").GetComponent<Text>();

        this.rightTopHorizontalText = this.transform.Find("TopLayerContent/StepTwoDialog/DialogContent/ResultContent/ResultTable/RightTop/HorizontalText").GetComponent<Text>();
        this.rightTopVerticalText = this.transform.Find("TopLayerContent/StepTwoDialog/DialogContent/ResultContent/ResultTable/RightTop/VerticalText").GetComponent<Text>();
    
        this.rightBottomHorizontalText = this.transform.Find("TopLayerContent/StepTwoDialog/DialogContent/ResultContent/ResultTable/RightBottom/HorizontalText").GetComponent<Text>();
        this.rightBottomVerticalText = this.transform.Find("TopLayerContent/StepTwoDialog/DialogContent/ResultContent/ResultTable/RightBottom/VerticalText").GetComponent<Text>();

        this.avgHorizontalText = this.transform.Find("TopLayerContent/StepTwoDialog/DialogContent/ResultContent/ResultTable/Avg/HorizontalText").GetComponent<Text>();
        this.avgVerticalText = this.transform.Find("TopLayerContent/StepTwoDialog/DialogContent/ResultContent/ResultTable/Avg/VerticalText").GetComponent<Text>();

        this.blueBoxTransform = this.transform.Find("TopLayerContent/ShowContent/InteractionLayer/BlueBox");
        this.blueTransform = this.transform.Find("TopLayerContent/ShowContent/InteractionLayer/BlueBox/Blue").GetComponent<RectTransform>();
        this.redTransform = this.transform.Find("TopLayerContent/ShowContent/InteractionLayer/Red").GetComponent<RectTransform>();

        this.finishButton = this.resultTransform.Find("FinishButton").GetComponent<Button>();

        this.confirmButton = this.transform.Find("TopLayerContent/ConfirmButton").GetComponent<Button>();

        this.Directions = this.transform.Find("TopLayerContent/Directions").gameObject;

        // The InteractionLayer component comes from "ShowContent/Interaction", a different node
        // from the "InteractionLayer" parent of the blue box.
        this.InteractionLayer = this.transform.Find("TopLayerContent/ShowContent/Interaction").GetComponent<InteractionLayer>();

        this.Resize();
    }

    /// <summary>
    /// Scales the tip dialog by the smaller of canvas width / 1920 and height / 1080 so it fits
    /// both dimensions. For example, a 2400×1080 canvas gives 1.25 and 1.0, so the scale is 1.0.
    /// </summary>
    private void Resize()
    {
        Vector2 uiScale = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;

        var widthScale = uiScale.x / 1920f;
        var heightScale = uiScale.y / 1080f;

        var minValue = Mathf.Min(widthScale, heightScale);

        tipDialogGameObject.transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(minValue, minValue, minValue);
    }

    /// <summary>
    /// Forwards activation so each reopening resets the check; the null check skips the call while
    /// the controller is unassigned.
    /// </summary>
    private void OnEnable()
    {
        normalCheckController?.OnEnable();
    }

    /// <summary>
    /// Drives the controller's per-frame keyboard, mouse and Enter handling.
    /// </summary>
    private void Update()
    {
        normalCheckController?.Update();
    }
}
