/*
 * Singleton that drives the recharge dialog. RechargeView.Awake passes itself to InitWithView,
 * which wires the close and recharge buttons and initialises RechargeModel. Every later call uses
 * the stored view, so InitWithView has to come first. Re-enabling the dialog empties both inputs.
 * A recharge click shows a warning for a missing field, or else passes both values to the model.
 */
using Scripts.Home.Recharge;

/// <summary>
/// 充值弹窗控制器：输入卡号和卡密充值
/// </summary>
public class RechargeController
{
    RechargeView rechargeView;
    RechargeModel rechargeModel;

    private RechargeController() { }
    private static readonly RechargeController singleInstance = new RechargeController();
    public static RechargeController Instance
    {
        get { return RechargeController.singleInstance; }
    }

    public void InitWithView(BaseView view)
    {
        rechargeView = view as RechargeView;
        InitButtonClick();
        rechargeModel = RechargeModel.Instance;
        rechargeModel.Init();
    }
    public void OnEnable()
    {
        EamthStringInput();
    }
    /// <summary>
    /// 清空卡号和卡密
    /// </summary>
    public void EamthStringInput()
    {
        rechargeView.CardNumberInput.text = "";
        rechargeView.CardPasswordInput.text = "";
    }
    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        rechargeView.Hide();
    }
    /// <summary>
    /// The card number is checked first, so with both fields empty only the card-number warning
    /// appears and nothing is sent.
    /// </summary>
    private void OnRecharge()
    {
        GlobalController.Instance.OnClickButton();
        string cardNumber = rechargeView.CardNumberInput.text;
        string cardPassword = rechargeView.CardPasswordInput.text;
        if (Amblyopia.Tool.CheckNull(cardNumber))
        {
            Alert.Instance.ShowWarn("请输入卡号");
            return;
        }
        if (Amblyopia.Tool.CheckNull(cardPassword))
        {
            Alert.Instance.ShowWarn("请输入卡密");
            return;
        }
        rechargeModel.SendRecharge(cardNumber, cardPassword);
    }
    private void InitButtonClick()
    {
        rechargeView.closeButton.onClick.AddListener(OnClose);
        rechargeView.RechargeButton.onClick.AddListener(OnRecharge);
    }
}
