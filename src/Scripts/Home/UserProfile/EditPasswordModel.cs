/*
 * Sends a password change request and applies the result. ChangePassword stores the new password
 * in a field before sending, because the success reply does not carry it back. On success, the
 * handler copies that stored value into GlobalController's UserProfile and clears the form. On
 * failure it parses the reason and adds it to a warning. If two requests overlap, the success
 * handler writes whichever password was requested last.
 */
using System.Collections.Generic;
using Custom;
using Newtonsoft.Json;
using Scripts.NetWork;

namespace Scripts.Home.UserProfile
{
    /// <summary>
    /// 修改密码界面模型层
    /// </summary>
    public class EditPasswordModel : BaseModel
    {
        public static EditPasswordModel Instance => singleInstance;

        private static readonly EditPasswordModel singleInstance = new EditPasswordModel();

        private List<NetAction> netActions;
        private EditPasswordController editPasswordController;
        /// <summary>
        /// Holds the requested password between sending the request and receiving the success
        /// reply.
        /// </summary>
        private string newPassword;

        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            editPasswordController = EditPasswordController.Instance;
        }

        public void ChangePassword(string oldPassword, string newPassword) {
            // This must be set before the request goes out, so the value is in place when the
            // reply is handled.
            this.newPassword = newPassword;
            NetHelper.Instance.ChangePassword(oldPassword, newPassword);
        }


        public override void AddCallBack()
        {
            netActions = new List<NetAction>
            {
                new NetAction(20061, OnChangePasswordSuccess),
                new NetAction(20062, OnChangePasswordFailed),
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

        void OnChangePasswordSuccess(string data) {
            ToolLoom.QueueOnMainThread(() => {
                Alert.Instance.ShowTip("修改密码成功！");
                // The stored profile password changes only after the server confirms the change.
                GlobalController.Instance.UserProfile.szPassword = newPassword;
                EditPasswordController.Instance.ClearInput();
            });
        }

        void OnChangePasswordFailed(string data) {
            ToolLoom.QueueOnMainThread(() => {
                // Parsing runs inside the main-thread action. The reason text from the reply's s
                // key is added after a line break in the warning.
                Failed failed = JsonConvert.DeserializeObject<Failed>(data);
                Alert.Instance.ShowWarn("修改密码失败！\n" + failed.s);
            });
        }

        /// <summary>
        /// This maps a failure reply shaped like a JSON object with an s key.
        /// </summary>
        class Failed { 
            public string s;
        }
    }
}
