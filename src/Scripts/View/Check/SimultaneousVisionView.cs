/*
 * Sets up the simultaneous-vision check screen. Awake first fills the UI fields through InitUI,
 * then takes the SimultaneousVisionController singleton and hands it this view, so the controller
 * receives a view whose references are already set.
 */
using Amblyopia;
using Scripts.Common;
using Scripts.Entity;
using UnityEngine.UI;
using UnityEngine;

public partial class SimultaneousVisionView : BaseView
{
    /// <summary>
    /// The singleton instance obtained in Awake; it is given this view through InitWithView.
    /// </summary>
    SimultaneousVisionController simultaneousVisionController;

    void Awake()
    {
        //界面元素
        InitUI();
        //渲染控制器
        simultaneousVisionController = SimultaneousVisionController.Instance;
        simultaneousVisionController.InitWithView(this);
    }

    /// <summary>
    /// Paths are relative to this object, and the dialog's elements are found under
    /// stepTwoTransform and resultTransform, so those two must be looked up before their children.
    /// A missing path makes Find return null, and the following GetComponent call then throws
    /// NullReferenceException, which stops the rest of InitUI.
    /// </summary>
    public void InitUI()
    {
        backButton = transform.Find("TopLayerContent/BackButton").GetComponent<Button>();
        twoButton = transform.Find("TopLayerContent/ChoiceContent/ChoiceTip/Two").GetComponent<Button>();
        threeButton = transform.Find("TopLayerContent/ChoiceContent/ChoiceTip/Three").GetComponent<Button>();
        fourButton = transform.Find("TopLayerContent/ChoiceContent/ChoiceTip/Four").GetComponent<Button>();
        fiveButton = transform.Find("TopLayerContent/ChoiceContent/ChoiceTip/Five").GetComponent<Button>();
        stepTwoTransform = transform.Find("TopLayerContent/StepTwoDialog");
        closeButton = stepTwoTransform.Find("CloseButton").GetComponent<Button>();
        radioChoiceTransform = stepTwoTransform.Find("DialogContent/RadioChoice");
        leftToggle = stepTwoTransform.Find("DialogContent/RadioChoice/ToggleGroup/LeftToggle").GetComponent<Toggle>();
        rightToggle = stepTwoTransform.Find("DialogContent/RadioChoice/ToggleGroup/RightToggle").GetComponent<Toggle>();
        upToggle = stepTwoTransform.Find("DialogContent/RadioChoice/ToggleGroup/UpToggle").GetComponent<Toggle>();
        downToggle = stepTwoTransform.Find("DialogContent/RadioChoice/ToggleGroup/DownToggle").GetComponent<Toggle>();
        confirmButton = stepTwoTransform.Find("DialogContent/RadioChoice/ConfirmButton").GetComponent<Button>();
        resultTransform = stepTwoTransform.Find("DialogContent/ResultContent");
        resultText = resultTransform.Find("ResultText").GetComponent<Text>();
        finishButton = resultTransform.Find("FinishButton").GetComponent<Button>();
        nextButton = resultTransform.Find("NextButton").GetComponent<Button>();
        Bg = transform.Find("TopLayerContent/Background").GetComponent<Image>();
        // Reaches into the toggle's own Background/Checkmark child for its Image rather than the
        // Toggle.
        leftCheckmark = stepTwoTransform.Find("DialogContent/RadioChoice/ToggleGroup/LeftToggle/Background/Checkmark").GetComponent<Image>();
        rightToggleBackground = stepTwoTransform.Find("DialogContent/RadioChoice/ToggleGroup/RightToggle/Background").GetComponent<Image>();
    }

}
