/*
 * Controls the account cancellation dialog through a single shared instance. It initialises the
 * model and binds the close and save buttons, and it clears the card number whenever the dialog is
 * enabled. On save it passes the entered card number to the model's UserSignOut or shows a prompt
 * asking for one.
 */
using UnityEngine;

public class CancelAccountDialogController
{
    CancelAccountDialogView cancelAccountDialogView;
    Scripts.Home.Account.CancelAccountDialogModel cancelAccountDialogModel;
   
    private CancelAccountDialogController() { }
    private static readonly CancelAccountDialogController singleInstance = new CancelAccountDialogController();
    public static CancelAccountDialogController Instance
    {
        get { return CancelAccountDialogController.singleInstance; }
    }

    public void InitWithView(BaseView view)
    {
        cancelAccountDialogModel = Scripts.Home.Account.CancelAccountDialogModel.Instance;
        cancelAccountDialogModel.Init();
        cancelAccountDialogView = view as CancelAccountDialogView;
        InitButtonClick();
    }
    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        cancelAccountDialogView.Hide();
    }
    /// <summary>
    /// The input is sent only when Amblyopia.Tool.CheckNull returns false for it; otherwise a
    /// message box asks for the card number, and its callback does nothing.
    /// </summary>
    private void OnSave()
    {
        GlobalController.Instance.OnClickButton();
        string cardnumber = cancelAccountDialogView.CardNumberInput.text;
        if (!Amblyopia.Tool.CheckNull(cardnumber))
        {
            cancelAccountDialogModel.UserSignOut(cardnumber);
         
        }
        else
        {
            libx.MessageBox.Show("提示", "请输入卡号", (bool confirm) => { }, "确认", "取消");
        }
    }
    public void OnEnable()
    {
        cancelAccountDialogView.CardNumberInput.text = "";
    }
    private void InitButtonClick()
    {
        cancelAccountDialogView.closeButton.onClick.AddListener(OnClose);
        cancelAccountDialogView.SaveButton.onClick.AddListener(OnSave);
    }
}
