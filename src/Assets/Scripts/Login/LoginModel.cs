/*
 * Singleton model for the login exchange. Init, called from LoginController, builds a list that
 * pairs the login success and error commands with their handlers and registers it with NetHelper.
 * SendLogin stores the credentials and starts NetHelper.ConnectAndLogin. Both handlers do their
 * work through ToolLoom.QueueOnMainThread. On success the model stores the profile and message
 * info read from the same JSON, unregisters the list and loads HomeScene; on failure it shows the
 * server's reason.
 */
using System.Collections.Generic;
using Custom;
using Newtonsoft.Json;
using Scripts.Entity;
using Scripts.NetWork;
using Scripts.Recharge;
using UnityEngine;

namespace Scripts.Login.Model
{
    /// <summary>
    /// 登录：成功后保存用户资料和公告并进入主界面，失败时提示服务器给出的原因
    /// </summary>
    public class LoginModel : BaseModel
    {
        private static readonly LoginModel singleInstance = new LoginModel();

        public static LoginModel Instance
        {
            get { return singleInstance; }
        }

        /// <summary>
        /// Built by AddCallBack. The same list instance is handed to register and unregister, so
        /// AddCallBack must run before either, as BaseModel.Init ensures.
        /// </summary>
        private List<NetAction> netActions;
        /// <summary>
        /// Kept from SendLogin and copied into the profile on success; Alert.ShowReconnect reads
        /// them back to log in again.
        /// </summary>
        private string account;
        private string password;

        public void SendLogin(string account, string password)
        {
            this.account = account;
            this.password = password;
            NetHelper.Instance.ConnectAndLogin(account, password);
        }

        void OnLoginSuccess(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                UserProfile userProfile = JsonConvert.DeserializeObject<UserProfile>(data);
                userProfile.szAccounts = account;
                userProfile.szPassword = password;
                GlobalController.Instance.UserProfile = userProfile;
                GlobalController.Instance.msgInfo = JsonConvert.DeserializeObject<MsgInfo>(data);
                Debug.Log("登录成功：" + account);
                // From here on, login replies no longer reach this model until Init registers the
                // list again.
                UnRegisterCallBack();
                GlobalController.LoadSceneWithLoading("HomeScene");
            });
        }

        void OnLoginFailed(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                SvrErrData svrErrData = JsonConvert.DeserializeObject<SvrErrData>(data);
                Alert.Instance.ShowWarn(string.IsNullOrWhiteSpace(svrErrData?.szReson) ? "登录失败" : svrErrData.szReson);
            });
        }

        public override void AddCallBack()
        {
            netActions = new List<NetAction>
            {
                new NetAction((int)NetCmdType.SUB_LOGIN_CMD_LOGIN_SUC, OnLoginSuccess),
                new NetAction((int)NetCmdType.SUB_LOGIN_CMD_LOGIN_ERR, OnLoginFailed),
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
