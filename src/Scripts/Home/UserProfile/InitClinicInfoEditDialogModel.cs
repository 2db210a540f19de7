/*
 * Sends clinic information during the initial setup, either alone or together with user
 * information. Only clinic replies are bound here, under the same two codes that
 * ClinicInfoEditDialogModel uses. On success the handler hides loading, re-enables
 * ClinicContentController, and closes the dialog from the tip's callback. On failure it hides
 * loading and shows a warning. Init registers the replies and then caches
 * InitClinicInfoEditDialogController.
 */
using System.Collections.Generic;
using Custom;
using Scripts.Entity;
using Scripts.NetWork;
using UnityEngine;

namespace Scripts.Home.UserProfile
{
    /// <summary>
    /// 初始化检测中心信息界面模型层
    /// </summary>
    public class InitClinicInfoEditDialogModel : BaseModel
    {
        public static InitClinicInfoEditDialogModel Instance => singleInstance;

        public ClinicInfo clinicInfo;

        private static readonly InitClinicInfoEditDialogModel singleInstance = new InitClinicInfoEditDialogModel();

        private List<NetAction> netActions;
        private InitClinicInfoEditDialogController initClinicInfoEditDialogController;

        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            initClinicInfoEditDialogController = InitClinicInfoEditDialogController.Instance;
        }

        public void AlterClinicInfo(ClinicInfo clinicInfo)
        {
            // Sends only the clinic object. AlterUserInfo below sends user and clinic information
            // together.
            NetHelper.Instance.AlterClinicInfo(clinicInfo);
        }

        public void AlterUserInfo(UserInfo userInfo, ClinicInfo clinicInfo) {
            // clinicInfo must be non-null, because it is logged before the combined request is
            // sent.
            Debug.Log(clinicInfo.ToString());
            NetHelper.Instance.AlterUserInfoAndClinic(userInfo, clinicInfo);
        }

        public void AlterClinicInfoSuccess(string data)
        {
            ToolLoom.QueueOnMainThread(() => {
                GlobalController.Instance.HideLoading();
                Alert.Instance.ShowTip("信息修改成功！", () => {
                    initClinicInfoEditDialogController.OnClose();
                });
                // This runs directly, outside the tip callback, so it executes before the dialog
                // is closed.
                ClinicContentController.Instance.OnEnable();
            });
        }

        public void AlterClinicInfoFailed(string data)
        {
            ToolLoom.QueueOnMainThread(() => {
                GlobalController.Instance.HideLoading();
                // The dialog stays open after a failure, so the user can try again.
                Alert.Instance.ShowWarn("信息修改失败！");
            });
        }

        public override void AddCallBack()
        {
            netActions = new List<NetAction>
            {
                new NetAction(20051, AlterClinicInfoSuccess),
                new NetAction(20052, AlterClinicInfoFailed),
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
