/*
 * Singleton controller that fills a personal-info view from a UserInfo and handles the view's
 * buttons. InitWithView must run first: it keeps the view, wires the edit, privacy, bind and
 * unbind buttons, sets the edit button state and initialises the model. OnEnable then shows a
 * loading indicator and asks the model for user info, and UpdatePersonalInfo writes a UserInfo
 * into the view's fields. Privacy consent is read from and saved to a binary file under
 * BaseDataPath, and the edit dialog opens only while the privacy toggle is on. WeChat binding and
 * unbinding pass through a confirmation or an auth callback before reaching the model.
 */
using Scripts.Entity;
using UnityEngine;
using Scripts.Home.UserProfile;
using DG.Tweening;
using UnityEngine.UI;
using Amblyopia;
using libx;
using System;
using UnityEngine.Events;

public class PersonalInfoController
{
    /// <summary>
    /// Personal Controller单例
    /// </summary>
    private static readonly PersonalInfoController singleInstance = new PersonalInfoController();

    /// <summary>
    /// Personal Controller单例属性
    /// </summary>
    public static PersonalInfoController Instance { get { return singleInstance; } }

    /// <summary>
    /// The private constructor leaves the static field as the only instance, created eagerly.
    /// </summary>
    private PersonalInfoController() { }

    /// <summary>
    /// 关联视图UI
    /// </summary>
    private PersonalInfoView personalInfoView;

    /// <summary>
    /// 订制表格
    /// </summary>
    private PersonalInfoModel personalInfoModel;

    /// <summary>
    /// 用户信息
    /// </summary>
    public UserInfo userInfo;

    /// <summary>
    /// 记录用户头像标记
    /// </summary>
    public int avatarIndex;

    /// <summary>
    /// Cached privacy consent; it stays false until the consent file or the privacy dialog sets it,
    /// and it keeps its old value when the file yields nothing.
    /// </summary>
    private bool isAgreePrivacy;

    /// <summary>
    /// Precondition: view must be a PersonalInfoView, since the cast gives null otherwise. Each
    /// call adds another listener to each button, so call it once per view.
    /// </summary>
    public void InitWithView(BaseView view)
    {
        personalInfoView = view as PersonalInfoView;
        InitButtonClick();
        personalInfoModel = PersonalInfoModel.Instance;
        personalInfoModel.Init();
        // Fills allAvatar, the container whose children ShowAvatar indexes by faceid.
        PersonalInfoEditDialogController.Instance.LoadAllAvatar(personalInfoView.allAvatar,false);
    }

