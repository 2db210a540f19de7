/*
 * Shows a paged list of integral records in a dialog, ten rows per page. The view calls
 * InitWithView from Awake to bind the buttons, and OnEnable each time it is activated to go back
 * to page one and request it. The page and refresh handlers move curPage and record the action in
 * lastOperateFlag before asking the model. UpdateRecordList then rebuilds the rows from
 * IntegralRecordList and CountNum, using the flag to undo a page step that came back empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Scripts.Entity;
using Scripts.Home.Account;
using DG.Tweening;
using Amblyopia;

public class IntegralRecordDialogController
{
    /// <summary>
    /// Records which action sent the latest query, so UpdateRecordList can tell an empty next page
    /// (step back) from an empty refresh (clear and warn).
    /// </summary>
    private enum OperateFlag
    {
        Previous,
        Next,
        Refresh
    }
    private OperateFlag lastOperateFlag;
    private static readonly IntegralRecordDialogController singleInstance = new IntegralRecordDialogController();
    private IntegralRecordDialogController() { }
    public static IntegralRecordDialogController Instance
    {
        get { return singleInstance; }
    }
    /// <summary>
    /// Set from outside for the current page, together with CountNum, the total used for the page
    /// count; both must be in place before UpdateRecordList runs.
    /// </summary>
    public List<IntegralRecord> IntegralRecordList;
    public int CountNum;
    private IntegralRecordDialogView integralRecordDialogView;
    private IntegralRecordDialogModel integralRecordDialogModel;
    private GameObject integralRecordItem;

    private uint curPage = 1;
    //Desc: 从资源加载数据
    public void InitWithView(BaseView view)
    {
        integralRecordDialogView = view as IntegralRecordDialogView;
        integralRecordDialogModel = IntegralRecordDialogModel.Instance;
        integralRecordDialogModel.Init();
        integralRecordItem = Resources.Load<GameObject>("Prefabs/Account/IntegralRecordItem");
        curPage = 1;
        CountNum = 0;
        InitButtonClick();
    }
    //Desc: 存储请求到数据
    public void UpdateRecordList()
    {
        if (IntegralRecordList != null && IntegralRecordList.Count > 0)
        {
            // The page total is the count over ten, rounded up: 23 records give Ceil(2.3) = 3, so
            // page two shows "2/3".
            integralRecordDialogView.curPageText.text = curPage.ToString() + "/" + Mathf.Ceil(CountNum / 10.0f).ToString();
            DestroyAllChild(integralRecordDialogView.rechargeRecordContentNode);

            // Destroy only takes effect at the end of the frame, so the old rows are also detached
            // now to keep them out of the layout beside the new ones.
            integralRecordDialogView.rechargeRecordContentNode.DetachChildren();

            for (int i = 0; i < IntegralRecordList.Count; i++)
            {
                Transform item = integralRecordDialogView.GetInstance(integralRecordItem).transform;
                // SetParent keeps the world transform, which is why local position and scale are
                // reset below.
                item.SetParent(integralRecordDialogView.rechargeRecordContentNode);
              
                item.Find("TypeText").GetComponent<Text>().text = IntegralRecordList[i].type;
                // An empty value leaves the text blank; otherwise it must parse as a float, and
                // "5" shows green while "-3" shows red through rich-text colour tags.
                if (IntegralRecordList[i].integral != "")
                {

                    item.Find("IntegralText").GetComponent<Text>().text = float.Parse(IntegralRecordList[i].integral) >= 0 ? "<Color=Green>"+ IntegralRecordList[i].integral + "</Color>" : "<Color=Red>" + IntegralRecordList[i].integral + "</Color>";
                }
                else
                {
                    item.Find("IntegralText").GetComponent<Text>().text ="";
                }
                item.Find("DateText").GetComponent<Text>().text = Tool.GetDateTimeWithSeconds(IntegralRecordList[i].creattime).ToString("yyyy-MM-dd HH:mm:ss");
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
            // Next already incremented curPage before querying, so an empty reply steps it back:
            // from page 3 the request for 4 returns nothing and the label shows 3 again.
            if (lastOperateFlag == OperateFlag.Next )
            {
                curPage--;
            }

            integralRecordDialogView.curPageText.text = curPage.ToString() + "/" + Mathf.Ceil(CountNum / 10.0f).ToString();

            // Only an empty refresh clears the old rows; an empty Next or Previous keeps the page
            // that was showing.
            if (lastOperateFlag == OperateFlag.Refresh )
            {
                DestroyAllChild(integralRecordDialogView.rechargeRecordContentNode);

                integralRecordDialogView.rechargeRecordContentNode.DetachChildren();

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
        integralRecordDialogView.Hide();
    }
    /// <summary>
    /// 刷新
    /// </summary>
    public void OnEnable()
    {
        // Each activation starts clean; the flag is set to Previous so an empty first page neither
        // steps back nor clears as a refresh, and the label shows 1/1 until the reply arrives.
        curPage = 1;
        lastOperateFlag = OperateFlag.Previous;
        CountNum = 0;
        integralRecordDialogView.curPageText.text = curPage.ToString() + "/1";
        DestroyAllChild(integralRecordDialogView.rechargeRecordContentNode);

        integralRecordDialogView.rechargeRecordContentNode.DetachChildren();
        GlobalController.Instance.ShowLoading("");
        integralRecordDialogModel.QueryIntegralRecord(1, 10);
    }
    /// <summary>
    /// 点击前一页
    /// </summary>
    private void  OnClickPreviousPage()
    {
        GlobalController.Instance.OnClickButton();
        // curPage is unsigned, so this guard also keeps the pre-decrement below from wrapping past
        // zero.
        if (curPage == 1)
        {
            Alert.Instance.ShowWarn("已经是最开始了！");
        }
        else
        {
            lastOperateFlag = OperateFlag.Previous;
            GlobalController.Instance.ShowLoading("");
            integralRecordDialogModel.QueryIntegralRecord(--curPage, 10);
        }
    }
    /// <summary>
    /// 点击后一页
    /// </summary>
    private void OnClickNextPage()
    {
        GlobalController.Instance.OnClickButton();
        // With 23 records the limit is 3, so Next works from pages 1 and 2; while CountNum is
        // still 0 after OnEnable, 1 >= 0 blocks it.
        if (curPage >= Mathf.Ceil(CountNum / 10.0f))
        {
            Alert.Instance.ShowWarn("已经到底了！");
        }
        else
        {
            lastOperateFlag = OperateFlag.Next;
            GlobalController.Instance.ShowLoading("");
            integralRecordDialogModel.QueryIntegralRecord(++curPage, 10);
        }
    }
    public void OnRefresh()
    {
        lastOperateFlag = OperateFlag.Refresh;
        GlobalController.Instance.ShowLoading("");
        curPage = 1;
        integralRecordDialogModel.QueryIntegralRecord(curPage, 10);
    }

    /// <summary>
    /// 销毁所有子对象
    /// </summary>
    /// <param name="transform"></param>
    private void DestroyAllChild(Transform transform)
    {
        // Because Destroy is deferred, childCount stays fixed during the loop and every child is
        // reached by index.
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child)
            {
                integralRecordDialogView.DestroyNode(child.gameObject);
            }
        }
    }
    private void InitButtonClick()
    {
        // 添加绑定组件
        integralRecordDialogView.closeButton.onClick.AddListener(OnClose);
        integralRecordDialogView.previousPageButton.onClick.AddListener(OnClickPreviousPage);
        integralRecordDialogView.nextPageButton.onClick.AddListener(OnClickNextPage);
        integralRecordDialogView.refreshButton.onClick.AddListener(OnRefresh);
    }
}
