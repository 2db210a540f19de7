/*
 * Fetches the user's points change records one page at a time and hands each reply to
 * IntegralRecordDialogController. Init builds the handler list, registers it with NetHelper and
 * caches the controller; QueryIntegralRecord only sends the request, and OnIntegralRecordBack
 * parses the JSON reply and queues the controller update through ToolLoom.
 */
using System.Collections.Generic;
using Custom;
using Newtonsoft.Json;
using Scripts.Entity;
using Scripts.NetWork;
using UnityEngine;

namespace Scripts.Home.Account
{
    public class IntegralRecordDialogModel : BaseModel
    {
        public IntegralRecordDialogModel()
        {
        }

        private static readonly IntegralRecordDialogModel singleInstance
            = new IntegralRecordDialogModel();

        public static IntegralRecordDialogModel Instance
        {
            get { return singleInstance; }
        }

        /// <summary>
        /// Order matters: AddCallBack must create netActions before RegisterCallBack passes it to
        /// NetHelper.
        /// </summary>
        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            integralRecordDialogController = IntegralRecordDialogController.Instance;
        }
          /// <summary>
        /// 查询用户积分变化记录，params1 当前第几页，从1开始，params2 每页显示记录数
        /// </summary>
        public void QueryIntegralRecord(uint curPage, uint pageCon)
        {
            NetHelper.Instance.IntegralRecord(curPage, pageCon);
        }
        /// <summary>
        /// A null reply is ignored, so the loading indicator is not hidden in that case.
        /// </summary>
        private void OnIntegralRecordBack(string data)
        {
            if (data != null)
            {
                IntegralRecordList result = JsonConvert.DeserializeObject<IntegralRecordList>(data);
                // Only the parse runs in the callback itself; storing the results, hiding loading
                // and refreshing are queued, with list and count set before UpdateRecordList reads
                // them.
                ToolLoom.QueueOnMainThread(() =>
                {
                    integralRecordDialogController.IntegralRecordList = result.itemList;
                    integralRecordDialogController.CountNum = result.totalnum;
                    GlobalController.Instance.HideLoading();
                    integralRecordDialogController.UpdateRecordList();
                });
            }
        }

        /// <summary>
        /// 返回数据列表
        /// </summary>
        private class IntegralRecordList
        {
            /// <summary>
            /// Shape of the JSON reply; keys missing from it leave itemList null and totalnum 0.
            /// </summary>
            public List<IntegralRecord> itemList { set; get; }
            public int totalnum;
        }

        private List<NetAction> netActions;
        private IntegralRecordDialogController integralRecordDialogController;
        public override void AddCallBack()
        {
            netActions = new List<NetAction>
                        {
                                    new NetAction(21192,OnIntegralRecordBack),//查询用户积分变化返回
                        };
        }

        public override void RegisterCallBack()
        {
            NetHelper.Instance.RegisterCallBacks(netActions);
        }

        /// <summary>
        /// Uses the list built by AddCallBack, so it only works after Init has run.
        /// </summary>
        public override void UnRegisterCallBack()
        {
            NetHelper.Instance.UnRegisterCallBacks(netActions);
        }
    }
}
