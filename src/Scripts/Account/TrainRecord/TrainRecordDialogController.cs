/*
 * Drives a paged training-record dialog that runs as one shared instance: InitWithView binds the
 * view, initialises the model, loads the item prefabs and attaches the button handlers. Search,
 * previous and next each set the current page and the last action, show loading, and ask the model
 * for ten records within the chosen date range. UpdateTrainList then rebuilds the visible rows
 * from TrainRecords and sumRow, and uses the last action to decide what to do when a page comes
 * back empty. The type and game lists are passed on to whichever item views are stored in the two
 * Query fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Scripts.Home;
using System;
using Scripts.Home.Check;
using Scripts.Entity;

public class TrainRecordDialogController {

    /// <summary>
    /// Created eagerly once, and reached only through Instance because the constructor is private.
    /// </summary>
    private static readonly TrainRecordDialogController singleInstance = new TrainRecordDialogController();

    private TrainRecordDialogView trainRecordDialogView;
    private TrainRecordDialogModel trainRecordDialogModel;

    /// <summary>
    /// Total matching rows, read by UpdateTrainList to show the page count at ten rows per page.
    /// </summary>
    public int sumRow;
    public List<TrainRecord> TrainRecords;
    /// <summary>
    /// UpdateTrainTypeList adds its rows under this view, so it must be assigned before that call.
    /// </summary>
    public TrainRecordItemView QueryTrainRecordItemView;
    public TrainRecordTypeItemView QueryTrainRecordTypeItemView;

    private GameObject trainRecordItem;
    private GameObject trainRecordTypeItem;
    private GameObject trainRecordGameItem;

    //startTime的下拉列表
    private List<string> startTimeList = new List<string>();
    //endTime的下拉列表
    private List<string> endTimeList = new List<string>();
    //查询报告的开始时间，基于1970-01-01计算的秒数
    private uint searchStartTime;
    //查询报告的结束时间，基于1970-01-01计算的秒数
    private uint searchEndTime;
    //搜索的名字，暂时不用
    private string searchName = "";
    //当前页
    private uint curPage = 1;
    //上次的操作
    private OperateFlag lastOperateFlag;

    /// <summary>
    /// When true, the next UpdateTrainList passes the records to HomeController.AddIntegral once
    /// and clears the flag.
    /// </summary>
    public bool IsAddIntegral = false;

    private enum OperateFlag {
        Previous,
        Next,
        Search
    }

    private TrainRecordDialogController() {
    }

    public static TrainRecordDialogController Instance {
        get {
            return singleInstance;
        }
    }

    /// <summary>
    /// Must run before any click or update method, because they all use the view, model and prefabs
    /// stored here; each further call on the same view adds another copy of every button listener.
    /// </summary>
    public void InitWithView(BaseView view) {
        this.trainRecordDialogView = view as TrainRecordDialogView;
        this.trainRecordDialogModel = TrainRecordDialogModel.Instance;
        this.trainRecordDialogModel.Init();
        this.trainRecordItem = Resources.Load<GameObject>("Prefabs/Account/TrainRecord/TrainRecordItem");
        this.trainRecordTypeItem = Resources.Load<GameObject>("Prefabs/Account/TrainRecord/TrainRecordTypeItem");
        this.trainRecordGameItem = Resources.Load<GameObject>("Prefabs/Account/TrainRecord/TrainRecordGameItem");
        IsAddIntegral = false;
        InitButtonClick();
        FillTimeList(startTimeList);
        FillTimeList(endTimeList);
    }

    public void OnEnable() {
    }

    public void UpdateTrainList() {
        Debug.Log(String.Format("UpdateTrainList IsAddIntegral:{0}", IsAddIntegral));
        // The flag is cleared before the call, so the records are handed over only once.
        if (this.IsAddIntegral) {
            this.IsAddIntegral = false;
            HomeController.Instance.AddIntegral(this.TrainRecords);
        }
        if (this.TrainRecords != null && this.TrainRecords.Count > 0) {
            // With sumRow = 23 on page 2, CeilToInt(2.3) gives "2/3".
            this.trainRecordDialogView.pageText.text = curPage.ToString() + "/" + Mathf.CeilToInt(sumRow / 10f);
            for (int i = 0; i < this.trainRecordDialogView.recordContent.childCount; i++) {
                UnityEngine.Object.Destroy(this.trainRecordDialogView.recordContent.GetChild(i).gameObject);
            }
            // Destroy takes effect only at the end of the frame, so the old rows are detached now
            // to leave only the new ones under recordContent.
            this.trainRecordDialogView.recordContent.DetachChildren();
            for (int i = 0; i < this.TrainRecords.Count; i++) {
                Transform child = this.trainRecordDialogView.GetInstance(this.trainRecordItem).transform;
                child.SetParent(this.trainRecordDialogView.recordContent);
                TrainRecordItemView childView = child.gameObject.AddComponent<TrainRecordItemView>();
                childView.TrainRecordItemController.SetData(this.TrainRecords[i]);
                // SetParent keeps the world position by default, so the local position and scale
                // are reset to sit the row in the layout.
                child.localPosition = new Vector3(0, 0, 0);
                child.localScale = new Vector3(1, 1, 1);
            }
        }
        else {
            // OnClickNextPage has already incremented curPage, so an empty result steps it back to
            // the last page that had data.
            if (this.lastOperateFlag == OperateFlag.Next) {
                curPage--;
            }
            // A new search with no results clears the old rows, while an empty Previous or Next
            // result leaves them in place.
            if (this.lastOperateFlag == OperateFlag.Search) {
                this.trainRecordDialogView.pageText.text = curPage.ToString() + "/" + Mathf.CeilToInt(sumRow / 10f);
                for (int i = 0; i < this.trainRecordDialogView.recordContent.childCount; i++) {
                    UnityEngine.Object.Destroy(this.trainRecordDialogView.recordContent.GetChild(i).gameObject);
                }
                this.trainRecordDialogView.recordContent.DetachChildren();
            }
            Alert.Instance.ShowWarn("没有更多了！", null);
        }
    }

    public void UpdateTrainTypeList(List<TrainRecordType> trainRecordTypes) {
        this.QueryTrainRecordItemView.TrainRecordItemController.AddChild(this.trainRecordTypeItem, trainRecordTypes);
    }

    public void UpdateTrainGameList(List<TrainRecordGame> trainRecordGames) {
        this.QueryTrainRecordTypeItemView.TrainRecordTypeItemController.AddChild(this.trainRecordGameItem, trainRecordGames);
    }

    /// <summary>
    /// Has no body yet, so it does nothing when called.
    /// </summary>
    private void OnViewReport(uint reportId) {

    }

    /// <summary>
    /// Destroys the rows, hides the page bar and hides the dialog, so the next search starts with
    /// an empty list.
    /// </summary>
    void OnClose() {
        for (int i = 0; i < this.trainRecordDialogView.recordContent.childCount; i++) {
            UnityEngine.Object.Destroy(this.trainRecordDialogView.recordContent.GetChild(i).gameObject);
        }
        this.trainRecordDialogView.pageText.transform.parent.gameObject.SetActive(false);
        this.trainRecordDialogView.recordContent.DetachChildren();
        GlobalController.Instance.OnClickButton();
        this.trainRecordDialogView.Hide();
    }

    /// <summary>
    /// Fills the list with 30 "yyyy-MM-dd" strings, from today back to 29 days ago.
    /// </summary>
    private void FillTimeList(List<string> timeList) {
        timeList.Clear();
        DateTime dateTime = DateTime.Now;
        for (int i = 0; i < 30; i++) {
            timeList.Add(dateTime.ToString("yyyy-MM-dd"));
            dateTime = dateTime.AddDays(-1);
        }
    }

    public void OnClickedSearch() {
        GlobalController.Instance.OnClickButton();
        this.trainRecordDialogView.endTime.transform.parent.Find("Calendar").gameObject.SetActive(false);
        this.trainRecordDialogView.startTime.transform.parent.Find("Calendar").gameObject.SetActive(false);
        if (trainRecordDialogView.startTime.text.Trim() == string.Empty || trainRecordDialogView.endTime.text.Trim() == string.Empty) {
            Alert.Instance.ShowWarn("请选择查询日期！", null);
            return;
        }
        DateTime startTime = Convert.ToDateTime(trainRecordDialogView.startTime.text);
        DateTime endTime = Convert.ToDateTime(trainRecordDialogView.endTime.text);
        Debug.Log(startTime.ToString() + "================");
        Debug.Log(endTime.ToString() + "================");
        // A positive difference means the start date is later than the end date, so the search is
        // refused; equal dates are allowed.
        if (startTime.Subtract(endTime).TotalMilliseconds > 0) {
            Alert.Instance.ShowWarn("开始时间不能晚于结束时间！", null);
            return;
        }

        //DateTime转成基于1970-01-01计算的秒数，这个方法非常重要
        searchStartTime = (uint)((startTime.ToUniversalTime().Ticks - 621355968000000000) / 10000000);
        // Adding 86399 seconds (one day minus one second) moves the end to 23:59:59 of the end
        // date, so that whole day is included.
        searchEndTime = (uint)((endTime.ToUniversalTime().Ticks - 621355968000000000) / 10000000) + 86399;
        // A new search always starts again at page 1.
        curPage = 1;
        lastOperateFlag = OperateFlag.Search;
        GlobalController.Instance.ShowLoading("");
        this.trainRecordDialogModel.SearchCureReport(searchStartTime, searchEndTime, curPage, 10);
        this.trainRecordDialogView.pageText.transform.parent.gameObject.SetActive(true);
    }

    void OnClickPreviousPage() {
        GlobalController.Instance.OnClickButton();
        // This guard keeps curPage from going below 1.
        if (curPage == 1) {
            Alert.Instance.ShowWarn("已经是最开始了！", null);
            return;
        }
        lastOperateFlag = OperateFlag.Previous;
        GlobalController.Instance.ShowLoading("");
        // The pre-decrement sends the new page number to the model and keeps the stored date
        // range.
        this.trainRecordDialogModel.SearchCureReport(searchStartTime, searchEndTime, --curPage, 10);
    }

    void OnClickNextPage() {
        GlobalController.Instance.OnClickButton();
        lastOperateFlag = OperateFlag.Next;
        GlobalController.Instance.ShowLoading("");
        // There is no upper limit here; an empty reply in UpdateTrainList steps curPage back.
        this.trainRecordDialogModel.SearchCureReport(searchStartTime, searchEndTime, ++curPage, 10);
    }

    void LoadDateDropdown() {
    }

    /// <summary>
    /// Connects the view's four buttons to the close, search and paging handlers.
    /// </summary>
    void InitButtonClick() {
        this.trainRecordDialogView.closeButton.onClick.AddListener(OnClose);
        this.trainRecordDialogView.searchButton.onClick.AddListener(OnClickedSearch);
        this.trainRecordDialogView.previousButton.onClick.AddListener(OnClickPreviousPage);
        this.trainRecordDialogView.nextButton.onClick.AddListener(OnClickNextPage);
    }
}
