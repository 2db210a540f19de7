/*
 * Singleton model that sends the user-info request through NetHelper and, when a user-info reply
 * deserializes to a UserInfo, tells AccountInfoDialogController to reset its data. Init builds the
 * network handler list, registers it, then caches the controller.
 */
using System.Collections.Generic;
using Custom;
using Newtonsoft.Json;
using Scripts.Entity;
using Scripts.NetWork;

namespace Scripts.Home.Account
{
    class AccountInfoDialogModel : BaseModel
    {
        public AccountInfoDialogModel()
        {

        }
        private static readonly AccountInfoDialogModel singleInstance = new AccountInfoDialogModel();

        public static AccountInfoDialogModel Instance
        {
            get { return singleInstance; }
        }

        public override void Init()
        {
            // AddCallBack must run first: RegisterCallBack passes netActions, which stays null
            // until AddCallBack assigns it.
            AddCallBack();
            RegisterCallBack();
            accountInfoDialogController = AccountInfoDialogController.Instance;
        }

        private void OnUserInfo(string data)
        {
            if (data != null)
            {
                // Only whether the reply parses to a non-null UserInfo matters here; the parsed
                // object itself is not passed to the controller.
                UserInfo user = JsonConvert.DeserializeObject<UserInfo>(data);
                if (user != null)
                {
                    accountInfoDialogController.ResetData();
                }
            }
        }

        /// <summary>
        /// 刷新形象
        /// </summary>
        public void QueryUserInfo()
        {
            NetHelper.Instance.SendUserInfo();
        }

        private List<NetAction> netActions;
        private AccountInfoDialogController accountInfoDialogController;
        public override void AddCallBack()
        {
            netActions = new List<NetAction>
                        {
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
