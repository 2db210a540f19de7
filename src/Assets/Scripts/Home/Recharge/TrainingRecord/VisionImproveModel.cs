/*
 * Requests VisionImprove entries page by page and passes each reply to VisionImproveController.
 * Init builds the handler list, registers it with NetHelper and caches the controller, so it must
 * run before replies arrive. SendEyeSightList only sends; OnSendEyeSightListSuccess parses the
 * JSON reply and queues the controller update through ToolLoom.
 */
using System.Collections.Generic;
using Custom;
using Newtonsoft.Json;
using Scripts.Entity;
using Scripts.NetWork;
using UnityEngine;

namespace Scripts.Home.Recharge
{
    public class VisionImproveModel : BaseModel
    {
        public VisionImproveModel()
        {
        }

        private static readonly VisionImproveModel singleInstance
            = new VisionImproveModel();

        public static VisionImproveModel Instance
        {
            get { return singleInstance; }
        }

        /// <summary>
        /// RegisterCallBack hands over the list AddCallBack just made, so their order here is
        /// required.
        /// </summary>
        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            visionImproveController = VisionImproveController.Instance;
        }
        
        /// <summary>
        /// 请求视力增减数值
        /// </summary>
        public void SendEyeSightList(uint curpage, uint pagecon)
        {
            NetHelper.Instance.SendEyeSightList(curpage, pagecon);
        }
        
        /// <summary>
        /// Skips null data, which also skips HideLoading.
        /// </summary>
        public void OnSendEyeSightListSuccess(string data)
        {
            if (data != null)
            {
                VisionImproveList result = JsonConvert.DeserializeObject<VisionImproveList>(data);
                // Parsing happens here, while storing the list and count, hiding loading and
                // UpdateVisionImprove run in the queued action, data first so the refresh sees it.
                ToolLoom.QueueOnMainThread(() =>
                {
                    visionImproveController.VisionImproves = result.itemList;
                    visionImproveController.CountNum = result.totalnum;
                    GlobalController.Instance.HideLoading();
                    visionImproveController.UpdateVisionImprove();
                });
            }
        }
        
        /// <summary>
        /// 返回数据列表
        /// </summary>
        private class VisionImproveList
        {
            /// <summary>
            /// Shape of the reply JSON; absent keys leave itemList null and totalnum 0.
            /// </summary>
            public List<VisionImprove> itemList { set; get; }
            public int totalnum;
        }

        private List<NetAction> netActions;
        private VisionImproveController visionImproveController;
        public override void AddCallBack()
        {
            netActions = new List<NetAction>
                        {
                                    new NetAction(21152,OnSendEyeSightListSuccess),
                        };
        }

        public override void RegisterCallBack()
        {
            NetHelper.Instance.RegisterCallBacks(netActions);
        }

        /// <summary>
        /// Works on the list built in AddCallBack, so it assumes Init has already run.
        /// </summary>
        public override void UnRegisterCallBack()
        {
            NetHelper.Instance.UnRegisterCallBacks(netActions);
        }
    }
}
