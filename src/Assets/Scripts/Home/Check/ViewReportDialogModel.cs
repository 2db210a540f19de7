/*
 * Requests a filtered, paged list of check reports and shows the reply. SearchCheckReport forwards
 * the time range, username and paging values to NetHelper. The reply bound under code 21032
 * reaches OnExamList. OnExamList parses it into the private ExamReportList wrapper. Then, on the
 * main thread, it sets the report items and total count on the cached ViewReportDialogController,
 * hides loading, and refreshes the list. Init must run before a reply arrives so that the handler
 * is registered and the controller reference is set.
 */
using System.Collections.Generic;
using Amblyopia;
using Custom;
using Newtonsoft.Json;
using Scripts.Entity;
using Scripts.NetWork;

namespace Scripts.Home.Check
{
    /// <summary>
    /// 检测报告列表界面模型层
    /// </summary>
    class ViewReportDialogModel : BaseModel
    {

        public static ViewReportDialogModel Instance => singleInstance;

        private static readonly ViewReportDialogModel singleInstance = new ViewReportDialogModel();

        private List<NetAction> netActions;
        private ViewReportDialogController viewReportDialogController;

        private ViewReportDialogModel() { }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            // netActions is built before it is registered.
            AddCallBack();
            RegisterCallBack();
            viewReportDialogController = ViewReportDialogController.Instance;
        }

        public void SearchCheckReport(uint startTime, uint endTime, string username, uint curPage, uint pageCon) {
            // username is passed as is, together with the time range and paging values.
            NetHelper.Instance.OnSearchCheckReport( startTime,  endTime,  username,  curPage, pageCon);
        }

        /// <summary>
        /// 获取检测历史详情
        /// </summary>
        /// <param name="data"></param>
        public void OnExamList(string data) {
            // A null payload is ignored, so loading is not hidden for that reply.
            if (data != null)
            {
                ExamReportList examReportList = JsonConvert.DeserializeObject<ExamReportList>(data);
                ToolLoom.QueueOnMainThread(() => {
                    // Items and CountNum are set before UpdateExamList, so the refresh draws the
                    // new page with its total. For example, totalnum 42 with a page of 10 items
                    // gives CountNum 42 and 10 rows.
                    viewReportDialogController.examReports = examReportList.itemList;
                    viewReportDialogController.CountNum = examReportList.totalnum;
                    GlobalController.Instance.HideLoading();
                    viewReportDialogController.UpdateExamList();
                });
            }
        }

        /// <summary>
        /// 添加接受事件
        /// </summary>
        public override void AddCallBack()
        {
            netActions = new List<NetAction>
            {
               new NetAction(21032, OnExamList)
            };
        }

        /// <summary>
        /// 注册接受事件
        /// </summary>
        public override void RegisterCallBack()
        {
            NetHelper.Instance.RegisterCallBacks(netActions);
        }

        /// <summary>
        /// 卸载接受事件
        /// </summary>
        public override void UnRegisterCallBack()
        {
            NetHelper.Instance.UnRegisterCallBacks(netActions);
        }

        /// <summary>
        /// This wrapper has the same shape as the one in ReportDetailDialogModel; both are private,
        /// so each model keeps its own copy.
        /// </summary>
        private class ExamReportList
        {
            public int totalnum;
            public List<ExamReport> itemList { get; set; }
        }
    }
}