    /// <summary>
    /// 更新信息
    /// </summary>
    /// <param name="userInfo"></param>
    public void UpdatePersonalInfo(UserInfo userInfo)
    {
        // Unity's bool conversion also treats a destroyed view as false, so nothing is written to
        // a dead UI.
        if (!personalInfoView)
        {
            return;
        }
        this.userInfo = userInfo;
        // faceid is used as a child index, so it must lie between 0 and allAvatar.childCount - 1
        // or GetChild throws.
        ShowAvatar((int)userInfo.faceid);
        // A null date string gives DateTime.MinValue, which shows as 1/1/1. A string that cannot
        // be parsed throws FormatException before any field is filled.
        DateTime BirthdayTime = Convert.ToDateTime(userInfo.szBirthdayDate);//生日
        if (userInfo.szName == null)
        {
            personalInfoView.userNameText.text = "无数据";
        }
        else
        {
            personalInfoView.userNameText.text = userInfo.szName;//用户名
        }

        // Only "0" selects male. Any other value, null included, selects female.
        if (userInfo.szSex== "0")
        {
            personalInfoView.maleToggle.isOn = true;//性别
        }
        else
        {
            personalInfoView.femaleToggle.isOn = true;
        }
        personalInfoView.birthdayYearText.text = BirthdayTime.Year.ToString();//年
        personalInfoView.birthdayMonthText.text = BirthdayTime.Month.ToString();//月
        personalInfoView.birthdayDayText.text = BirthdayTime.Day.ToString();//日
        personalInfoView.telephoneText.text = userInfo.szMobile;//电话
        personalInfoView.countryText.text = "中国";
        personalInfoView.provinceText.text = userInfo.szPriove;//省
        personalInfoView.cityText.text = userInfo.szCity;//市

        personalInfoView.MyAddressText.text = userInfo.szAddress;//地址
        
        // An in-hospital flag of 1 hides the birthday text, and any other value shows it.
        if (GlobalController.Instance.UserProfile.is_inhospital == 1)
        {
            personalInfoView.mBirthdayText.gameObject.SetActive(false);
        }else
        {
            personalInfoView.mBirthdayText.gameObject.SetActive(true);
        }

        //标签
        int tagInt=0;
        // No name hides both tags. Otherwise both show only when usertype parses to 5: "5" shows
        // them, while "3" or "abc" hides them.
        if (userInfo.szName == null)
        {
            personalInfoView.VIP1.SetActive(false);
            personalInfoView.VIP2.SetActive(false);
        }
        else if(int.TryParse(GlobalController.Instance.UserProfile.usertype, out tagInt))
        {
            personalInfoView.VIP1.gameObject.SetActive(tagInt == 5);
            personalInfoView.VIP2.gameObject.SetActive(tagInt == 5);
        }
        else
        {
            personalInfoView.VIP1.gameObject.SetActive(false);
            personalInfoView.VIP2.gameObject.SetActive(false);
        }


        //隐私政策
        System.Object privacyProtocol = Tool.GetBinaryFormatterData(GlobalController.Instance.BaseDataPath + "privacyPolicy.data");
        if (privacyProtocol != null)
        {
            // The stored object must be a PrivacyData, or this cast throws.
            PrivacyData privacyData = (PrivacyData)privacyProtocol;
            isAgreePrivacy = privacyData.Authorized;
        }
        personalInfoView.PrivateToggle.isOn = isAgreePrivacy;

    }
    /// <summary>
    /// Copies the sprite of the chosen avatar child into the main avatar image.
    /// </summary>
    public void ShowAvatar(int faceid)
    {
        personalInfoView.avatarImg.sprite = personalInfoView.allAvatar.GetChild(faceid).GetComponent<Image>().sprite;
    }

    /// <summary>
    /// Needs InitWithView first, because personalInfoModel is assigned there.
    /// </summary>
    public void OnEnable()
    {
        GlobalController.Instance.ShowLoading("");
        personalInfoModel.ReqUserInfo();
    }

    /// <summary>
    /// 按钮数据绑定（n个按钮绑定n个方法）
    /// </summary>
    public void OnEditPersonalInfo()
    {
        GlobalController.Instance.OnClickButton();
        // With the toggle off, a message box asks the user to accept the privacy policy, and its
        // callback does nothing on either answer.
        if (personalInfoView.PrivateToggle.isOn)
        {
            Tool.LoadDialog("PersonalData/PersonalInfoEditDialog", GameObject.Find("Canvas/DialogNode"));
            return;
        }
        MessageBox.Show("提示", "请先勾选软件隐私协议", (bool confirm) =>
        {
            return;
        }, "确认", "取消");
    }

    /// <summary>
    /// 隐私政策
    /// </summary>
    private void OnPrivateButton()
    {
        GlobalController.Instance.OnClickButton();
        // Reject and Agree save the choice to the consent file and update the field. Cancel keeps
        // the previous value.
        PrivacyPolicyController.Instance.AuthorizationOfPrivacy(auth =>
        {
            switch (auth)
            {
                case (PrivacyPolicyController.PrivacyEnum.Reject):
                    isAgreePrivacy = false;
                    Tool.SetBinaryFormatterData(new PrivacyData(false), GlobalController.Instance.BaseDataPath + "privacyPolicy.data");
                    break;
                case (PrivacyPolicyController.PrivacyEnum.Agree):
                    isAgreePrivacy = true;
                    Tool.SetBinaryFormatterData(new PrivacyData(true), GlobalController.Instance.BaseDataPath + "privacyPolicy.data");
                    break;
                case (PrivacyPolicyController.PrivacyEnum.Cancel):
                    break;
            }
            // Runs for every answer, so the toggle always reverts to the stored consent, even if
            // the user flipped it directly.
            personalInfoView.PrivateToggle.isOn = isAgreePrivacy;

        });
    }


