/*
 * Requests BlendImprove entries page by page and feeds each reply to BlendImproveController. Init
 * builds the handler list, registers it with NetHelper and caches the controller, so it must run
 * before any reply is handled. SendRongHeList only sends; OnSendRongHeListSuccess parses the JSON
 * reply and queues the controller update through ToolLoom.
 */
using System.Collections.Generic;
using Custom;
using Newtonsoft.Json;
using Scripts.Entity;
using Scripts.NetWork;
using UnityEngine;

namespace Scripts.Home.Recharge
{
    public class BlendImproveModel : BaseModel
    {
        public BlendImproveModel()
        {
        }

        private static readonly BlendImproveModel singleInstance
            = new BlendImproveModel();

        public static BlendImproveModel Instance
        {
            get { return singleInstance; }
        }

        /// <summary>
        /// AddCallBack fills netActions, which RegisterCallBack then passes to NetHelper, so the
        /// two calls must stay in this order.
        /// </summary>
        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            blendImproveController = BlendImproveController.Instance;
        }
        
        /// <summary>
        /// 请求融合提升数值
        /// </summary>
        public void SendRongHeList(uint curpage, uint pagecon)
        {
            NetHelper.Instance.SendRongHeList(curpage, pagecon);
        }
        
        /// <summary>
        /// Null data is skipped entirely, so the loading indicator stays up in that case.
        /// </summary>
        public void OnSendRongHeListSuccess(string data)
        {
            if (data != null)
            {
                BlendImproveList result = JsonConvert.DeserializeObject<BlendImproveList>(data);
                // Only parsing happens here; the stored list, count, loading hide and
                // UpdateBlendImprove run later through the queue, with data assigned before the
                // refresh reads it.
                ToolLoom.QueueOnMainThread(() =>
                {
                    blendImproveController.BlendImproves = result.itemList;
                    blendImproveController.CountNum = result.totalnum;
                    GlobalController.Instance.HideLoading();
                    blendImproveController.UpdateBlendImprove();
                });
            }
        }
        
        /// <summary>
        /// 返回数据列表
        /// </summary>
        private class BlendImproveList
        {
            /// <summary>
            /// Reply shape for deserialising; keys absent from the JSON leave itemList null and
            /// totalnum 0.
            /// </summary>
            public List<BlendImprove> itemList { set; get; }
            public int totalnum;
        }
        
        
        private List<NetAction> netActions;
        private BlendImproveController blendImproveController;
        public override void AddCallBack()
        {
            netActions = new List<NetAction>
                        {
                                    new NetAction(21162,OnSendRongHeListSuccess),
                        };
        }

        public override void RegisterCallBack()
        {
            NetHelper.Instance.RegisterCallBacks(netActions);
        }

        /// <summary>
        /// Removes the list AddCallBack built, so Init must have run before this is called.
        /// </summary>
        public override void UnRegisterCallBack()
        {
            NetHelper.Instance.UnRegisterCallBacks(netActions);
        }
    }
}
