/*
 * Sends an account sign-out request carrying an ID card number and reacts to the two server
 * replies wired in AddCallBack: 21431 runs the success handler and 21432 the failure handler. Both
 * handlers do their UI work through ToolLoom.QueueOnMainThread, hide the loading indicator and
 * show a tip; only success follows up by quitting the application once the tip's callback runs.
 * Init must be called before replies arrive, since it registers the handlers and caches the
 * controller.
 */
using System.Collections.Generic;
using Custom;
using Newtonsoft.Json;
using Scripts.NetWork;
using UnityEngine;

namespace Scripts.Home.Account
{
    public class CancelAccountDialogModel : BaseModel
    {
        public CancelAccountDialogModel()
        {
        }

        private static readonly CancelAccountDialogModel singleInstance
            = new CancelAccountDialogModel();

        public static CancelAccountDialogModel Instance
        {
            get { return singleInstance; }
        }

        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            cancelAccountDialogController = CancelAccountDialogController.Instance;
        }

        /// <summary>
        /// 注销账号，params1身份证
        /// </summary>
        public void UserSignOut(string cardID)
        {
            NetHelper.Instance.UserSignOut(cardID);
        }

        private void OnUserSignoutSuccBack(string data)
        {
            if (data != null)
            {
                // A null payload skips everything, including HideLoading, so the loading indicator
                // stays as it was.
                ToolLoom.QueueOnMainThread(() =>
                {
                    GlobalController.Instance.HideLoading();
                    Alert.Instance.ShowTip("注销成功,应用即将自动退出", () =>
                    {
                        // Quitting happens in the tip's callback, so the message is shown before
                        // the application exits.
                        GlobalController.Instance.ApplicationQuit();
                    }
                    );
                });
            }
        }
        private void OnUserSignoutErrBack(string data)
        {
            if (data != null)
            {
                ToolLoom.QueueOnMainThread(() =>
                {
                    GlobalController.Instance.HideLoading();
                    // The empty callback means dismissing this tip triggers nothing further.
                    Alert.Instance.ShowTip("注销失败，请确认输入信息是否正确", () =>
                    {
                    }
                    );
                });
            }
        }

        private List<NetAction> netActions;
        private CancelAccountDialogController cancelAccountDialogController;
        public override void AddCallBack()
        {
            netActions = new List<NetAction>
                        {
                                    new NetAction(21431,OnUserSignoutSuccBack),//用户账号注销成功返回
                                    new NetAction(21432,OnUserSignoutErrBack),//用户账号注销返回失败
                        };
        }

        public override void RegisterCallBack()
        {
            NetHelper.Instance.RegisterCallBacks(netActions);
        }

        public override void UnRegisterCallBack()
        {
            NetHelper.Instance.UnRegisterCallBacks(netActions);
        }
    }
}
