/*
 * Sends check records to the server and reacts when the upload succeeds. Init builds the action
 * list, registers it with NetHelper, and then caches the CheckDialogController and
 * SimultaneousVisionController singletons. The success handler relies on that cached controller.
 * The handler moves its work onto the main thread through ToolLoom. There it refreshes the
 * training list and clinic data, then opens the newest report. RegisterCallBack and
 * UnRegisterCallBack hand NetHelper the same netActions list instance.
 */
using System.Collections.Generic;
using Amblyopia;
using Custom;
using Scripts.Entity;
using Scripts.NetWork;
using UnityEngine;

namespace Scripts.Home.Check
{
    /// <summary>
    /// 检测界面模型层
    /// </summary>
    class CheckDialogModel : BaseModel
    {
        public static CheckDialogModel Instance => singleInstance;

        /// <summary>
        /// Created once when the class is first used; the private constructor keeps it the only
        /// instance.
        /// </summary>
        private static readonly CheckDialogModel singleInstance = new CheckDialogModel();

        private List<NetAction> netActions;
        private CheckDialogController checkDialogController;
        private SimultaneousVisionController simultaneousVisionController;

        private CheckDialogModel() { }


        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            // AddCallBack must run before RegisterCallBack, because netActions stays null until
            // AddCallBack builds it.
            AddCallBack();
            RegisterCallBack();
            checkDialogController = CheckDialogController.Instance;
            simultaneousVisionController = SimultaneousVisionController.Instance;
        }

        /// <summary>
        /// 发送检测记录
        /// </summary>
        /// <param name="checkData"></param>
        public void SubmitCheckData(CheckData checkData) {
            // checkData must not be null, because ToString is called on it before the request is
            // forwarded.
            Debug.Log("提交检测记录：" + checkData.ToString());
            NetHelper.Instance.OnUserAddExamine(checkData);
        }

        //更新版新接口  提交检测记录信息
        public void OnUserAddExaminerecord(CheckData checkData)
        {
            // Same logging as SubmitCheckData; the two methods differ only in which NetHelper
            // request they send.
            Debug.Log("提交检测记录：" + checkData.ToString());
            NetHelper.Instance.OnUserAddExaminerecord(checkData);
        }

        /// <summary>
        /// 检测记录提交成功
        /// </summary>
        /// <param name="data"></param>
        public void OnSubmitCheckDataSuccess(string data) {
            // The reply payload is not read. The follow-up work is queued on the main thread
            // because it drives Unity UI and controllers.
            ToolLoom.QueueOnMainThread(() => {
                Debug.Log("检测记录提交成功！");
                // The training list and clinic data are requested first, and only then does the
                // view switch to the newest report.
                HomeController.Instance.ReqUserTrainList();
                NetHelper.Instance.ReqClinicData();
                checkDialogController.ViewNewestReport();
            });
        }

        /// <summary>
        /// 添加接受事件
        /// </summary>
        public override void AddCallBack()
        {
            // Only the upload success code is bound here, so this model reacts to no other reply.
            netActions = new List<NetAction>
            {
               new NetAction(21021, OnSubmitCheckDataSuccess)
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

    }
}
