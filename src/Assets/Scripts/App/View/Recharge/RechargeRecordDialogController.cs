/*
 * Shows a paged list of recharge records, ten per page, on the same pattern as the integral record
 * dialog. The view binds it from Awake through InitWithView and resets it on every enable, which
 * queries page one. Previous, Next and Refresh change curPage, set lastOperateFlag and ask the
 * model for that page. UpdateRecordList later turns RechargeRecordList into rows and uses CountNum
 * for the page total, stepping back if a next page returned nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Scripts.Entity;
using Scripts.Home.Recharge;
using DG.Tweening;
using Amblyopia;

public class RechargeRecordDialogController
{
    /// <summary>
    /// Kept so an empty reply can be handled according to the action that asked for it.
    /// </summary>
    private enum OperateFlag
    {
        Previous,
        Next,
        Refresh
    }
    private OperateFlag lastOperateFlag;
    /// <summary>
    /// Eagerly created with a private constructor, so all recharge dialogs share this controller
    /// and its page state.
    /// </summary>
    private static readonly RechargeRecordDialogController singleInstance = new RechargeRecordDialogController();
    private RechargeRecordDialogController() { }
    public static RechargeRecordDialogController Instance
    {
        get { return singleInstance; }
    }
    /// <summary>
    /// Must be filled, along with the total CountNum, before UpdateRecordList is called.
    /// </summary>
    public List<RechargeRecord> RechargeRecordList;
    public int CountNum;
    private RechargeRecordDialogView rechargeRecordDialogView;
    private RechargeRecordDialogModel rechargeRecordDialogModel;
    private GameObject rechargeRecordItem;

    private uint curPage = 1;
    //Desc: 从资源加载数据
    public void InitWithView(BaseView view)
    {
        rechargeRecordDialogView = view as RechargeRecordDialogView;
        rechargeRecordDialogModel = RechargeRecordDialogModel.Instance;
        rechargeRecordDialogModel.Init();
        // The row prefab is loaded once per bind and cloned for every record shown.
        rechargeRecordItem = Resources.Load<GameObject>("Prefabs/Account/RechargeRecordItem");
        curPage = 1;
        CountNum = 0;
        InitButtonClick();
    }
    //Desc: 存储请求到数据
    public void UpdateRecordList()
    {
        if (RechargeRecordList != null && RechargeRecordList.Count > 0)
        {
            // Label is page over Ceil(CountNum / 10): 41 records give 5 pages, so page 1 shows
            // "1/5".
            rechargeRecordDialogView.curPageText.text = curPage.ToString() + "/" + Mathf.Ceil(CountNum / 10.0f).ToString();
            DestroyAllChild(rechargeRecordDialogView.rechargeRecordContentNode);

            // Destroyed rows linger until the frame ends; detaching drops them from the container
            // at once so only the new rows are laid out.
            rechargeRecordDialogView.rechargeRecordContentNode.DetachChildren();

            for (int i = 0; i < RechargeRecordList.Count; i++)
            {
                Transform item = rechargeRecordDialogView.GetInstance(rechargeRecordItem).transform;
                item.SetParent(rechargeRecordDialogView.rechargeRecordContentNode);
                // Each field is copied as text; only the creation time is converted, into a date
                // string with seconds.
                item.Find("RecordIDText").GetComponent<Text>().text = RechargeRecordList[i].ordercode;
                item.Find("NameText").GetComponent<Text>().text = RechargeRecordList[i].ctype;
                item.Find("AmountText").GetComponent<Text>().text = RechargeRecordList[i].count;
                item.Find("PriceText").GetComponent<Text>().text = RechargeRecordList[i].price;
                item.Find("DateText").GetComponent<Text>().text = Tool.GetDateTimeWithSeconds(RechargeRecordList[i].crtime).ToString("yyyy-MM-dd HH:mm:ss");
                // SetParent keeps world coordinates, so the row is reset to zero local position
                // and unit scale under the container.
                item.localPosition = new Vector3(0.0F, 0.0F, 0.0F);
                item.localScale = new Vector3(1F, 1F, 1F);
            }
        }
        else
        {
            if (curPage != 1)
            {
                Alert.Instance.ShowWarn("没有更多了！");
            }
            if (lastOperateFlag == OperateFlag.Next )
            {
                // Undoes the pre-increment made by OnClickNextPage when that page turned out
                // empty.
                curPage--;
            }

            rechargeRecordDialogView.curPageText.text = curPage.ToString() + "/" + Mathf.Ceil(CountNum / 10.0f).ToString();

            // An empty refresh wipes the rows and warns; empty page moves leave the previous rows
            // visible.
            if (lastOperateFlag == OperateFlag.Refresh )
            {
                DestroyAllChild(rechargeRecordDialogView.rechargeRecordContentNode);

                rechargeRecordDialogView.rechargeRecordContentNode.DetachChildren();

                Alert.Instance.ShowWarn("没有找到数据！");

            }

        }
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        rechargeRecordDialogView.Hide();
    }
    /// <summary>
    /// 刷新
    /// </summary>
    public void OnEnable()
    {
        curPage = 1;
        // Starting the flag as Previous means an empty first reply neither decrements curPage nor
        // clears as a refresh.
        lastOperateFlag = OperateFlag.Previous;
        CountNum = 0;
        rechargeRecordDialogView.curPageText.text = curPage.ToString() + "/1";
        DestroyAllChild(rechargeRecordDialogView.rechargeRecordContentNode);

        rechargeRecordDialogView.rechargeRecordContentNode.DetachChildren();
        GlobalController.Instance.ShowLoading("");
        rechargeRecordDialogModel.QueryRechargeRecord(1, 10);
    }
    /// <summary>
    /// 点击前一页
    /// </summary>
    private void OnClickPreviousPage()
    {
        GlobalController.Instance.OnClickButton();
        if (curPage == 1)
        {
            Alert.Instance.ShowWarn("已经是最开始了！");
        }
        else
        {
            lastOperateFlag = OperateFlag.Previous;
            GlobalController.Instance.ShowLoading("");
            // Pre-decrement: the new page number is stored and sent in one step; the guard above
            // keeps the unsigned value from reaching 0.
            rechargeRecordDialogModel.QueryRechargeRecord(--curPage, 10);
        }
    }
    /// <summary>
    /// 点击后一页
    /// </summary>
    private void OnClickNextPage()
    {
        GlobalController.Instance.OnClickButton();
        // Blocks Next on or past the last page; with CountNum 0 the limit is 0, so no step happens
        // before a reply sets the total.
        if (curPage >= Mathf.Ceil(CountNum / 10.0f))
        {
            Alert.Instance.ShowWarn("已经到底了！");
        }
        else
        {
            lastOperateFlag = OperateFlag.Next;
            GlobalController.Instance.ShowLoading("");
            rechargeRecordDialogModel.QueryRechargeRecord(++curPage, 10);
        }
    }
    public void OnRefresh()
    {
        lastOperateFlag = OperateFlag.Refresh;
        GlobalController.Instance.ShowLoading("");
        // Unlike OnEnable, CountNum is left as it was; the next UpdateRecordList uses whatever
        // total is set by then.
        curPage = 1;
        rechargeRecordDialogModel.QueryRechargeRecord(curPage, 10);
    }

    /// <summary>
    /// 销毁所有子对象
    /// </summary>
    /// <param name="transform"></param>
    private void DestroyAllChild(Transform transform)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child)
            {
                rechargeRecordDialogView.DestroyNode(child.gameObject);
            }
        }
    }
    private void InitButtonClick()
    {
        // 添加绑定组件
        rechargeRecordDialogView.closeButton.onClick.AddListener(OnClose);
        rechargeRecordDialogView.previousPageButton.onClick.AddListener(OnClickPreviousPage);
        rechargeRecordDialogView.nextPageButton.onClick.AddListener(OnClickNextPage);
        rechargeRecordDialogView.refreshButton.onClick.AddListener(OnRefresh);
    }
}
