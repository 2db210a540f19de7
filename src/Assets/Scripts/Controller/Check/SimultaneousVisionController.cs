/*
 * Handles a check step in which the user picks one of four buttons, each recording an outcome in
 * CheckDialogController's shared checkData. Buttons 2, 3 and 4 show a result at once, while button
 * 5 shows direction toggles whose choice OnConfirm records. Next restores the panels and opens the
 * normal check dialog, and Back can discard all data after confirmation.
 */
using Scripts.Entity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Amblyopia;

public class SimultaneousVisionController
{
    /// <summary>
    /// Eager singleton: InitWithView rebinds it to whichever view calls it and adds listeners to
    /// that view's buttons.
    /// </summary>
    private static readonly SimultaneousVisionController singleInstance = new SimultaneousVisionController();

    private SimultaneousVisionView simultaneousVisionView;

    private Dictionary<System.Enum, GameObject> contentObjects = new Dictionary<System.Enum, GameObject>();
    
    private SimultaneousVisionController()
    {
        
    }

    public static SimultaneousVisionController Instance
    {
        get
        {
            return singleInstance;
        }
    }

    public void InitWithView(BaseView view)
    {
        this.simultaneousVisionView = view as SimultaneousVisionView;

        this.InitButtonClick();

        this.ResetUI();
    }

    /// <summary>
    /// index is the fixed number each button passes in InitButtonClick. Choices 2 and 3 record
    /// simult 0 or 1 and preset the later fields, and 4 records simult 2 while leaving the other
    /// fields untouched. Choice 5 only swaps in the toggle panel and records nothing until
    /// OnConfirm; any other index just opens the step-two panel.
    /// </summary>
    public void OnClickedCountChoice(int index)
    {
        GlobalController.Instance.OnClickButton();

        this.simultaneousVisionView.stepTwoTransform.gameObject.SetActive(true);

        switch (index){
            case 2:
                this.simultaneousVisionView.radioChoiceTransform.gameObject.SetActive(false);
                this.simultaneousVisionView.resultTransform.gameObject.SetActive(true);

                this.simultaneousVisionView.finishButton.gameObject.SetActive(false);
                this.simultaneousVisionView.nextButton.gameObject.SetActive(true);

                this.simultaneousVisionView.resultText.text = "检查结果：左眼被抑制";

                CheckDialogController.Instance.checkData.simult = 0;

                // 如果是左眼或右眼被抑制，則後面所有檢查項目都判為 999
                CheckDialogController.Instance.checkData.divide = 999;

                CheckDialogController.Instance.checkData.fucou = 999;

                CheckDialogController.Instance.checkData.stere = 999;

                // The deviation fields are strings, in the same text format the normal check
                // writes.
                CheckDialogController.Instance.checkData.horizontal = "0";
                CheckDialogController.Instance.checkData.vertical = "0";

            break;
            
            case 3:
                this.simultaneousVisionView.radioChoiceTransform.gameObject.SetActive(false);
                this.simultaneousVisionView.resultTransform.gameObject.SetActive(true);

                this.simultaneousVisionView.finishButton.gameObject.SetActive(false);
                this.simultaneousVisionView.nextButton.gameObject.SetActive(true);

                this.simultaneousVisionView.resultText.text = "检查结果：右眼被抑制";
                
                CheckDialogController.Instance.checkData.simult = 1;

                CheckDialogController.Instance.checkData.divide = 999;

                CheckDialogController.Instance.checkData.fucou = 999;

                CheckDialogController.Instance.checkData.stere = 999;

                CheckDialogController.Instance.checkData.horizontal = "0";
                CheckDialogController.Instance.checkData.vertical = "0";

            break;

            case 4:
                this.simultaneousVisionView.radioChoiceTransform.gameObject.SetActive(false);
                this.simultaneousVisionView.resultTransform.gameObject.SetActive(true);

                this.simultaneousVisionView.finishButton.gameObject.SetActive(false);
                this.simultaneousVisionView.nextButton.gameObject.SetActive(true);

                this.simultaneousVisionView.resultText.text = "检查结果：有同时视功能";

                // Only simult changes for this result, so divide, fucou, stere and the deviation
                // fields keep whatever checkData already held.
                CheckDialogController.Instance.checkData.simult = 2;

            break;

            case 5:
                this.simultaneousVisionView.resultTransform.gameObject.SetActive(false);
                this.simultaneousVisionView.radioChoiceTransform.gameObject.SetActive(true);
            break;
        }
    }

