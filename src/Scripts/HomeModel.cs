/*
 * Loads the home screen's server data through a singleton model. Init builds a list that pairs
 * server response ids with handlers, registers it with NetHelper, takes HomeController and sends
 * the first requests. Most requests are skipped when GlobalController, or HomeController for
 * doctors, already holds the data, so repeat calls don't fetch again. Responses arrive as strings.
 * Handlers that use them parse with Json.NET and queue UI and shared-state writes to the main
 * thread through ToolLoom. UnRegisterCallBack passes the same list back to NetHelper.
 */
using Custom;
using Newtonsoft.Json;
using Scripts.Configuration;
using Scripts.Entity;
using Scripts.NetWork;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace Scripts.Home
{
    /// <summary>
    /// 首页相关Model
    /// </summary>
    public class HomeModel : BaseModel
    {
        /// <summary>
        /// Private shapes that match the JSON payloads. Only itemList, plus totalnum for training
        /// types, is read from each response.
        /// </summary>
        private class UserTrainList
        {
            public List<UserTrain> itemList { get; set; }
            public int totalnum { get; set; }
        }

        private class UserGameList
        {
            public List<UserGame> itemList { get; set; }
        }

        private class DoctorsItemList
        {
            public List<Doctor> itemList { get; set; }
        }
        private static readonly HomeModel singleInstance = new HomeModel();
        public static HomeModel Instance { get { return singleInstance; } }

        /// <summary>
        /// 监听服务器协议
        /// </summary>
        private List<NetAction> netActions;

        /// <summary>
        /// 主页控制器
        /// </summary>
        private HomeController homeController;

        /// <summary>
        /// Order matters here. RegisterCallBack passes netActions, which stays null until
        /// AddCallBack builds it. homeController must be set before ReqData, because ReqDoctorData
        /// reads homeController.Doctors.
        /// </summary>
        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            homeController = HomeController.Instance;
            //拉取数据
            ReqData();
        }

        /// <summary>
        /// The requests go out back to back without waiting, so their responses can come back in
        /// any order. Each response is handled on its own by the callback registered for its id.
        /// </summary>
        public void ReqData()
        {
            //拉取用户信息
            ReqUserInfo();
            //拉取医生列表
            ReqDoctorData();
            //请求用户训练类型
            ReqUserTrainList();
            //拉取视光师确认过的配置
            ReqClinicData();
            //用户原本显示器上的Arg参数
            ReqUserDisplayArg();
        }

        /// <summary>
        /// 获取用户各种个人信息
        /// </summary>
        public void ReqUserInfo()
        {
            // Sends only while no user info is cached; once GlobalController.UserInfo is set,
            // calling this does nothing.
            if (GlobalController.Instance.UserInfo == null)
                NetHelper.Instance.SendUserInfo();
        }

        public void ReqClinicData()
        {
            if (GlobalController.Instance.ClinicInfo == null)
                NetHelper.Instance.ReqClinicData();
        }

        public void ReqUserDisplayArg()
        {
            if (GlobalController.Instance.GameGaborInfo == null)
                NetHelper.Instance.SendUserDisplayArgReq();
        }

        /// <summary>
        /// 是否有openid
        /// </summary>
        public void ReqIsHaveOpenid()
        {
            // Unlike the other requests, this has no cache check and always sends.
            NetHelper.Instance.IsHaveOpenid();
        }

        /// <summary>
        /// 请求用户训练类型
        /// </summary>
        public void ReqUserTrainList()
        {
            // AllTrainList can be set to an empty list by OnUserTrainList, and an empty list also
            // counts as cached here.
            if(GlobalController.Instance.AllTrainList == null)
                NetHelper.Instance.SendUseTrainList();
        }

        /// <summary>
        /// 收到用户训练列表
        /// </summary>
        /// <param name="data"></param>
        private void OnUserTrainList(string data)
        {

            // The whole body runs on the main thread, including HideLoading, so the loading
            // indicator is hidden even when data is null.
            ToolLoom.QueueOnMainThread(() => {
                GlobalController.Instance.HideLoading();
                if (data != null)
                {
                    UserTrainList userTrainList = JsonConvert.DeserializeObject<UserTrainList>(data);
                    // With an empty list, a positive totalnum rebuilds the icons but keeps the
                    // previous AllTrainList. For example, {"itemList":[],"totalnum":3} leaves the
                    // old list in place, while {"itemList":[],"totalnum":0} stores the empty list.
                    if (userTrainList.itemList == null || userTrainList.itemList.Count == 0)
                    {
                        if (userTrainList.totalnum > 0)
                        {
                            homeController.InitTrainIcon();
                            return;
                        }
                    }
                    GlobalController.Instance.AllTrainList = userTrainList.itemList;
                    homeController.InitTrainIcon();
                }
            });
        }

        /// <summary>
        /// 拉取用户游戏列表
        /// </summary>
        /// <param name="typeid">训练类型</param>
        public void ReqUserGameList(uint typeid)
        {
            // There is no cache check. OnUserGameList files the reply under
            // homeController.curGameType rather than this typeid, so curGameType has to name the
            // same type when the reply is handled.
            NetHelper.Instance.SendUseGameList(typeid);
        }

        /// <summary>
        /// 延迟解锁get userinfo
        /// </summary>
        /// <returns></returns>
        public IEnumerator ResetSumiteData()
        {
            // This only runs when started as a Unity coroutine. It waits 1.5 seconds of scaled
            // game time, then clears isSubmiteData.
            yield return new WaitForSeconds(1.5f);
            GlobalController.Instance.isSubmiteData = false;
        }

        /// <summary>
        /// 收到用户游戏列表
        /// </summary>
        /// <param name="data"></param>
        private void OnUserGameList(string data)
        {
            // The try covers only parsing and queuing. Exceptions thrown inside the queued lambda
            // occur later on the main thread, outside this catch.
            try
            {
                if (data != null)
                {
                    UserGameList userGameList = JsonConvert.DeserializeObject<UserGameList>(data);
                    ToolLoom.QueueOnMainThread(() => {
                        homeController.UserGames = userGameList.itemList;
                        GlobalController.Instance.UserGames = userGameList.itemList;

                        // Caches game lists per training type. A second reply for the same type
                        // overwrites the entry instead of calling Add, which would throw on a
                        // duplicate key.
                        Dictionary<uint,List<UserGame>> allUserGame = GlobalController.Instance.AllUserGame;
                        if (allUserGame.ContainsKey(homeController.curGameType))
                            allUserGame[homeController.curGameType] = userGameList.itemList;
                        else
                            allUserGame.Add(homeController.curGameType, userGameList.itemList);

                        GlobalController.Instance.HideLoading();
                        homeController.ShowGameCheck();
                    });
                }
            }
            catch(System.Exception e)
            {
                Debug.LogError("e:" + e);
            }
            
        }

        /// <summary>
        /// Long 类型的时间转DateTime类型
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <param name="timeZone"></param>
        /// <param name="isSecond"> true时间戳为秒 false时间戳为毫秒</param>
        /// <returns></returns>
        public System.DateTime ConvertLongToDateTime(long timeStamp, int timeZone = 0, bool isSecond = true)
        {
            // The epoch is shifted by timeZone hours, and the result has unspecified DateTimeKind.
            // For example, timeStamp 90 with timeZone 8 gives the epoch plus 8 hours and 90
            // seconds; with isSecond false, the same 90 adds only 0.09 seconds.
            System.DateTime startTime = new System.DateTime(1970, 1, 1).AddHours(timeZone);
            if (!isSecond)
            {
                return startTime.AddMilliseconds(timeStamp);
            }
            return startTime.AddSeconds(timeStamp);
        }



        /// <summary>
        /// 请求医生列表
        /// </summary>
        public void ReqDoctorData()
        {
            // The doctor cache lives in HomeController, not GlobalController, so it depends on
            // homeController already being assigned.
            if(homeController.Doctors == null)
                NetHelper.Instance.DoctorList();
        }

        /// <summary>
        /// 收到医生列表
        /// </summary>
        /// <param name="data"></param>
        private void OnDoctorList(string data)
        {
            ToolLoom.QueueOnMainThread(() => {
                Debug.Log("获取到了医生列表");
                if (data != null)
                {
                    DoctorsItemList doctorsItemList = JsonConvert.DeserializeObject<DoctorsItemList>(data);
                    // Replaces the whole doctor list with the reply's list.
                    homeController.Doctors = doctorsItemList.itemList;
                }
            });
        }

        /// <summary>
        /// 判断是否有openid了
        /// </summary>
        private void OnHaveOpenid(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                Debug.Log("是否绑定了微信");
                if (data != null)
                {
                    Debug.Log("进来了吗");
                    // The parsed value is stored before DetectFllow is called.
                    GlobalController.Instance.IsHaveOpenId = JsonConvert.DeserializeObject<OpenIdData>(data);
                    DailyTaskController.Instance.DetectFllow();
                }
            });
        }

        /// <summary>
        /// 关注动画播放结果
        /// </summary>
        private void OnIsPlayFllowAnim(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                if (data != null)
                {
                    // The reply only logs; nothing is parsed or stored.
                    Debug.Log("动画播放成功");
                }
            });
        }


        /// <summary>
        /// 上传用户显示器相关参数成功
        /// </summary>
        /// <param name="data"></param>
        private void OnUserDisplayArgUpSucc(string data) {
            ToolLoom.QueueOnMainThread(() => {
                if (data != null)
                {
                    // Confirmation only; the uploaded values are not read back here.
                    Debug.Log("上传用户显示器相关参数成功");
                }
            });
        }

        /// <summary>
        /// 用户原本显示器上的Arg参数
        /// </summary>
        /// <param name="data"></param>
        private void OnUserDisplayArg(string data)
        {
            ToolLoom.QueueOnMainThread(() => {
                if (data != null)
                {
                    DisplayInfo displayInfo = JsonConvert.DeserializeObject<DisplayInfo>(data);
                    // argstr holds a second JSON document and is parsed again into GaborData. Once
                    // GameGaborInfo is non-null, ReqUserDisplayArg stops sending requests.
                    GlobalController.Instance.GameGaborInfo = JsonConvert.DeserializeObject<GaborData>(displayInfo.argstr);
                    GlobalController.Instance.GameGaborFilterArg = displayInfo.gaborfilterarg;
                    GlobalController.Instance.GameGaborFilterInfo = displayInfo.gaborarg;
                }
            });
        }

        /// <summary>
        /// 视光师给出的配置
        /// </summary>
        /// <param name="data"></param>
        private void OnClinic(string data)
        {
            // Unlike the other handlers, this parses on the calling thread and queues only the
            // writes. A null parse result, such as the JSON literal null, leaves ClinicInfo unset,
            // so ReqClinicData will request again.
            if (data != null)
            {
                ClinicInfo clinicInfo = JsonConvert.DeserializeObject<ClinicInfo>(data);
                if (clinicInfo != null)
                {
                    ToolLoom.QueueOnMainThread(() => {
                        GlobalController.Instance.ClinicInfo = clinicInfo;
                        GlobalController.Instance.HideLoading();
                        ClinicContentController.Instance.UpdateViewFromModel(clinicInfo);
                    });
                }
            }
        }


        /// <summary>
        /// 修改用户的能量
        /// </summary>
        public void SendUseintegralUpdate(uint integral,string aveaccuracy)
        {
            // Forwards straight to NetHelper; no reply handler is registered for this in
            // netActions.
            NetHelper.Instance.SendUseintegralUpdate(integral, aveaccuracy);
        }

        /// <summary>
        /// 修改宠物等级
        /// </summary>
        /// <param name="petLevel"></param>
        public void SendPetLevel(uint petLevel)
        {
            NetHelper.Instance.SendPetLevel(petLevel);
        }

        /// <summary>
        /// 添加协议回调
        /// </summary>
        public override void AddCallBack()
        {
            // Each NetAction ties a ServerProtoPacketConfig response id to one handler. Calling
            // this creates a new list instance.
            netActions = new List<NetAction>()
            {
                new NetAction((uint)ServerProtoPacketConfig.DoctityDoctorInfoResp,OnDoctorList),
                new NetAction((uint)ServerProtoPacketConfig.DoctityClinicResp,OnClinic),
                new NetAction((uint)ServerProtoPacketConfig.DoctityUserTrainCliendResp,OnUserTrainList),
                new NetAction((uint)ServerProtoPacketConfig.DoctityUserGameListCliendResp,OnUserGameList),
                new NetAction((uint)ServerProtoPacketConfig.DoctitywechatnumResp,OnHaveOpenid),
                new NetAction((uint)ServerProtoPacketConfig.DoctityAnimResp,OnIsPlayFllowAnim),
                new NetAction((uint)ServerProtoPacketConfig.DoctityEyesResp,OnUserDisplayArgUpSucc),
                new NetAction((uint)ServerProtoPacketConfig.DoctityEyesGetResp,OnUserDisplayArg)
            };
        }

        public override void RegisterCallBack()
        {
            // Hands over the same list instance that UnRegisterCallBack later passes back.
            NetHelper.Instance.RegisterCallBacks(netActions);
        }

        public override void UnRegisterCallBack()
        {
            NetHelper.Instance.UnRegisterCallBacks(netActions);
        }
    }
}
