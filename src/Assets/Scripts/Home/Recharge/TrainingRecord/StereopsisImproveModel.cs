/*
 * Requests StereopsisImprove entries page by page and hands each reply to
 * StereopsisImproveController. Init builds the handler list, registers it with NetHelper and
 * caches the controller, and must precede any reply. SendLiTiShiList only sends the request;
 * OnSendLiTiShiListSuccess parses the JSON reply and queues the controller refresh through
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
    public class StereopsisImproveModel : BaseModel
    {
        public StereopsisImproveModel()
        {
        }

        private static readonly StereopsisImproveModel singleInstance
            = new StereopsisImproveModel();

        public static StereopsisImproveModel Instance
        {
            get { return singleInstance; }
        }

        /// <summary>
        /// netActions is created by AddCallBack and then registered, so swapping these two calls
        /// would pass null to NetHelper.
        /// </summary>
        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            stereopsisImproveController = StereopsisImproveController.Instance;
        }
        
        /// <summary>
        /// 请求立体视数值
        /// </summary>
        public void SendLiTiShiList(uint curpage, uint pagecon)
        {
            NetHelper.Instance.SendLiTiShiList(curpage, pagecon);
        }
        
        /// <summary>
        /// Null data is ignored, and in that case HideLoading is never called.
        /// </summary>
        public void OnSendLiTiShiListSuccess(string data)
        {
            if (data != null)
            {
                StereopsisImproveList result = JsonConvert.DeserializeObject<StereopsisImproveList>(data);
                // The parse runs in the callback; the list and count are assigned in the queued
                // action before UpdateStereopsisImprove, so the refresh reads the new page.
                ToolLoom.QueueOnMainThread(() =>
                {
                    stereopsisImproveController.StereopsisImproves = result.itemList;
                    stereopsisImproveController.CountNum = result.totalnum;
                    GlobalController.Instance.HideLoading();
                    stereopsisImproveController.UpdateStereopsisImprove();
                });
            }
        }
        
        /// <summary>
        /// 返回数据列表
        /// </summary>
        private class StereopsisImproveList
        {
            /// <summary>
            /// Target of the JSON parse; keys missing from the reply leave itemList null and
            /// totalnum 0.
            /// </summary>
            public List<StereopsisImprove> itemList { set; get; }
            public int totalnum;
        }

        private List<NetAction> netActions;
        private StereopsisImproveController stereopsisImproveController;
        public override void AddCallBack()
        {
            netActions = new List<NetAction>
                        {
                                    new NetAction(21172,OnSendLiTiShiListSuccess),
                        };
        }

        public override void RegisterCallBack()
        {
            NetHelper.Instance.RegisterCallBacks(netActions);
        }

        /// <summary>
        /// Unregisters the list from AddCallBack, which exists only after Init.
        /// </summary>
        public override void UnRegisterCallBack()
        {
            NetHelper.Instance.UnRegisterCallBacks(netActions);
        }
    }
}
