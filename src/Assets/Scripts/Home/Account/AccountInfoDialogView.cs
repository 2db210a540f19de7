/*
 * Account information dialog view. On Awake it scales its content to the canvas, looks up its
 * buttons and text fields by fixed child paths, and hands itself to the shared
 * AccountInfoDialogController. Each time the object is enabled it forwards to the controller,
 * which refreshes the displayed figures. The fields are public but hidden in the Inspector and are
 * filled in code.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccountInfoDialogView : DialogBaseView
{
    [HideInInspector]
    public Button closeButton;
    [HideInInspector]
    public Button cureRecordButton;
    [HideInInspector]
    public Button rechargeQueryButton;
    [HideInInspector]
    public Button personalHistoryInformationButton;
    [HideInInspector]
    public Button IntegralRecordButton;
    [HideInInspector]
    public Button CancelAccountButton;
    [HideInInspector]
    public Text userNameText;
    [HideInInspector]
    public Text loginIdText;
    [HideInInspector]
    public Text cureTimesText;
    [HideInInspector]
    public Text residueTimesText;
    [HideInInspector]
    public Text rechargeTimesText;
    [HideInInspector]
    public Text giftTimes;
    [HideInInspector]
    public Text ResidueScoreText;
    AccountInfoDialogController accountInfoDialogController;
    /// <summary>
    /// InitUI must run before InitWithView, since the controller adds listeners to the buttons
    /// found here.
    /// </summary>
    void Awake()
    {
        InitUI();
        accountInfoDialogController = AccountInfoDialogController.Instance;
        accountInfoDialogController.InitWithView(this);
    }
    public void InitUI()
    {
        // Scaling happens before the lookups. The paths assume a Dialog/ScaleLayer hierarchy, and
        // a missing child makes Find return null, so GetComponent then throws.
        Resize();
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        cureRecordButton = transform.Find("Dialog/ScaleLayer/DialogContent/Operates/CureRecordButton").GetComponent<Button>();
        rechargeQueryButton = transform.Find("Dialog/ScaleLayer/DialogContent/Operates/RechargeQueryButton").GetComponent<Button>();
        personalHistoryInformationButton = transform.Find("Dialog/ScaleLayer/DialogContent/Operates/PersonalHistoryInformationButton").GetComponent<Button>();
        IntegralRecordButton = transform.Find("Dialog/ScaleLayer/DialogContent/Operates/IntegralRecordButton").GetComponent<Button>();
        CancelAccountButton = transform.Find("Dialog/ScaleLayer/DialogContent/Operates/CancelAccountButton").GetComponent<Button>();

        userNameText = transform.Find("Dialog/ScaleLayer/DialogContent/Information/UserName/UserNameValue").GetComponent<Text>();
        loginIdText = transform.Find("Dialog/ScaleLayer/DialogContent/Information/LoginID/LoginIDValue").GetComponent<Text>();
        cureTimesText = transform.Find("Dialog/ScaleLayer/DialogContent/Information/CureTimes/CureTimesValue").GetComponent<Text>();
        residueTimesText = transform.Find("Dialog/ScaleLayer/DialogContent/Information/ResidueTimes/ResidueTimesValue").GetComponent<Text>();
        rechargeTimesText = transform.Find("Dialog/ScaleLayer/DialogContent/Information/RechargeTimes/RechargeTimesValue").GetComponent<Text>();
        giftTimes = transform.Find("Dialog/ScaleLayer/DialogContent/Information/GiftTimes/GiftTimesValue").GetComponent<Text>();
        ResidueScoreText= transform.Find("Dialog/ScaleLayer/DialogContent/Information/ResidueScore/ResidueScoreValue").GetComponent<Text>();
    }

    /// <summary>
    /// Scales ScaleLayer uniformly by the smaller of the width-to-1920 and height-to-1080 ratios,
    /// so the 1920x1080 layout fits inside the canvas; for a 2560x1080 canvas the ratios are 1.333
    /// and 1, which gives a scale of 1.
    /// </summary>
    void  Resize()
    {
        Vector2 sz =GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        float w = sz.x;
        float h = sz.y;
        float wdelta = w / 1920;
        float hdelta = h / 1080;
        float realdelta = Mathf.Min(wdelta, hdelta);
        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(realdelta,realdelta,realdelta);

    }

    /// <summary>
    /// Unity runs Awake before OnEnable on activation, so the controller reference is set by the
    /// time this forwards.
    /// </summary>
    public void OnEnable()
    {
        accountInfoDialogController.OnEnable();
    }
}
