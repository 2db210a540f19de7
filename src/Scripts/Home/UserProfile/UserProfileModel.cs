/*
 * Forwards a clinic data request for the profile page. It registers an empty action list, so this
 * model handles no replies itself. Init still runs the usual order: build the list, register it,
 * then cache UserProfileController.
 */
using System.Collections.Generic;
using Custom;
using Scripts.Entity;
using Scripts.NetWork;

namespace Scripts.Home.UserProfile
{
    /// <summary>
    /// 我的主界面模型层
    /// </summary>
    public class UserProfileModel : BaseModel
    {
        public static UserProfileModel Instance => singleInstance;

        private static readonly UserProfileModel singleInstance = new UserProfileModel();

        private List<NetAction> netActions;
        private UserProfileController userProfileController;

        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            userProfileController = UserProfileController.Instance;
        }

        public void ReqClinicData() {
            // The request is only forwarded; the clinic data reply is not handled in this class.
            NetHelper.Instance.ReqClinicData();
        }

        void OnClinic(string data) {
        }

        public override void AddCallBack()
        {
            // The list is empty but not null, so RegisterCallBack and UnRegisterCallBack receive a
            // list with no entries.
            netActions = new List<NetAction>();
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
