/*
 * Handles the server's replies to requesting and verifying a phone code for lifetime-card
 * activation. Init builds a list that pairs four response command ids with handlers, registers
 * that list with NetHelper, then caches the controller. Each handler defers its work through
 * ToolLoom.QueueOnMainThread and deserializes the JSON into one of the small data classes declared
 * below. It then either updates shared state or shows an Alert.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Scripts.NetWork;
using Custom;
using NetCmdType = Scripts.NetWork.NetCmdType;

namespace Scripts.ActivateAccount
{
    //激活账号的数据层
    public class ActivateAccountModel : BaseModel
    {
        /// <summary>
        /// Created eagerly when the type is first used, and Instance hands back this one object, so
        /// every caller shares netActions and the cached controller.
        /// </summary>
        private static readonly ActivateAccountModel singleInstance = new ActivateAccountModel();
        public static ActivateAccountModel Instance
        {
            get
            {
                return singleInstance;
            }
        }
        /// <summary>
        /// Static, so it keeps the code id from the latest successful code request; it stays 0
        /// until one arrives.
        /// </summary>
        public static uint mCodeId = 0;
        private List<NetAction> netActions;
        private ActivateAccountController activateAccountController;


        /// <summary>
        /// AddCallBack must run before RegisterCallBack, because netActions is null until
        /// AddCallBack builds it and RegisterCallBack hands that field to NetHelper.
        /// </summary>
        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            activateAccountController = ActivateAccountController.Instance;
        }



        public override void AddCallBack()
        {
            netActions = new List<NetAction>
            {
                //获取验证码
                new NetAction((int)NetCmdType.SUB_LOGIC_CMD_TELPHONECODE_SUC, OnTelphonecodeSuc),
                new NetAction((int)NetCmdType.SUB_LOGIC_CMD_TELPHONECODE_ERR, OnTelphonecodeErr),
                //验证验证码
                new NetAction((int)NetCmdType.SUB_LOGIC_CMD_TELPHONECODEVERIFY_SUC, OnTelphonecodeverifySuc),
                new NetAction((int)NetCmdType.SUB_LOGIC_CMD_TELPHONECODEVERIFY_ERR, OnTelphonecodeverifyErr),
            };
        }

        /// <summary>
        /// 获取手机验证码成功
        /// </summary>
        /// <param name="data"></param>
        private void OnTelphonecodeSuc(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                if (data != null)
                {

                    // userid and code are parsed but not kept; only codeid is stored, and a null
                    // payload leaves both mCodeId and mCd unchanged.
                    mCodeId = JsonConvert.DeserializeObject<TelphoneCodeData>(data).codeid;
                    ActivateAccountController.mCd = 60;
                }
            });
        }
        /// <summary>
        /// 获取手机验证码失败
        /// </summary>
        /// <param name="data"></param>
        private void OnTelphonecodeErr(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                if (data != null)
                {
                    var errorData = JsonConvert.DeserializeObject<SvrErrData>(data);
                    // Each known errorarg returns after its warning, so exactly one alert shows.
                    // Any other value, including 0 when the key is absent from the JSON, reaches
                    // the generic failure message below.
                    if (errorData.errorarg == 1)//获取验证码电话号码与个人信息中电话号码不一致
                    {
                        Alert.Instance.ShowWarn("获取验证码电话号码与个人信息中电话号码不一致！！");
                        return;
                    }
                    if (errorData.errorarg == 2)//该用户非终身卡用户
                    {
                        Alert.Instance.ShowWarn("该用户非终身卡用户！！");
                        return;
                    }
                    Alert.Instance.ShowWarn("验证码获取失败！！");
                }

            });
        }
        /// <summary>
        /// 验证验证码成功
        /// </summary>
        /// <param name="data"></param>
        private void OnTelphonecodeverifySuc(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                if (data != null)
                {

                    var sucData = JsonConvert.DeserializeObject<TelphoneCodeVerifyData>(data);
                    GlobalController.Instance.UserState.over_count = sucData.over_count;
                    Alert.Instance.ShowTip("终身卡激活成功", () =>
                    {
                        // The view is closed only inside the callback handed to ShowTip, not as
                        // soon as the tip is queued.
                        activateAccountController.CloseView();
                    });


                }
            });
        }
        /// <summary>
        /// 验证验证码失败
        /// </summary>
        /// <param name="data"></param>
        private void OnTelphonecodeverifyErr(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                if (data != null)
                {
                    var errorData = JsonConvert.DeserializeObject<SvrErrData>(data);
                    // Same pattern as the request-failure handler: codes 1 to 3 each show one
                    // message and return, and any other code gets the general not-yet-activated
                    // reminder.
                    if (errorData.errorarg == 1)//验证码错误
                    {
                        Alert.Instance.ShowWarn("验证码错误！！");
                        return;
                    }
                    if (errorData.errorarg == 2)//验证码时间超长，已失效
                    {
                        Alert.Instance.ShowWarn("验证码时间超长，已失效！！");
                        return;
                    }
                    if (errorData.errorarg == 3)//激活终身卡失败
                    {
                        Alert.Instance.ShowWarn("激活终身卡失败！！");
                        return;
                    }
                    Alert.Instance.ShowWarn("尊敬的用户，您的激活卡暂未激活，请尽快完成激活，感谢您的支持！");


                }
            });
        }

        public override void RegisterCallBack()
        {
            NetHelper.Instance.RegisterCallBacks(netActions);
        }

        /// <summary>
        /// Passes the same netActions list that RegisterCallBack used, so it depends on Init having
        /// run first.
        /// </summary>
        public override void UnRegisterCallBack()
        {
            NetHelper.Instance.UnRegisterCallBacks(netActions);
        }


    }

    /// <summary>
    /// Newtonsoft maps JSON keys to these properties by name, so each property name must match the
    /// key the server sends.
    /// </summary>
    public class SvrErrData
    {
        public uint errorarg { get; set; }
    }
    public class TelphoneCodeData
    {
        public int userid { get; set; }
        public string code { get; set; }
        public uint codeid { get; set; }
    }

    public class TelphoneCodeVerifyData
    {
        public uint userid { get; set; }
        public uint over_count { get; set; }
    }
}
