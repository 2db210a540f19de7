/*
 * Runs the account-activation dialog: the view's Awake calls InitWithView, which wires the buttons
 * and shows a masked mobile number. The view's per-frame Update then turns the shared static
 * countdown mCd into the get-code button's label and colour. The get-code button sends a code
 * request only while mCd is zero or below. The confirm button sends a verify request only when the
 * typed code has at least six characters and the model holds a nonzero code id.
 */
using System;
using System.Text.RegularExpressions;
using Scripts.ActivateAccount;
using Scripts.NetWork;
using UnityEngine;

public class ActivateAccountController
{
    public static ActivateAccountController Instance { get; } = new ActivateAccountController();

    private ActivateAccountController() { }

    /// <summary>
    /// Set by InitWithView; Update and every handler dereference it, so InitWithView must run
    /// before either.
    /// </summary>
    private ActivateAccountView activateAccountView;
    private ActivateAccountModel activateAccountModel;

    /// <summary>
    /// 验证码获取倒计时
    /// </summary>
    public static float mCd = 0;

    public void InitWithView(BaseView view)
    {
        activateAccountView = view as ActivateAccountView;
        activateAccountModel = ActivateAccountModel.Instance;
        activateAccountModel.Init();

        InitButtonClick();
        // 手机号码 138*****567
        string tel =
            Regex.Replace(GlobalController.Instance.UserProfile.szMobile, "(\\d{3})\\d{5}(\\d{3})", "$1*****$2");
        // The pattern masks the middle five of eleven consecutive digits, e.g. "13812345567"
        // becomes "138*****567"; a number without eleven digits in a row is shown unchanged.
        activateAccountView.mTelephoneTx.text = tel;
        activateAccountView.mHintMsgTx.text = string.Format("验证码将发送至您({0})的手机号码上，请在一分钟内输入验证码", tel);

        // Same blue as Update's reset branch, so the button opens in its ready state.
        activateAccountView.mGetCodeBtnTx.color = new Color(0.02745098f, 0.6156863f, 0.8509804f, 1);
        activateAccountView.mGetCodeBtnTx.text = "获取验证码";
    }

    public void Update()
    {
        // Counts down by frame time and shows the floor of what remains, e.g. mCd 59.7 shows
        // "重新发送(59)", and the last fraction of a second shows (0).
        if (mCd > 0)
        {
            mCd -= Time.deltaTime;
            //display
            if (activateAccountView.mGetCodeBtnTx.text == "获取验证码")
            {
                // Greying happens only while the label still holds the default text, i.e. on the
                // first countdown frame.
                activateAccountView.mGetCodeBtnTx.color = new Color(0.7019608f, 0.7019608f, 0.7019608f, 1);
            }

            activateAccountView.mGetCodeBtnTx.text = string.Format("重新发送({0})", Mathf.FloorToInt(mCd));
        }
        else
        {
            // The label check makes the reset run once after the countdown ends instead of every
            // frame.
            if (activateAccountView.mGetCodeBtnTx.text != "获取验证码")
            {
                activateAccountView.mGetCodeBtnTx.color = new Color(0.02745098f, 0.6156863f, 0.8509804f, 1);
                activateAccountView.mGetCodeBtnTx.text = "获取验证码";
            }
        }
    }

    void InitButtonClick()
    {
        activateAccountView.closeButton.onClick.AddListener(OnClose);
        // 确定
        activateAccountView.mSureBtn.onClick.AddListener(OnSureClick);
        // 获取验证码
        activateAccountView.mGetCodeBtn.onClick.AddListener(OnGetCodeClick);
        //限制验证码输入框 必须为数字
        activateAccountView.mCodeInput.onValueChanged.AddListener(OnCodeInputChanged);
    }

    private void OnCodeInputChanged(string arg)
    {
        // Keeps only digits by joining every single-digit match, e.g. "1a2-3" becomes "123".
        string patternCode = "[0-9]";
        string valideCode = "";
        var mat = Regex.Matches(arg, patternCode);
        foreach (var content in mat)
        {
            valideCode += content.ToString();
        }

        activateAccountView.mCodeInput.text = valideCode;
    }

    //关闭
    void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        CloseView();
    }

    private void OnGetCodeClick()
    {
        GlobalController.Instance.OnClickButton();
        // Clicks during the countdown only play the click sound.
        if (mCd > 0)
        {
            return;
        }

        NetHelper.Instance.SendTelCodeReq();
    }

    private void OnSureClick()
    {
        GlobalController.Instance.OnClickButton();
        string code = activateAccountView.mCodeInput.text;
        if (string.IsNullOrEmpty(code) || string.IsNullOrWhiteSpace(code))
        {
            Alert.Instance.ShowWarn("请输入验证码");
            return;
        }

        // Codes shorter than six characters are rejected here; longer ones go on to the server.
        if (code.Length < 6)
        {
            Alert.Instance.ShowWarn("验证码错误，请重新输入。");
            return;
        }

        // A code id of 0 means no code has been issued yet, so there is nothing to verify against.
        if (ActivateAccountModel.mCodeId == 0)
        {
            Alert.Instance.ShowWarn("请先获取验证码！！");
            return;
        }

        NetHelper.Instance.SendTelCodeVerifyReq(code, ActivateAccountModel.mCodeId);
    }

    public void CloseView()
    {
        activateAccountView.Hide();
    }
}
