/*
 * Loads and saves parameter settings through NetHelper. GetSettings, SaveSettings and
 * SaveHospitalSettings only forward to NetHelper. The reply bound under code 21001 parses a
 * ParamSetting. It stores the result both in GlobalController and in the cached
 * ParamSettingController. The reply bound under code 21051 shows a tip, asks for the settings
 * again, and marks the controller as saved. A save is therefore followed by a fresh fetch, whose
 * reply goes back through OnGetSettingsSuccess.
 */
using System.Collections.Generic;
using Custom;
using Newtonsoft.Json;
using Scripts.Entity;
using Scripts.NetWork;

namespace Scripts.Home.UserProfile
{
    /// <summary>
    /// 参数设置页面模型层
    /// </summary>
    public class ParamSettingModel : BaseModel
    {
        public static ParamSettingModel Instance => singleInstance;

        private static readonly ParamSettingModel singleInstance = new ParamSettingModel();

        private List<NetAction> netActions;
        private ParamSettingController paramSettingController;

        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            // The controller is cached after registration and is used by both reply handlers.
            paramSettingController = ParamSettingController.Instance;
        }

        public void GetSettings() {
            NetHelper.Instance.GetSettings();
        }

        public void SaveSettings(ParamSetting paramSetting) {
            NetHelper.Instance.SaveSettings(paramSetting);
        }
        public void SaveHospitalSettings(ParamSetting paramSetting)
        {
            NetHelper.Instance.SaveHospitalSettings(paramSetting);
        }

        void OnGetSettingsSuccess(string data) {
            ToolLoom.QueueOnMainThread(() => {
                // Loading is hidden before the null checks, so it goes away even when the payload
                // cannot be used.
                GlobalController.Instance.HideLoading();
                if (data != null)
                {
                    ParamSetting paramSetting = JsonConvert.DeserializeObject<ParamSetting>(data);

                    if (paramSetting != null)
                    {
                        // The global copy is replaced before the view is updated, so other readers
                        // see the same settings that the page shows.
                        GlobalController.Instance.paramSetting = paramSetting;
                        paramSettingController.UpdateSettings(paramSetting);
                    }
                }
            });
        }

        void OnSaveSettingsSuccess(string data) {
            ToolLoom.QueueOnMainThread(() => {
                Alert.Instance.ShowTip("保存成功！");
                // The fetch reply arrives later, but isSave is set right away, before the
                // refreshed settings reach the view.
                GetSettings();
                paramSettingController.isSave = true;
            });
        }

        public override void AddCallBack()
        {
            netActions = new List<NetAction>
            {
                new NetAction(21001, OnGetSettingsSuccess),
                new NetAction(21051, OnSaveSettingsSuccess),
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
