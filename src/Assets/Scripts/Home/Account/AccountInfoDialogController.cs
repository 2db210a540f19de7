/*
 * Drives the account information dialog: one shared instance wires the view's buttons, copies
 * account figures from GlobalController into the view's text fields and opens the related record
 * dialogs. The view calls InitWithView from its Awake, after it has found its buttons, and then
 * calls OnEnable each time it is shown. OnEnable either asks the model to query user info when
 * none is cached or fills the fields straight away. Each button handler calls
 * GlobalController.OnClickButton before acting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AccountInfoDialogController
{
    AccountInfoDialogView accountInfoDialogView;
    Scripts.Home.Account.AccountInfoDialogModel accountInfoDialogModel;
    Dictionary<Enum, GameObject> contentObjects = new Dictionary<Enum, GameObject>();
    private AccountInfoDialogController() { }
    /// <summary>
    /// Single shared instance, so each view passed to InitWithView replaces the stored view
    /// reference and the handlers then act on the most recently initialised view.
    /// </summary>
    private static readonly AccountInfoDialogController singleInstance = new AccountInfoDialogController();

    public static AccountInfoDialogController Instance
    {
        get { return AccountInfoDialogController.singleInstance; }
    }

    /// <summary>
    /// Expects an AccountInfoDialogView, because the cast yields null for any other type; listeners
    /// are added on every call, and the model is initialised again each time.
    /// </summary>
    public void InitWithView(BaseView view)
    {
        accountInfoDialogView = view as AccountInfoDialogView;
        InitButtonClick();
        accountInfoDialogModel = Scripts.Home.Account.AccountInfoDialogModel.Instance;
        accountInfoDialogModel.Init();
    }

    public void OnClickedCureRecord()
    {
        GlobalController.Instance.OnClickButton();
        // Loads the record dialog under this dialog's parent, so it becomes a sibling of the
        // account dialog, not a child of it.
        Amblyopia.Tool.LoadDialog("Account/CureRecordDialog", accountInfoDialogView.transform.parent.gameObject);
    }

  

    public void OnClickedRechargeQuery()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("Account/RechargeRecordDialog", accountInfoDialogView.transform.parent.gameObject);
    }

    public void OnClickedPersonalHistoryInformation()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("Check/ViewReportDialog", accountInfoDialogView.transform.parent.gameObject);
    }

  
    public void OnIntegralRecord()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("Account/IntegralRecordDialog", accountInfoDialogView.transform.parent.gameObject);
    }

    private void OnCancelAccount()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("Account/CancelAccountDialog", accountInfoDialogView.transform.parent.gameObject);
    }
    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        accountInfoDialogView.Hide();
    }
    /// <summary>
    /// With no cached user info, the model's query is left to obtain it; otherwise the fields are
    /// filled from the cache and the loading indicator is hidden here.
    /// </summary>
    public void OnEnable()
    {
        if(GlobalController.Instance.UserInfo==null)
        {
            accountInfoDialogModel.QueryUserInfo();
        }
        else
        {
            ResetData();
            GlobalController.Instance.HideLoading();
        }
    }
    public void ResetData()
    {
        // Unity's object test is false for a missing or destroyed view, so the fields are written
        // only while the view is alive; UserProfile and UserInfo must both be set before this
        // runs.
        if (accountInfoDialogView)
        {
            accountInfoDialogView.userNameText.text = GlobalController.Instance.UserProfile.szName;
            accountInfoDialogView.loginIdText.text = GlobalController.Instance.UserProfile.szAccounts;
            
            accountInfoDialogView.cureTimesText.text = GlobalController.Instance.UserInfo.has_consume.ToString();
            accountInfoDialogView.residueTimesText.text = GlobalController.Instance.UserInfo.over_count.ToString();
            accountInfoDialogView.rechargeTimesText.text = GlobalController.Instance.UserInfo.has_recharge.ToString();
            accountInfoDialogView.giftTimes.text = GlobalController.Instance.UserInfo.gift_count.ToString();
            accountInfoDialogView.ResidueScoreText.text= GlobalController.Instance.UserInfo.integral.ToString();
        }
    }
    private void InitButtonClick()
    {
        accountInfoDialogView.closeButton.onClick.AddListener(OnClose);
        accountInfoDialogView.cureRecordButton.onClick.AddListener(OnClickedCureRecord);
        accountInfoDialogView.rechargeQueryButton.onClick.AddListener(OnClickedRechargeQuery);
        accountInfoDialogView.personalHistoryInformationButton.onClick.AddListener(OnClickedPersonalHistoryInformation);
        accountInfoDialogView.IntegralRecordButton.onClick.AddListener(OnIntegralRecord);
        accountInfoDialogView.CancelAccountButton.onClick.AddListener(OnCancelAccount);
    }
}
