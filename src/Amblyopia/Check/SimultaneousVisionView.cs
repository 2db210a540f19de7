using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SimultaneousVisionView : BaseView
{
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
    public Transform stepTwotrTransform;

    [HideInInspector]
    public Button closeButton;

    [HideInInspector]
    public Transform radioChooceTransform;

    [HideInInspector]
    public Transform resultTransform;

    [HideInInspector]
    public Text resultText;

    [HideInInspector]
    public Button confirmButton;

    [HideInInspector]
    public Button finishButton;

    [HideInInspector]
    public Button nextButton;

    [HideInInspector]
    public Toggle upToggle;

    [HideInInspector]
    public Toggle leftToggle;

    [HideInInspector]
    public Toggle rightToggle;

    private SimultaneousVisionController simultaneousVisionController;

    void Awake()
    {
        this.InitUI();

        this.simultaneousVisionController = SimultaneousVisionController.Instance;
        this.simultaneousVisionController.InitWithView(this);
    }

    public void InitUI()
    {
        this.backButton = this.transform.Find("TopLayerContent/BackButton").GetComponent<Button>();

        this.stepTwotrTransform = this.transform.Find("TopLayerContent/StepTwoDialog");
        this.radioChooceTransform = this.stepTwotrTransform.Find("DialogContent/RadioChooceContent");
        this.resultTransform = this.stepTwotrTransform.Find("DialogContent/ResultContent");
        
        this.closeButton = this.transform.Find("TopLayerContent/StepTwoDialog/DialogContent/CloseButton").GetComponent<Button>();

        this.twoButton = this.radioChooceTransform.Find("TwoChoice/TwoButton").GetComponent<Button>();
        this.threeButton = this.radioChooceTransform.Find("ThreeChoice/ThreeButton").GetComponent<Button>();
        this.fourButton = this.radioChooceTransform.Find("FourChoice/FourButton").GetComponent<Button>();
        this.fiveButton = this.radioChooceTransform.Find("FiveChoice/FiveButton").GetComponent<Button>();

        var option = this.transform.Find("TopLayerContent/StepTwoDialog/DialogContent/RadioChooceContent/FiveChoice");

        this.upToggle = option.Find("Up").GetComponent<Toggle>();
        this.leftToggle = option.Find("Left").GetComponent<Toggle>();
        this.rightToggle = option.Find("Right").GetComponent<Toggle>();

        this.resultText = this.resultTransform.Find("ShowText").GetComponent<Text>();

        this.confirmButton = this.resultTransform.Find("ConfirmButton").GetComponent<Button>();
        this.finishButton = this.resultTransform.Find("FinishButton").GetComponent<Button>();
        this.nextButton = this.resultTransform.Find("NextButton").GetComponent<Button>();
    }
}
