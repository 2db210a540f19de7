/*
 * Confirmation dialog for exchanging points. Start resizes it, finds its nodes and wires close,
 * cancel and confirm, then registers with the IntegralExchangeDialogController singleton, which
 * calls back into ShowIntegrallistData. Confirm sends the exchange request and hides the dialog
 * without waiting for a reply; close and cancel only hide it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 立即兑换积分视图
/// </summary>
public class IntegralExchangeView : DialogBaseView
{
    #region UI Node

    private Button mCloseButton;
    private Text mContentText;
    private Transform mContent;
    private Button mCancelButton;
    private Button mConfirmButton;

    #endregion

    #region private methods
    private IntegralExchangeDialogController integralExchangeDialogController;
    #endregion

    #region callback methods
    // Start is called before the first frame update
    void Start()
    {
        InitUI();
        integralExchangeDialogController = IntegralExchangeDialogController.Instance;
        integralExchangeDialogController.InitWithView(this);
    }
    #endregion

    #region UI Methods
    /// <summary>
    /// Listeners are added here, so each call to InitUI registers every handler again.
    /// </summary>
    public void InitUI() {

        Resize();
        mCloseButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        mContentText = transform.Find("Dialog/ScaleLayer/ContentText").GetComponent<Text>();
        mContent = transform.Find("Dialog/ScaleLayer/ScrollView/Viewport/Content");
        mCancelButton = transform.Find("Dialog/ScaleLayer/CancelButton").GetComponent<Button>();
        mConfirmButton = transform.Find("Dialog/ScaleLayer/ConfirmButton").GetComponent<Button>();

        mCloseButton.onClick.AddListener(OnClose);
        mCancelButton.onClick.AddListener(OnClose);
        mConfirmButton.onClick.AddListener(OnConfirm);
    }
    #endregion


    #region public methods
    /// <summary>
    /// Fills the scroll list. It first adds a header row built from an empty item with flag -1,
    /// then one row per item with flag 1 for the last and 0 for the others, summing their integral
    /// values. For example, three items worth 10, 20 and 5 get flags 0, 0, 1 and a total of 35. An
    /// empty list yields only the header and a total of 0.
    /// </summary>
    public void ShowIntegrallistData(SomeIntegrallistData integralList) {
        List<SomeIntegrallistItemData> itemDatas = integralList.itemList;

        IntegralExchangeItemView columnar = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Integral/IntegralItem"), mContent).AddComponent<IntegralExchangeItemView>();
        columnar.Init();
        columnar.ShowItem(new SomeIntegrallistItemData(), -1);
        int totalIntegral = 0;
        SomeIntegrallistItemData data;
        for (int i = 0, iLen = itemDatas.Count; i < iLen; i++) {
            data = itemDatas[i];
            IntegralExchangeItemView itemView = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Integral/IntegralItem"), mContent).AddComponent<IntegralExchangeItemView>();
            itemView.Init();
            itemView.ShowItem(data, i == iLen - 1 ? 1 : 0);
            totalIntegral += data.integral;
        }

        //show
        string contentText = mContentText.text;
        // The label's current text is the format string, so it must still contain {0} for the
        // total and {1} for the account name when this runs.
        contentText = string.Format(contentText, totalIntegral, GlobalController.Instance.UserProfile.szAccounts);
        mContentText.text = contentText;
    }

    /// <summary>
    /// resize
    /// </summary>
    private void Resize() {
        Vector2 size = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        float scalewidth = size.x / 1920;
        float scaleheight = size.y / 1080;
        float scale = Mathf.Min(scalewidth, scaleheight);
        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(scale, scale, scale);
    }

    /// <summary>
    /// 销毁
    /// </summary>
    /// <param name="go"></param>
    public void DestroyNode(GameObject go) {
        Destroy(go);
    }

    public GameObject GetInstance(GameObject gameObject) {
        return Instantiate(gameObject);
    }

    #endregion

    /// <summary>
    /// show
    /// </summary>
    private void OnEnable()
    {
        // Null-conditional because OnEnable runs before Start, when the controller field is not
        // yet assigned.
        integralExchangeDialogController?.OnEnable();
    }


    #region button method
    private void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        Hide();
    }

    private void OnConfirm() {
        GlobalController.Instance.OnClickButton();
        integralExchangeDialogController.SendSocketExchange();
        Hide();
    }
    #endregion
}
