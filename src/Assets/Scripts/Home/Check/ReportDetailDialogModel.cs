/*
 * Asks for one check report by id and shows the reply. SearchCheckReport forwards the id to
 * NetHelper. The reply bound under code 21041 reaches OnExamData. OnExamData parses it with
 * Json.NET into ExamData, and then, on the main thread, passes it to the cached
 * ReportDetailDialogController and requests fresh clinic data. Init must run first so the handler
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
    /// 检测报告界面模型层
    /// </summary>
    class ReportDetailDialogModel : BaseModel
    {
        public static ReportDetailDialogModel Instance => singleInstance;

        private static readonly ReportDetailDialogModel singleInstance = new ReportDetailDialogModel();

        private List<NetAction> netActions;
        private ReportDetailDialogController reportDetailDialogController;

        private ReportDetailDialogModel() { }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            // AddCallBack fills netActions before RegisterCallBack passes it to NetHelper.
            AddCallBack();
            RegisterCallBack();
            reportDetailDialogController = ReportDetailDialogController.Instance;
        }

        public void SearchCheckReport(uint reportId) {
            // The reply does not come back here; it arrives later through OnExamData.
            NetHelper.Instance.OnQueryCheckReportDetail(reportId);
        }

        void OnDoctorList(string data) {
            if (data != null)
            {
                ExamReportList examReportList = JsonConvert.DeserializeObject<ExamReportList>(data);
            }
        }

        /// <summary>
        /// 个人检测记录响应
        /// </summary>
        /// <param name="data"></param>
        public void OnExamData(string data)
        {
            // A null payload, or JSON that parses to null such as the literal null, is dropped and
            // the view keeps its current report.
            if (data != null)
            {
                // Parsing runs on the calling thread; only the controller and UI calls are queued
                // to the main thread.
                ExamData examData = JsonConvert.DeserializeObject<ExamData>(data);
                if (examData != null) {
                    ToolLoom.QueueOnMainThread(() =>
                    {
                        // The view is updated before clinic data is requested again.
                        reportDetailDialogController.UpdateReportInfo(examData);
                        NetHelper.Instance.ReqClinicData();
                    });
                }
            }
        }

        /// <summary>
        /// 添加接受事件
        /// </summary>
        public override void AddCallBack()
        {
            netActions = new List<NetAction>
            {
                new NetAction(21041, OnExamData)//检测记录中收到的个人检测记录响应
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
        /// 检测报告
        /// </summary>
        private class ExamReportList
        {
            /// <summary>
            /// Json.NET fills both the public field and the property by name, so these names must
            /// match the keys in the reply.
            /// </summary>
            public int totalnum;
            public List<ExamReport> itemList { get; set; }
        }
    }
}
