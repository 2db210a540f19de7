/*
 * Sends edited clinic information to the server and handles the reply. AlterClinicInfo logs the
 * object and forwards it to NetHelper. On success the handler hides loading, refreshes the
 * training list and clinic data, and closes the edit dialog once the tip's callback runs. On
 * failure it only hides loading and shows a warning, so the dialog stays open. Init registers the
 * two reply codes and caches the ClinicInfoEditDialogController.
 */
using System.Collections.Generic;
using Amblyopia;
using Custom;
using Scripts.Entity;
using Scripts.NetWork;
using UnityEngine;

namespace Scripts.Home.UserProfile
{
    /// <summary>
    /// 编辑机构信息界面模型层
    /// </summary>
    public class ClinicInfoEditDialogModel : BaseModel
    {
        public static ClinicInfoEditDialogModel Instance => singleInstance;

        public ClinicInfo clinicInfo;

        private static readonly ClinicInfoEditDialogModel singleInstance = new ClinicInfoEditDialogModel();

        private List<NetAction> netActions;
        private ClinicInfoEditDialogController clinicInfoEditDialogController;

        public override void Init() 
         {
            AddCallBack();
            // RegisterCallBack needs the list that AddCallBack has just built.
            RegisterCallBack();
            clinicInfoEditDialogController = ClinicInfoEditDialogController.Instance;
        }

        public void AlterClinicInfo(ClinicInfo clinicInfo) {
            // clinicInfo must be non-null, because ToString is called on it before it is sent.
            Debug.Log(clinicInfo.ToString());
            NetHelper.Instance.AlterClinicInfo(clinicInfo);
        }

        public void AlterClinicInfoSuccess(string data) {
            ToolLoom.QueueOnMainThread(() => {
                // Loading is hidden and data refreshed at once; only closing the dialog waits for
                // the tip's callback.
                GlobalController.Instance.HideLoading();
                HomeController.Instance.ReqUserTrainList();
                NetHelper.Instance.ReqClinicData();
                Alert.Instance.ShowTip("信息修改成功！", () => {
                    clinicInfoEditDialogController.OnClose();
                });
            });
        }

        public void AlterClinicInfoFailed(string data) {
            ToolLoom.QueueOnMainThread(() => {
                GlobalController.Instance.HideLoading();
                // The reply payload is ignored and no reason is shown to the user.
                Alert.Instance.ShowWarn("信息修改失败！");
            });
        }

        public override void AddCallBack()
        {
            // InitClinicInfoEditDialogModel binds these same two codes, so which handlers run when
            // both models are registered depends on NetHelper.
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