    /// <summary>
    /// Checks the toggles in the order left, right, up and takes the first one that is on. If none
    /// of those three is on, the result falls through to simult 6, so codes 3 to 6 come only from
    /// here.
    /// </summary>
    public void OnConfirm()
    {
        this.simultaneousVisionView.radioChoiceTransform.gameObject.SetActive(false);
        this.simultaneousVisionView.resultTransform.gameObject.SetActive(true);

        if (this.simultaneousVisionView.leftToggle.isOn) 
        {
            this.simultaneousVisionView.resultText.text = "检查结果：内斜";
            CheckDialogController.Instance.checkData.simult = 3;
        } else if(this.simultaneousVisionView.rightToggle.isOn) {
            this.simultaneousVisionView.resultText.text = "检查结果：外斜";
            CheckDialogController.Instance.checkData.simult = 4;
        } else if(this.simultaneousVisionView.upToggle.isOn) {
            this.simultaneousVisionView.resultText.text = "检查结果：右上斜";
            CheckDialogController.Instance.checkData.simult = 5;
        } else {
            this.simultaneousVisionView.resultText.text = "检查结果：左上斜";
            CheckDialogController.Instance.checkData.simult = 6;
        }

        this.simultaneousVisionView.finishButton.gameObject.SetActive(false);
        this.simultaneousVisionView.nextButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// On confirm, replaces the shared checkData with a new CheckData, which loses the values this
    /// step and earlier steps wrote, then hides the view.
    /// </summary>
    public void OnBack()
    {
        GlobalController.Instance.OnClickButton();

        libx.MessageBox.Show("关闭", "检查未完成，若退出则本次检查结果将丢失，确认要退出？", (confirm) =>
        {
            if (confirm)
            {
                CheckDialogController.Instance.checkData = null;

                CheckDialogController.Instance.checkData = new CheckData();

                this.simultaneousVisionView.Hide();
            }
        }, "确认", "取消");
    }

    /// <summary>
    /// Hides the step-two panel but keeps any values OnClickedCountChoice already wrote to
    /// checkData.
    /// </summary>
    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        this.simultaneousVisionView.stepTwoTransform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Makes the toggle panel visible and hides the result panel so the next opening starts at the
    /// choice, then hides the view without opening another dialog.
    /// </summary>
    public void OnFinish()
    {
        GlobalController.Instance.OnClickButton();

        this.simultaneousVisionView.stepTwoTransform.gameObject.SetActive(false);
        this.simultaneousVisionView.radioChoiceTransform.gameObject.SetActive(true);
        this.simultaneousVisionView.resultTransform.gameObject.SetActive(false);

        this.simultaneousVisionView.Hide();
    }

    /// <summary>
    /// Performs the same reset as OnFinish, then loads the next check dialog into the top layer
    /// node before hiding. Every result path activates this Next button.
    /// </summary>
    public void OnNext()
    {
        GlobalController.Instance.OnClickButton();

        this.simultaneousVisionView.stepTwoTransform.gameObject.SetActive(false);
        this.simultaneousVisionView.radioChoiceTransform.gameObject.SetActive(true);
        this.simultaneousVisionView.resultTransform.gameObject.SetActive(false);

        Tool.LoadDialog("Check/CheckItem/NormalCheckTopLayer", HomeController.Instance.GetTopLayerNode());

        this.simultaneousVisionView.Hide();
    }

    /// <summary>
    /// Called from InitWithView; radioChoiceTransform is left as it is.
    /// </summary>
    public void ResetUI()
    {
        this.simultaneousVisionView.stepTwoTransform.gameObject.SetActive(false);
        this.simultaneousVisionView.resultTransform.gameObject.SetActive(false);
    }

    /// <summary>
    /// The four choice buttons pass their own number to OnClickedCountChoice through lambdas.
    /// </summary>
    private void InitButtonClick()
    {
        this.simultaneousVisionView.backButton.onClick.AddListener(OnBack);
        this.simultaneousVisionView.closeButton.onClick.AddListener(OnClose);

        this.simultaneousVisionView.twoButton.onClick.AddListener(() => { OnClickedCountChoice(2); });
        this.simultaneousVisionView.threeButton.onClick.AddListener(() => { OnClickedCountChoice(3); });
        this.simultaneousVisionView.fourButton.onClick.AddListener(() => { OnClickedCountChoice(4); });
        this.simultaneousVisionView.fiveButton.onClick.AddListener(() => { OnClickedCountChoice(5); });

        this.simultaneousVisionView.confirmButton.onClick.AddListener(OnConfirm);
        this.simultaneousVisionView.finishButton.onClick.AddListener(OnFinish);
        this.simultaneousVisionView.nextButton.onClick.AddListener(OnNext);
    }
}
