/*
 * Singleton model that submits a recharge ID and password through NetHelper and handles the two
 * replies registered in AddCallBack: 20011 for success and 20012 for failure. Both handlers run
 * their UI work through ToolLoom.QueueOnMainThread. Success ignores the payload, shows a tip,
 * calls EamthStringInput on the controller, re-requests user info and closes the panel; failure
 * shows the server's reason or a generic warning and calls EamthStringInput without closing.
 */
using System.Collections.Generic;
using Custom;
using Newtonsoft.Json;
using Scripts.Entity;
using Scripts.NetWork;
using Scripts.Recharge;
using UnityEngine;

namespace Scripts.Home.Recharge
{
    public class RechargeModel : BaseModel
    {
        public RechargeModel()
        {

        }
        private static readonly RechargeModel singleInstance = new RechargeModel();

        public static RechargeModel Instance
        {
            get { return singleInstance; }
        }

        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            rechargeController = RechargeController.Instance;
        }
        /// <summary>
        /// 发送充值
        /// </summary>
        public void SendRecharge(string rhgId, string rhgPwd)
        {
            NetHelper.Instance.Recharge(rhgId, rhgPwd);
        }

        public void OnRechargeSuccess(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                Alert.Instance.ShowTip("充值成功！");
                rechargeController.EamthStringInput();
                // Re-sends the same user-info request that AccountInfoDialogModel.QueryUserInfo
                // sends.
                NetHelper.Instance.SendUserInfo();
                rechargeController.OnClose();
            });
        }

        public void OnRechargeFailed(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                // With a null payload nothing happens: no warning is shown and EamthStringInput is
                // not called.
                if (data != null)
                {
                    SvrErrData svrErrData = JsonConvert.DeserializeObject<SvrErrData>(data);
                    var reason = svrErrData.szReson;
                    // A reason that is null, empty or only whitespace, such as "  ", falls back to
                    // the generic failure text; anything else is shown as sent.
                    if (string.IsNullOrEmpty(reason) || string.IsNullOrWhiteSpace(reason))
                    {
                        Alert.Instance.ShowWarn("充值失败");
                    }
                    else
                    {
                        Alert.Instance.ShowWarn(reason);
                    }
                    rechargeController.EamthStringInput();
                }
            });
        }
        
        private List<NetAction> netActions;
        private RechargeController rechargeController;
        public override void AddCallBack()
        {
            netActions = new List<NetAction>
                        {
                                    new NetAction(20011,OnRechargeSuccess),
                                    new NetAction(20012,OnRechargeFailed),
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
