/*
 * Handles the first-time user information setup and decides where the user goes next. The user
 * information is sent alone or together with clinic information. The follow-up is driven by the
 * reply bound under code 20024, which carries an integral list. That handler stores the list in
 * IntegralExchangeModel, hides loading and shows a tip. When the tip's callback runs, a non-empty
 * list opens the integral exchange dialog. Otherwise AfterInformationInited refreshes data, closes
 * this dialog, and may open the recharge dialog. Failure replies only hide loading and warn.
 */
using System.Collections.Generic;
using Amblyopia;
using Custom;
using Newtonsoft.Json;
using Scripts.Entity;
using Scripts.NetWork;
using UnityEngine;

namespace Scripts.Home.UserProfile
{
    /// <summary>
    /// 初始化用户信息界面模型层
    /// </summary>
    public class InitPersonalInfoEditDialogModel : BaseModel
    {
        public static InitPersonalInfoEditDialogModel Instance => singleInstance;

        public ClinicInfo clinicInfo;

        private static readonly InitPersonalInfoEditDialogModel singleInstance = new InitPersonalInfoEditDialogModel();

        private List<NetAction> netActions;
        private InitPersonalInfoEditDialogController initPersonalInfoEditDialogController;

        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            // The controller is cached after registration, and AfterInformationInited depends on
            // it.
            initPersonalInfoEditDialogController = InitPersonalInfoEditDialogController.Instance;
        }

        public void AlterOnlyUserInfo(UserInfo userInfo)
        {
            // userInfo must be non-null, because it is logged before it is sent.
            Debug.Log(userInfo.ToString());
            NetHelper.Instance.AlterUserInfo(userInfo);
        }

        public void AlterUserInfo(UserInfo userInfo, ClinicInfo clinicInfo) {
            NetHelper.Instance.AlterUserInfoAndClinic(userInfo, clinicInfo);
        }

        //修改用户信息成功
        public void AlterUserInfoSuccess(string data)
        {
            // The queued action is empty; the visible follow-up to a successful setup comes from
            // the 20024 handler.
            ToolLoom.QueueOnMainThread(()=> {
            });
        }

        //修改用户信息失败
        public void AlterUserInfoFailed(string data)
        {
            ToolLoom.QueueOnMainThread(() => {
                GlobalController.Instance.HideLoading();
                Alert.Instance.ShowWarn("信息修改失败！");
            });
        }

        public override void AddCallBack()
        {
            // Three codes are bound here: user info success, user info failure, and the integral
            // list reply.
            netActions = new List<NetAction>
            {
                new NetAction(20021, AlterUserInfoSuccess),
                new NetAction(20022, AlterUserInfoFailed),
                new NetAction(20024, SomeIntegrallistOver)
            };
        }

        /// <summary>
        /// 获得积分总列表数量
        /// </summary>
        /// <param name="data"></param>
        private void SomeIntegrallistOver(string data)
        {
            // Null, empty and whitespace-only payloads are all skipped, so loading stays shown in
            // those cases.
            if (!string.IsNullOrWhiteSpace(data))
            {
                SomeIntegrallistData some = JsonConvert.DeserializeObject<SomeIntegrallistData>(data);
                // The list is stored on the calling thread, before the main-thread work, so
                // IntegralExchangeModel already has it when the exchange dialog loads.
                IntegralExchangeModel.Instance.SetSomeIntegrallistData(some);
                ToolLoom.QueueOnMainThread(() =>
                {
                    GlobalController.Instance.HideLoading();
                    Alert.Instance.ShowTip("信息初始化成功！", () =>
                    {
                        // totalnum 3 opens the integral exchange dialog; totalnum 0, or any
                        // negative value, takes the else branch.
                        if (some.totalnum > 0)
                        {
                            // GameObject.Find looks the parent up by hierarchy path each time, so
                            // the dialog node must exist under Canvas at this moment.
                            Amblyopia.Tool.LoadDialog("Integral/IntegralExchange", GameObject.Find("Canvas/DialogNode"));
                        }
                        else
                        {
                            AfterInformationInited();
                        }
                    });
                });
            }

           
        }
        /// <summary>
        /// 用户进行操作后的操作
        /// </summary>
        private void AfterInformationInited()
        {
            // Both requests are sent before the view is updated and closed; their replies are
            // handled elsewhere.
            NetHelper.Instance.SendUseTrainList();  //请求推荐训练列表
            NetHelper.Instance.ReqClinicData();     //请求用户信息
            initPersonalInfoEditDialogController.UpdateInfo();
            initPersonalInfoEditDialogController.OnClose();
            // Only an isGuide of exactly 0 loads the recharge dialog; any other value skips it.
            if (GlobalController.Instance.isGuide==0)//用户是否是新手身份
            {
                // 0为普通用户，需充值，1为新手
                Amblyopia.Tool.LoadDialog("Recharge/RechargeDialog", GameObject.Find("Canvas/DialogNode"));
            }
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
