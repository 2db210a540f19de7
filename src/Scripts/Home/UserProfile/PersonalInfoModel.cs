/*
 * Backs the personal center page: it loads user information and binds or unbinds a WeChat account.
 * ReqUserInfo uses GlobalController's cached UserInfo when present and only asks the server when
 * it is null. The bind and unbind requests forward WeChat fields to NetHelper. The reply handlers
 * hide loading, show a tip, and on success set the bind state on the cached
 * PersonalInfoController: true after binding, false after unbinding. Init must run first so the
 * replies are registered and the controller is cached.
 */
using System.Collections.Generic;
using Custom;
using Newtonsoft.Json;
using Scripts.Entity;
using Scripts.NetWork;

namespace Scripts.Home.UserProfile
{
    /// <summary>
    /// 个人中心主界面模型层
    /// </summary>
    public class PersonalInfoModel : BaseModel
    {
        public static PersonalInfoModel Instance => singleInstance;
        public UserInfo userInfo;

        private static readonly PersonalInfoModel singleInstance = new PersonalInfoModel();

        private List<NetAction> netActions;
        private PersonalInfoController personalInfoController;


        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            personalInfoController = PersonalInfoController.Instance;
        }

        public void ReqUserInfo() {
            // With no cached user, the request is sent and loading stays up until a reply arrives.
            // With a cached user, the page updates at once and loading is hidden here.
            if (GlobalController.Instance.UserInfo == null)
            {
                NetHelper.Instance.SendUserInfo();
            }
            else {
                personalInfoController.UpdatePersonalInfo(GlobalController.Instance.UserInfo);
                GlobalController.Instance.HideLoading();
            }
        }

        public void DoBindWeChat(WeChatUserInfo weChatUserInfo) {
            // weChatUserInfo must be non-null; six of its fields are passed in a fixed order.
            NetHelper.Instance.DoBindWeChatWithUser(weChatUserInfo.openId, weChatUserInfo.unionId, weChatUserInfo.nickname, weChatUserInfo.headImgUrl, weChatUserInfo.province, weChatUserInfo.city);
        }

        public void DoUnbindWeChat() {
            // No account details are sent; the unbind applies to the current user.
            NetHelper.Instance.DoUnbindWeChatWithUser();
        }

        void OnUserInfo(string data) {
            if (data != null)
            {
                // Parsing runs on the calling thread; a null result queues nothing.
                UserInfo userInfo = JsonConvert.DeserializeObject<UserInfo>(data);

                if (userInfo != null)
                {
                    ToolLoom.QueueOnMainThread(() =>
                    {
                        GlobalController.Instance.HideLoading();
                        personalInfoController.UpdatePersonalInfo(userInfo);
                    });
                }

            }
        }

        void OnBindWeChatSuccess(string data) {
            ToolLoom.QueueOnMainThread(()=> {
                GlobalController.Instance.HideLoading();
                Alert.Instance.ShowTip("绑定成功");
                // The controller's bind state is changed only on a success reply.
                personalInfoController.SetWeChatBindState(true);
            });
        }

        void OnBindWeChatFailed(string data) {
            ToolLoom.QueueOnMainThread(() => {
                GlobalController.Instance.HideLoading();
                // After a failed bind only a tip appears, and the bind state is left unchanged.
                Alert.Instance.ShowTip("绑定失败");
            });

        }

        void OnUnbindWeChatSuccess(string data) {
            ToolLoom.QueueOnMainThread(() => {
                GlobalController.Instance.HideLoading();
                Alert.Instance.ShowTip("解绑成功");
                personalInfoController.SetWeChatBindState(false);
            });
        }

        public override void AddCallBack()
        {
            // Three codes are bound: bind success, bind failure and unbind success.
            netActions = new List<NetAction>
            {
                new NetAction(21231, OnBindWeChatSuccess),
                new NetAction(21232, OnBindWeChatFailed),
                new NetAction(21241, OnUnbindWeChatSuccess),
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
