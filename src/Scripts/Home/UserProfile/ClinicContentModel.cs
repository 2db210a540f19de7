/*
 * Serves clinic advice to the clinic view through a single shared instance. ReqClinicData reuses
 * the ClinicInfo cached on GlobalController when present, passing it straight to
 * ClinicContentController and hiding the loading indicator; otherwise it asks NetHelper to fetch
 * the data. Init must run before ReqClinicData, since it creates the callback list, registers it
 * with NetHelper and looks up the controller.
 */
using Newtonsoft.Json;
using Scripts.Configuration;
using Scripts.Entity;
using Scripts.NetWork;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace Scripts.Home.UserProfile
{
    /// <summary>
    /// 视光师给出的意见
    /// </summary>
    public class ClinicContentModel : BaseModel
    {
        private static readonly ClinicContentModel singleInstance = new ClinicContentModel();
        public static ClinicContentModel Instance { get { return singleInstance; } }

        /// <summary>
        /// 从服务器获取的信息
        /// </summary>
        public ClinicInfo clinicInfo;

        /// <summary>
        /// 监听服务器协议
        /// </summary>
        private List<NetAction> netActions;
        /// <summary>
        /// 平板医嘱视图
        /// </summary>
        ClinicContentController clinicContentController;

        public override void Init()
        {
            // AddCallBack must come before RegisterCallBack because it creates the list that
            // registration hands to NetHelper; the list stays empty, so this model adds no
            // protocol handlers.
            AddCallBack();
            RegisterCallBack();
            clinicContentController =  ClinicContentController.Instance;
        }

        /// <summary>
        /// 拉取数据
        /// </summary>
        public void ReqClinicData()
        {
            // A cached ClinicInfo skips the network request entirely, so the view shows the stored
            // data until the cache is cleared.
            if (GlobalController.Instance.ClinicInfo == null)
                NetHelper.Instance.ReqClinicData();
            else
            {
                clinicContentController.UpdateViewFromModel(GlobalController.Instance.ClinicInfo);
                GlobalController.Instance.HideLoading();
            }
        }

        public override void AddCallBack()
        {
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
