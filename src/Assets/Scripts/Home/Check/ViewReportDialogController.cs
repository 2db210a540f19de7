using Amblyopia;
using Google.Protobuf;
using Photon.Pun;
using Scripts.Entity;
using Scripts.Home.Check;
using Scripts.NetWork;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ViewReportDialogController
{
    private static readonly ViewReportDialogController singleInstance = new ViewReportDialogController();

    public static ViewReportDialogController Instance => singleInstance;

    /// <summary>
    /// Remembers which request produced the current reply, so UpdateExamList can undo a page step
    /// when the reply is empty.
    /// </summary>
    enum OperateFlag
    {
        Previous,
        Next,
        Search
    }

    private List<string> startTimeList = new List<string>();
    private List<string> endTimeList = new List<string>();
    private string searchName = "";
    private uint curPage = 1;
    public List<ExamReport> examReports;
    private ViewReportDialogView viewReportDialogView;
    private ViewReportDialogModel viewReportDialogModel;
    public int CountNum;
    private GameObject reportItemPrefab;
    private uint searchStartTime;
    private uint searchEndTime;
    OperateFlag lastOperateFlag;
    private ViewReportDialogController()
    {

    }

    /// <summary>
    /// View被显示时的初始化
    /// </summary>
    public void InitWithView(BaseView view)
    {
        viewReportDialogView = view as ViewReportDialogView;
        viewReportDialogModel = ViewReportDialogModel.Instance;
        viewReportDialogModel.Init();
        reportItemPrefab = Resources.Load<GameObject>("Prefabs/Check/ReportItem");
        // Paging restarts at the first page each time a view is bound.
        curPage = 1;
        CountNum = 0;

        InitButtonClick();
        FillTimeList(startTimeList);
        FillTimeList(endTimeList);
    }

    public void OnEnable()
    {
    }
    public void UpdateExamList()
    {
        if (examReports != null&& examReports.Count>0)
        {
            // Pages hold 10 items, so CountNum 25 shows "1/3".
            viewReportDialogView.pageText.text = curPage.ToString() + "/" + Mathf.Ceil(CountNum / 10f).ToString();
            // Destroy only takes effect at the end of the frame. DetachChildren empties
            // reportContent now, so only the new items remain under it.
            for (int i = 0; i < viewReportDialogView.reportContent.childCount; i++)
            {
                UnityEngine.Object.Destroy(viewReportDialogView.reportContent.GetChild(i).gameObject);
            }
            viewReportDialogView.reportContent.DetachChildren();
            for (int i = 0; i < examReports.Count; i++)
            {
                // Copied to a local so each listener captures its own report id instead of the
                // loop variable.
                uint reportId = examReports[i].id;
                Transform reportItem = viewReportDialogView.GetInstance(reportItemPrefab).transform;
                reportItem.SetParent(viewReportDialogView.reportContent);
                reportItem.Find("CheckTime").GetComponent<Text>().text = Tool.GetDateTimeWithSeconds(examReports[i].checktime).ToString("yyyy-MM-dd HH:mm:ss");
                reportItem.Find("Username").GetComponent<Text>().text = examReports[i].username;
                reportItem.Find("ViewButton").GetComponent<Button>().onClick.AddListener(() =>
                {
                    GlobalController.Instance.OnClickButton();
                    OnViewReport(reportId);
                });
                reportItem.localPosition = new Vector3(0, 0, 0);
                reportItem.localScale = new Vector3(1, 1, 1);
            }
        }
        else
        {
            // OnClickNextPage already incremented curPage before the request, so an empty page
            // rolls it back. A Previous step is not rolled back.
            if (lastOperateFlag==OperateFlag.Next)
            {
                curPage--;
            }
            if (lastOperateFlag == OperateFlag.Search)
            {
                viewReportDialogView.pageText.text = curPage.ToString() + "/" + (1).ToString();
                for (int i = 0; i < viewReportDialogView.reportContent.childCount; i++)
                {
                    UnityEngine.Object.Destroy(viewReportDialogView.reportContent.GetChild(i).gameObject);
                }
                viewReportDialogView.reportContent.DetachChildren();
            }
            Alert.Instance.ShowWarn("没有更多了！");
        }
    }

    private void OnViewReport(uint reportId)
    {
        // reportId must be set before GetReportByReportId, which is called right after. The detail
        // dialog is placed under this view's parent.
        GameObject reportDetail = Tool.LoadDialog("Check/ReportDetailDialog", viewReportDialogView.transform.parent.gameObject);
        reportDetail.GetComponent<ReportDetailDialogView>().reportDetailDialogController.reportId = reportId;
        reportDetail.GetComponent<ReportDetailDialogView>().reportDetailDialogController.GetReportByReportId();
    }

    /// <summary>
    /// 关闭查看报告窗口
    /// </summary>
    private void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        viewReportDialogView.Hide();
        viewReportDialogView.userNameInputField.text = string.Empty;
    }

    /// <summary>
    /// Fills 30 dates, newest first, from today back to 29 days ago, as "yyyy-MM-dd".
    /// </summary>
    private void FillTimeList(List<string> timeList)
    {
        timeList.Clear();
        System.DateTime curr = System.DateTime.Now;
        for (int i = 0; i < 30; i++)
        {
            timeList.Add(curr.ToString("yyyy-MM-dd"));
            curr = curr.AddDays(-1);
        }
    }

    private void OnClickedSearch()
    {
        GlobalController.Instance.OnClickButton();
        viewReportDialogView.endTime.transform.parent.Find("Calendar").gameObject.SetActive(false);
        viewReportDialogView.startTime.transform.parent.Find("Calendar").gameObject.SetActive(false);
        if (viewReportDialogView.startTime.text.Trim()==string.Empty||viewReportDialogView.endTime.text.Trim() == string.Empty)
        {
            Alert.Instance.ShowWarn("请选择查询日期！");
        }
        else
        {
            System.DateTime startDate = System.Convert.ToDateTime(viewReportDialogView.startTime.text);
            System.DateTime endDate = System.Convert.ToDateTime(viewReportDialogView.endTime.text);
            Debug.Log(startDate.ToString() + "================");
            // A start date after the end date is rejected; the same day for both is allowed.
            if (startDate.Subtract(endDate).TotalMilliseconds > 0)
            {
                Alert.Instance.ShowWarn("开始时间不能晚于结束时间！");
            }
            else
            {
                // Seconds since the Unix epoch in UTC, computed from the local date so local
                // midnight maps to its UTC instant.
                searchStartTime = (uint)((startDate.ToUniversalTime().Ticks - System.DateTime.UnixEpoch.Ticks) / System.TimeSpan.TicksPerSecond);
                // A date-only end time is midnight. Adding a day minus one second includes the
                // whole end date: 00:00:00 plus 86399 seconds is 23:59:59.
                searchEndTime = (uint)((endDate.ToUniversalTime().Ticks - System.DateTime.UnixEpoch.Ticks) / System.TimeSpan.TicksPerSecond) + 86400 - 1;
                // Kept so paging repeats the same name filter as the search.
                searchName = viewReportDialogView.userNameInputField.text;
                curPage = 1;
                lastOperateFlag = OperateFlag.Search;
                GlobalController.Instance.ShowLoading("");
                viewReportDialogModel.SearchCheckReport(searchStartTime, searchEndTime, viewReportDialogView.userNameInputField.text, curPage, 10);
            }
        }
    }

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
            viewReportDialogModel.SearchCheckReport(searchStartTime, searchEndTime, searchName, --curPage, 10);
        }
    }

    private void OnClickNextPage()
    {
        GlobalController.Instance.OnClickButton();
        // With CountNum 25 the last page is Ceil(2.5) = 3.
        if (curPage >= Mathf.Ceil(CountNum/10f))
        {
            Alert.Instance.ShowWarn("已经到底了！");
        }
        else
        {
            lastOperateFlag = OperateFlag.Next;
            GlobalController.Instance.ShowLoading("");
            viewReportDialogModel.SearchCheckReport(searchStartTime, searchEndTime, searchName, ++curPage, 10);
        }
    }

    private void LoadDateDropdown()
    {

    }

    private void InitButtonClick()
    {
        viewReportDialogView.closeButton.onClick.AddListener(OnClose);
        viewReportDialogView.searchButton.onClick.AddListener(OnClickedSearch);
        viewReportDialogView.previousButton.onClick.AddListener(OnClickPreviousPage);
        viewReportDialogView.nextButton.onClick.AddListener(OnClickNextPage);
    }
}
