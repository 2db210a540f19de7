/*
 * Sends edited user information and handles the reply. AlterUserInfo forwards the object to
 * NetHelper. On success, a tip is shown first, and hiding loading, refreshing the view and closing
 * the dialog all wait for the tip's callback. On failure, loading is hidden at once and a warning
 * appears, and the dialog stays open. Init registers the two reply codes and caches
 * PersonalInfoEditDialogController.
 */
using System.Collections.Generic;
using Custom;
using Scripts.Entity;
using Scripts.NetWork;

namespace Scripts.Home.UserProfile
{
    /// <summary>
    /// 编辑用户信息界面模型层
    /// </summary>
    public class PersonalInfoEditDialogModel : BaseModel
    {
        public static PersonalInfoEditDialogModel Instance => singleInstance;

        public ClinicInfo clinicInfo;

        private static readonly PersonalInfoEditDialogModel singleInstance = new PersonalInfoEditDialogModel();

        private List<NetAction> netActions;
        private PersonalInfoEditDialogController personalInfoEditDialogController;

        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            personalInfoEditDialogController = PersonalInfoEditDialogController.Instance;
        }

        public void AlterUserInfo(UserInfo userInfo) {
            NetHelper.Instance.AlterUserInfo(userInfo);
        }


        public void AlterUserInfoSuccess(string data) {
            ToolLoom.QueueOnMainThread(()=> {
                // Unlike the failure path, loading is hidden inside the tip callback, so it stays
                // up until that callback runs.
                Alert.Instance.ShowTip("信息修改成功！", ()=> {
                    GlobalController.Instance.HideLoading();
                    personalInfoEditDialogController.UpdateInfo();
                    personalInfoEditDialogController.OnClose();
                });
            });
        }

        public void AlterUserInfoFailed(string data) {
            ToolLoom.QueueOnMainThread(() => {
                GlobalController.Instance.HideLoading();
                // The reply payload is not read, so the user sees no reason for the failure.
                Alert.Instance.ShowWarn("信息修改失败！");
            });
        }

        public override void AddCallBack()
        {
            // Only these two codes are bound, so this model handles no other reply.
            netActions = new List<NetAction>
            {
                new NetAction(20041, AlterUserInfoSuccess),
                new NetAction(20042, AlterUserInfoFailed),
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