    /// <summary>
    /// 微信绑定状态变更
    /// </summary>
    /// <param name="hasBind"></param>
    public void SetWeChatBindState(bool hasBind)
    {
        // Exactly one of Bind and Unbind is visible at a time.
        personalInfoView.BindButton.gameObject.SetActive(!hasBind);
        personalInfoView.UnbindButton.gameObject.SetActive(hasBind);
    }

    /// <summary>
    /// 绑定微信
    /// </summary>
    public void OnBindWeChat()
    {
        GlobalController.Instance.OnClickButton();
        GlobalController.Instance.ShowLoading("");
        // The callback is stored on GlobalController before SendAuth, and the same delegate is
        // passed to SendAuth.
        GlobalController.Instance.WeChatAuthCallBack = BindWeChatCallBack;
        WeChat.WXApi.SendAuth(GlobalController.Instance.WeChatAuthCallBack);
    }

    /// <summary>
    /// 解除微信绑定
    /// </summary>
    public void OnUnbindWeChat()
    {
        GlobalController.Instance.OnClickButton();
        MessageBox.Show("解除绑定", "您确定要解除微信绑定吗？", (bool confirm) =>
        {
            // Only a confirmed answer reaches the model; cancelling leaves the binding unchanged.
            if (confirm)
            {
                personalInfoModel.DoUnbindWeChat();
            }
        }, "确认", "取消");
    }

    /// <summary>
    /// 微信绑定回调
    /// </summary>
    /// <param name="weChatUserInfo"></param>
    private void BindWeChatCallBack(WeChatUserInfo weChatUserInfo)
    {
        // A null result counts as a failed authorisation and only shows a warning.
        if (weChatUserInfo != null)
        {
            personalInfoModel.DoBindWeChat(weChatUserInfo);
        }
        else
        {
            Alert.Instance.ShowWarn("授权失败");
        }
    }

    /// <summary>
    /// 账号类型提示文字及编辑按钮变化
    /// </summary>
    private void SetHintText()
    {
        // The usertype 5 rule matches the VIP tags: the hint shows, editing is disabled and the
        // button is greyed to 0.8. Any other value restores a white, clickable button.
        if (int.TryParse(GlobalController.Instance.UserProfile.usertype, out int result) && result == 5)
        {
            personalInfoView.HintText.gameObject.SetActive(true);
            personalInfoView.EditButton.interactable = false;
            personalInfoView.EditButton.GetComponent<Image>().color= new Color(0.8f,0.8f,0.8f);
            return;
        }
        personalInfoView.HintText.gameObject.SetActive(false);
        personalInfoView.EditButton.interactable = true;
        personalInfoView.EditButton.GetComponent<Image>().color = new Color(1, 1, 1);
    }

    /// <summary>
    /// 绑定按钮
    /// </summary>
    private void InitButtonClick()
    {
        personalInfoView.EditButton.onClick.AddListener(OnEditPersonalInfo);
        personalInfoView.PrivateButton.onClick.AddListener(OnPrivateButton);
        personalInfoView.BindButton.onClick.AddListener(OnBindWeChat);
        personalInfoView.UnbindButton.onClick.AddListener(OnUnbindWeChat);
        // This runs only during InitWithView, so a later change to usertype is not reflected until
        // InitWithView runs again.
        SetHintText();
    }
}
