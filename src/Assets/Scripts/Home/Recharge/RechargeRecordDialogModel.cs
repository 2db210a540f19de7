/*
 * Fetches the user's recharge records page by page and passes each reply to
 * RechargeRecordDialogController. Init must run first: it builds the single-entry handler list,
 * registers it with NetHelper and caches the controller. QueryRechargeRecord only sends the
 * request; OnRechargeRecordBack parses the JSON and queues the controller refresh through
 * ToolLoom.
 */
using System.Collections.Generic;
using Custom;
using Newtonsoft.Json;
using Scripts.Entity;
using Scripts.NetWork;
using UnityEngine;

namespace Scripts.Home.Recharge
{
    public class RechargeRecordDialogModel : BaseModel
    {
        public RechargeRecordDialogModel()
        {
        }

        private static readonly RechargeRecordDialogModel singleInstance
            = new RechargeRecordDialogModel();

        public static RechargeRecordDialogModel Instance
        {
            get { return singleInstance; }
        }

        /// <summary>
        /// AddCallBack has to run before RegisterCallBack, otherwise netActions is still null when
        /// handed to NetHelper.
        /// </summary>
        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            rechargeRecordDialogController = RechargeRecordDialogController.Instance;
        }
        /// <summary>
        /// 查询充值记录
        /// </summary>
        public void QueryRechargeRecord(uint curPage, uint pageCon)
        {
            // Sends the request only; the reply comes back later through OnRechargeRecordBack.
            NetHelper.Instance.RechargeRecord(curPage, pageCon);
        }
        /// <summary>
        /// 查询充值记录返回
        /// </summary>
        private void OnRechargeRecordBack(string data)
        {
            // When data is null nothing happens, including no HideLoading call.
            if (data != null)
            {
                RechargeRecordList result = JsonConvert.DeserializeObject<RechargeRecordList>(data);
                // Deserialising happens in the callback; assigning the list and count, hiding
                // loading and calling UpdateRecordList are queued, in that order, so the refresh
                // sees the new data.
                ToolLoom.QueueOnMainThread(() =>
                {
                    rechargeRecordDialogController.RechargeRecordList = result.itemList;
                    rechargeRecordDialogController.CountNum = result.totalnum;
                    GlobalController.Instance.HideLoading();
                    rechargeRecordDialogController.UpdateRecordList();
                });
            }
        }

        /// <summary>
        /// 返回数据列表
        /// </summary>
        private class RechargeRecordList
        {
            /// <summary>
            /// JSON shape of a reply; a key missing from the reply leaves itemList null or totalnum
            /// 0.
            /// </summary>
            public List<RechargeRecord> itemList { set; get; }
            public int totalnum;
        }
        
        private List<NetAction> netActions;
        private RechargeRecordDialogController rechargeRecordDialogController;
        public override void AddCallBack()
        {
            netActions = new List<NetAction>
                        {
                                    new NetAction(20092,OnRechargeRecordBack),//查询充值记录返回
                        };
        }

        public override void RegisterCallBack()
        {
            NetHelper.Instance.RegisterCallBacks(netActions);
        }

        /// <summary>
        /// Relies on the same list instance AddCallBack created, so it assumes Init has run.
        /// </summary>
        public override void UnRegisterCallBack()
        {
            NetHelper.Instance.UnRegisterCallBacks(netActions);
        }
    }
}
