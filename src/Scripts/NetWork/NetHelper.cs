/*
 * Gathers the app's server requests in one Unity singleton that survives scene loads. Awake
 * creates the NetClient and registers handlers for three pushed protocols. Each public method
 * forwards one request through NetClient.API, mostly stamped with the user id from
 * GlobalController.Instance.UserProfile. Login goes through NetClient, which connects first and
 * then calls back into DoLogin or DoWeChatLogin. Replies are queued onto the main thread through
 * ToolLoom and written into GlobalController and several UI controllers. Training submissions also
 * pick per-eye parameters through GetParam and update the stored best accuracy and audio flag.
 */
using Newtonsoft.Json;
using SQ_Amblyopia_DLL;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Custom;
using XCharts.Runtime;
using Scripts.Entity;
using Amblyopia;
namespace Scripts.NetWork
{
    public class NetHelper : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so a later Awake replaces it with the newer instance;
        /// NetClient.ConnectToLogin reaches this class through it.
        /// </summary>
        public static NetHelper Instance;
        /// <summary>
        /// Owns the connection: it is created in Awake and released in Dispose, so no request
        /// should be made after Dispose, when net is null.
        /// </summary>
        NetClient net;

        /// <summary>
        /// Filled by AddCallBack; the same list drives both registering and unregistering.
        /// </summary>
        private List<NetAction> netActions;

        IEnumerator singleEnumerator;

        NetHelper()
        {

        }

        /// <summary>
        /// Runs on application quit; the null check makes a second call do nothing.
        /// </summary>
        public void Dispose()
        {
            if (net != null)
            {
                net.Dispose();
                net = null;
            }
        }

        private void OnApplicationQuit()
        {
            Dispose();
        }

        void Awake()
        {
            // Instance and net are set before Init because registration goes through net.
            Instance = this;
            net = new NetClient();
            Init();
            DontDestroyOnLoad(gameObject);
        }

        public void Init()
        {
            // AddCallBack must come first, because RegisterCallBack walks netActions, which is
            // null until AddCallBack builds it.
            AddCallBack();
            RegisterCallBack();
        }


        public void ConnectAndLogin(string account, string szPassword)
        {
            // Queued so the loading overlay is hidden on the main thread. NetClient then connects
            // and only afterwards calls DoLogin with the device info and app sub-version.
            ToolLoom.QueueOnMainThread(() =>
            {
                GlobalController.Instance.HideLoading();
                net.ConnectAndLogin(DoLogin, account, szPassword, Tool.GetDeviceInfo(), Tool.APPSubVersion);
            });
        }

        public void ConnectAndWeChatLogin(string openId,string unionId,string nickname,string headImgUrl,string province,string city)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                GlobalController.Instance.HideLoading();
                // Same flow as ConnectAndLogin but finishes with DoWeChatLogin, and no app version
                // is sent.
                net.ConnectAndWeChatLogin(DoWeChatLogin, openId, unionId, nickname, headImgUrl, province, city, Tool.GetDeviceInfo());
            });
        }

        public void WeChatBind(string openId, string unionId, string nickname, string headImgUrl, string province, string city,string account,string password)
        {
            // Sent on the current connection without connecting first, so a connection must
            // already be open.
            net.API.SendWeixinBingdingReq(openId, unionId, nickname, headImgUrl, province, city, account,password,Tool.GetDeviceInfo());
        }

        void OnUserState(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                // A null payload, or one that deserializes to null, leaves the previous UserState
                // in place.
                if (data != null)
                {
                    UserState userState = JsonConvert.DeserializeObject<UserState>(data);
                    if (userState != null)
                    {
                        GlobalController.Instance.UserState = userState;
                        Debug.Log("用户状态获取！");
                    }
                }

            });
        }

        /// <summary>
        /// Each call counts one failed attempt and clears the pending re-login flag. On the sixth
        /// call (count 5 becomes 6), and on every call after it, the reconnect dialog opens through
        /// NetClient.ReConnect. NetClient.ConnectToLogin checks the same threshold while the device
        /// is offline.
        /// </summary>
        public void TimeReConnect()
        {
            GlobalController.Instance.isReConnect = false;
            GlobalController.Instance.reConnectTime = 0;
            GlobalController.Instance.reConnectTimes++;
            if (GlobalController.Instance.reConnectTimes >= 6)
            {
                net.ReConnect();
            }
        }

        void OnUserInfo(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                // The loading overlay is hidden even when the payload is empty.
                GlobalController.Instance.HideLoading();
                if (data != null)
                {
                    UserInfo userInfo = JsonConvert.DeserializeObject<UserInfo>(data);
                    if (userInfo != null)
                    {
                        GlobalController.Instance.UserInfo = userInfo;
                        // Copies only these account fields into the existing UserProfile, so login
                        // must already have set UserProfile; its other fields keep their values.
                        GlobalController.Instance.UserProfile.has_consume = userInfo.has_consume;
                        GlobalController.Instance.UserProfile.over_count = userInfo.over_count;
                        GlobalController.Instance.UserProfile.has_recharge = userInfo.has_recharge;
                        GlobalController.Instance.UserProfile.gift_count = userInfo.gift_count;
                        GlobalController.Instance.UserProfile.integral = userInfo.integral;
                        GlobalController.Instance.UserProfile.szSex = userInfo.szSex;
                        // Refreshes three UI controllers through their singletons, which must
                        // exist when this reply arrives.
                        AccountInfoDialogController.Instance.ResetData();
                        HomeController.Instance.InitPet();
                        PersonalInfoController.Instance.UpdatePersonalInfo(userInfo);
                        Debug.Log("用户状态获取！");
                    }
                }
            });
        }

        void UserSqueeze(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                // If a training session is running, its exit handler runs first; time scale 1 and
                // a visible cursor then undo the training state before returning to the game.
                if (GlobalController.Instance.onTrainingExite != null)
                {
                    GlobalController.Instance.onTrainingExite?.Invoke();
                    Time.timeScale = 1;
                    Cursor.visible = true;
                    StartWithILRuntime.Instance.BackToGameCheck();
                }
                // Confirming the warning quits the application; this path offers no retry.
                Alert.Instance.ShowWarn("您的网络发生异常，请重新登录", () => 
                {
                    GlobalController.Instance.ApplicationQuit();
                });
            });
        }

        void OnError(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                Debug.Log($"通用错误！！！");
                Alert.Instance.ShowWarn("网络连接断开！！！", () =>
                {
                    GlobalController.Instance.HideLoading();
                    // Confirming retries the login with the stored credentials, so UserProfile
                    // must be set.
                    ConnectAndLogin(GlobalController.Instance.UserProfile.szAccounts, GlobalController.Instance.UserProfile.szPassword);
                });
            });
        }


        public void AddCallBack()
        {
            // Pairs each protocol number with its handler: 20004 goes to OnUserState, 20001 to
            // UserSqueeze and 20081 to OnUserInfo.
            netActions = new List<NetAction>()
            {
                new NetAction(20004, OnUserState),
                new NetAction(20001, UserSqueeze),
                new NetAction(20081, OnUserInfo),
            };
        }

        public void RegisterCallBack()
        {
            RegisterCallBacks(netActions);
        }

        public void UnRegisterCallBack()
        {
            UnRegisterCallBacks(netActions);
        }

        public void RegisterCallBacks(List<NetAction> actions)
        {
            // NetClient refuses a protocol that is already registered, and that false result is
            // ignored here, so a second call keeps the first handlers.
            for (int i = 0; i < actions.Count; i++)
            {
                net.RegisterCallBack(actions[i].Protocol, actions[i].CallBack);
            }
        }

        public void UnRegisterCallBacks(List<NetAction> actions)
        {
            // Removes by protocol number alone, so whatever handler holds each number is removed,
            // even one registered elsewhere.
            for (int i = 0; i < actions.Count; i++)
            {
                net.UnRegisterCallBack(actions[i].Protocol);
            }
        }

        /// <summary>
        /// 登录游戏
        /// </summary>
        public void DoLogin(string account, string szPassword, string deviceInfo, string deviceVersion)
        {
            Debug.Log("Login:---Account:" + account);
            // Normally called by NetClient once the socket connects; calling it directly assumes
            // an open connection.
            net.API.Login(account, szPassword, deviceInfo, deviceVersion);
        }

        public void DoWeChatLogin(string openId, string unionId, string nickname, string headImgUrl, string province, string city, string deviceInfo)
        {
            net.API.SendWeixinloginReq(openId, unionId, nickname, headImgUrl, province, city, deviceInfo);
        }
        /// <summary>
        /// 验证医生账号
        /// </summary>
        public void ReqClinicData()
        {
            // This and most requests below identify the user by UserProfile.userid, so they need a
            // completed login that set UserProfile.
            net.API.SendUserZhenLiao(GlobalController.Instance.UserProfile.userid);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        public void ChangePassword(string oldPassword, string newPassword)
        {
            net.API.SendGameChangePWD(GlobalController.Instance.UserProfile.userid, oldPassword, newPassword);
        }


        /// <summary>
        /// 获取参数设置
        /// </summary>
        public void GetSettings()
        {
            Debug.Log("获取参数设置！！！");
            net.API.SendUserarg(GlobalController.Instance.UserProfile.userid);
        }

        /// <summary>
        /// 保存参数设置
        /// </summary>
        public void SaveSettings(ParamSetting paramSetting)
        {
            Debug.Log("普通用户保存参数设置！！！");
            // Sends both eyes' spatial and flicker frequencies plus the two switches from
            // paramSetting.
            net.API.SendUserargUpdate(GlobalController.Instance.UserProfile.userid, paramSetting.lspatialFrequency, paramSetting.lflickerFrequency, paramSetting.rspatialFrequency, 
                paramSetting.rflickerFrequency, paramSetting.is_selfstart, paramSetting.is_childgame);
        }

        /// <summary>
        /// 保存参数设置
        /// </summary>
        public void SaveHospitalSettings(ParamSetting paramSetting)
        {
            Debug.Log("医生用户保存参数设置！！！");
            // The doctor variant adds the inhibition, stimulus-background, flash and flicker
            // fields; the literals 4, 24 and 800 are sent as fixed values, not read from
            // paramSetting.
            net.API.SendUserargUpdate1(GlobalController.Instance.UserProfile.userid, paramSetting.lspatialFrequency, paramSetting.lflickerFrequency, paramSetting.rspatialFrequency, paramSetting.rflickerFrequency,
                paramSetting.is_selfstart, paramSetting.is_childgame, paramSetting.inhibitionarg, 4, 24, 800, paramSetting.isstimulback, paramSetting.isflash, paramSetting.tflickerfrequency);
        }

        /// <summary>
        /// 充值
        /// </summary>
        public void Recharge(string rhId, string rhPwd)
        {
            net.API.SendGameRecharge(GlobalController.Instance.UserProfile.userid, rhId, rhPwd);
        }

        /// <summary>
        /// 充值记录
        /// </summary>
        public void RechargeRecord(uint curPage, uint pageCon)
        {
            net.API.SendGameUseRhgRecord(GlobalController.Instance.UserProfile.userid, curPage, pageCon);
        }

        public void IntegralRecord(uint curPage, uint pageCon)
        {
            net.API.SendIntegrallist(GlobalController.Instance.UserProfile.userid, curPage, pageCon);
        }

        /// <summary>
        /// 查询用户信息
        /// </summary>
        public void SendUserInfo()
        {
            Debug.Log("QueryUserInfo!!!---" + GlobalController.Instance.UserProfile.userid);
            net.API.SendUserInfo(GlobalController.Instance.UserProfile.userid);
        }

        /// <summary>
        /// 医生列表
        /// </summary>
        public void DoctorList()
        {
            net.API.SendGameDoctorList(GlobalController.Instance.UserProfile.userid);
        }

        /// <summary>
        /// 修改用户信息和诊疗信息
        /// </summary>
        public void AlterUserInfoAndClinic(UserInfo userInfo, ClinicInfo clinicInfo)
        {
            Debug.Log("初始化信息：" + userInfo.ToString( )+ clinicInfo.ToString());
            // Sends profile and clinic fields in one request. The user id comes from UserProfile,
            // and everything else comes from the two passed objects.
            net.API.SendGameAlterUserInfo(GlobalController.Instance.UserProfile.userid, userInfo.faceid, userInfo.szName, userInfo.szSex, userInfo.szBirthdayDate, userInfo.szMobile,
                userInfo.szPriove, userInfo.szCity, userInfo.szAddress, clinicInfo.doctorid, clinicInfo.redress_sight_lefteye, clinicInfo.redress_sight_righteye,
                clinicInfo.lquguang, clinicInfo.lDc, clinicInfo.lDs, clinicInfo.rquguang, clinicInfo.rDc, clinicInfo.rDs, clinicInfo.lNorml, clinicInfo.rNorml, clinicInfo.resion,
                clinicInfo.eyetypeid, clinicInfo.ucva_righteye, clinicInfo.ucva_lefteye, clinicInfo.nystagmus);
        }

        /// <summary>
        /// 修改诊疗信息
        /// </summary>
        public void AlterClinicInfo(ClinicInfo clinicInfo)
        {
            net.API.SendGameAlterZhenLiao(GlobalController.Instance.UserProfile.userid, clinicInfo.doctorid, clinicInfo.redress_sight_lefteye, clinicInfo.redress_sight_righteye,
                clinicInfo.lquguang, clinicInfo.lDc, clinicInfo.lDs, clinicInfo.rquguang, clinicInfo.rDc, clinicInfo.rDs, clinicInfo.lNorml, clinicInfo.rNorml, clinicInfo.resion,
                clinicInfo.eyetypeid, clinicInfo.ucva_righteye, clinicInfo.ucva_lefteye, clinicInfo.nystagmus);
        }

        /// <summary>
        /// 修改用户个人信息
        /// </summary>
        public void AlterUserInfo(UserInfo userInfo)
        {
            Debug.Log("修改用户信息：" + userInfo.ToString());
            // Uses userInfo.userid rather than UserProfile.userid, so the passed object decides
            // which user is changed.
            net.API.SendGameAlterinfoSingle(userInfo.userid, userInfo.faceid, userInfo.szName, userInfo.szSex, userInfo.szBirthdayDate, userInfo.szMobile,
                userInfo.szPriove, userInfo.szCity, userInfo.szAddress);
        }

        /// <summary>
        /// 用户提交检测记录
        /// </summary>
        public void OnUserAddExamine(CheckData checkData)
        {
            Debug.Log("提交检测记录！");
            net.API.SendUserAddExamine(GlobalController.Instance.UserProfile.userid, checkData.simult, checkData.divide, checkData.fucou, checkData.stere,
                checkData.horizontal, checkData.vertical, checkData.lefteyedegree, checkData.righteyedegree);
        }

        public void OnUserAddExaminerecord(CheckData checkData)
        {
            Debug.Log("提交检测记录！");
            // Casts fucou and stere to uint here, while OnUserAddExamine passes them unchanged.
            net.API.SendeExaminerecord(GlobalController.Instance.UserProfile.userid, checkData.simult, checkData.divide, (uint)checkData.fucou, (uint)checkData.stere,
                checkData.horizontal, checkData.vertical, checkData.lefteyedegree, checkData.righteyedegree);
        }


        public void OnSearchCheckReport(uint startTime, uint endTime, string username, uint curPage, uint pageCon)
        {
            Debug.Log("查询检测记录！");
            net.API.SendUserExamlist(GlobalController.Instance.UserProfile.userid, startTime, endTime, username, curPage, pageCon);
        }

        public void OnQueryCheckReportDetail(uint reportId)
        {
            net.API.SendUserExamdate(GlobalController.Instance.UserProfile.userid, reportId);
        }
        public void SendUseTrainList()
        {
            net.API.SendUseTrainList(GlobalController.Instance.UserProfile.userid);
        }
        public void SendUseGameList(uint typeid)
        {
            net.API.SendUseGameList(GlobalController.Instance.UserProfile.userid,typeid);
        }

        public void SendUserGameRankReq()
        {
            // Also needs GameInfo, since the game id comes from the current game.
            net.API.SendUserGameRankReq(GlobalController.Instance.UserProfile.userid, GlobalController.Instance.GameInfo.gameId);
            Debug.Log($"{GlobalController.Instance.UserProfile.userid}------//-----{GlobalController.Instance.GameInfo.gameId}");
        }

        public void SendEyeSightList(uint curpage,uint pagecon)
        {
            net.API.SendEyeSightList(GlobalController.Instance.UserProfile.userid,curpage,pagecon);
        }
        public void SendRongHeList(uint curpage,uint pagecon)
        {
            net.API.SendRongHeList(GlobalController.Instance.UserProfile.userid, curpage, pagecon);
        }
        public void SendLiTiShiList(uint curpage, uint pagecon)
        {
            net.API.SendLiTiShiList(GlobalController.Instance.UserProfile.userid, curpage, pagecon);
        }

        /// <summary>
        /// 锁定参数
        /// </summary>
        public void SubmitTrainData(uint playtime, float accuracy, uint score, uint mode)
        {
            // Ends a session. onTrainingExite is cleared first, so a later UserSqueeze does not
            // run the exit handler again. GetParam then picks the eye parameters, and the request
            // carries the passed mode and the accuracy formatted with "0.##" (0.8567 becomes
            // "0.86").
            Debug.Log($"SubmitTrainTime<={playtime}");
            GlobalController.Instance.onTrainingExite = null;
            Debug.Log($"SubmitData");
            uint spatialFrequency = 0;
            uint flickerFrequency = 0;
            GetParam(out spatialFrequency, out flickerFrequency);
            net.API.SendUsetraindetailUpdate(GlobalController.Instance.UserProfile.userid, GlobalController.Instance.GameInfo.typyname,
                GlobalController.Instance.GameInfo.gamename, GlobalController.Instance.GameInfo.traintime, playtime, mode, flickerFrequency, accuracy.ToString("0.##"),
                GlobalController.Instance.GameInfo.gameId, score, GlobalController.Instance.GameInfo.dir);
            // The stored best accuracy only rises, and only from sessions of at least 180 seconds.
            // With 0.85 stored, a 200-second session at 0.92 stores 0.92, while a 120-second
            // session at 0.99 changes nothing.
            if(GlobalController.Instance.accuracy <= accuracy && playtime >= 180)
            {
                GlobalController.Instance.accuracy = accuracy;
            }

            // Tests the stored best, not this session: with 0.92 stored, a 180-second session at
            // 0.5 still sets isPlayAudio, and nothing here clears it.
            if (GlobalController.Instance.accuracy >= 0.9f && playtime >= 180)
            {
                GlobalController.Instance.isPlayAudio = true;
            }
            // Adds this session's play time to the home screen's list for the current game type
            // and eye.
            HomeController.Instance.UpdateTrainListTime(GlobalController.Instance.GameInfo.typyname, GlobalController.Instance.GameInfo.dir, playtime);
            
        }

        /// <summary>
        /// 自动锁定参数
        /// </summary>
        public void SubmitTrainData(uint playtime, float accuracy, uint score)
        {
            // Same steps as the overload with mode, except the spatial frequency from GetParam is
            // sent where that overload sends mode.
            Debug.Log($"SubmitTrainTime<={playtime}");
            GlobalController.Instance.onTrainingExite = null;
            Debug.Log($"SubmitData");
            uint spatialFrequency = 0;
            uint flickerFrequency = 0;
            GetParam(out spatialFrequency, out flickerFrequency);
            net.API.SendUsetraindetailUpdate(GlobalController.Instance.UserProfile.userid, GlobalController.Instance.GameInfo.typyname
                , GlobalController.Instance.GameInfo.gamename, GlobalController.Instance.GameInfo.traintime, playtime, spatialFrequency, flickerFrequency, accuracy.ToString("0.##"),
                GlobalController.Instance.GameInfo.gameId, score, GlobalController.Instance.GameInfo.dir);
            if (GlobalController.Instance.accuracy <= accuracy && playtime >= 180)
            {
                GlobalController.Instance.accuracy = accuracy;
            }

            if (GlobalController.Instance.accuracy >= 0.9f && playtime >= 180)
            {
                GlobalController.Instance.isPlayAudio = true;
            }
            HomeController.Instance.UpdateTrainListTime(GlobalController.Instance.GameInfo.typyname, GlobalController.Instance.GameInfo.dir, playtime);
        }

        public void SubmitBeginTrainData(uint playtime, float accuracy, uint score, string gamename)
        {
            Debug.Log($"SubmitTrainTime=>{playtime}");
            Debug.Log($"SubmitBeginTrainData playtime:{playtime} accuracy:{accuracy} score:{score} gamename:{gamename}");
            uint spatialFrequency = 0;
            uint flickerFrequency = 0;
            GetParam(out spatialFrequency, out flickerFrequency);
            // Marks the start of a session. It sends the passed game name without a play time, and
            // it neither clears onTrainingExite nor touches the stored accuracy.
            net.API.SendStartTrainReq(GlobalController.Instance.UserProfile.userid, GlobalController.Instance.GameInfo.typyname
                , gamename, GlobalController.Instance.GameInfo.traintime, spatialFrequency, flickerFrequency, accuracy.ToString("0.##"),
                GlobalController.Instance.GameInfo.gameId, score, GlobalController.Instance.GameInfo.dir);
        }

        /// <summary>
        /// 锁定参数
        /// </summary>
        public void SubmitTrainData(uint playtime, float accuracy, uint score, string gamename)
        {
            // Same as the three-argument overload, except the passed game name replaces
            // GameInfo.gamename in the request.
            Debug.Log($"SubmitTrainTime<={playtime}");
            GlobalController.Instance.onTrainingExite = null;
            Debug.Log($"SubmitData");
            uint spatialFrequency = 0;
            uint flickerFrequency = 0;
            GetParam(out spatialFrequency, out flickerFrequency);
            net.API.SendUsetraindetailUpdate(GlobalController.Instance.UserProfile.userid, GlobalController.Instance.GameInfo.typyname
                , gamename, GlobalController.Instance.GameInfo.traintime, playtime, spatialFrequency, flickerFrequency, accuracy.ToString("0.##"),
                GlobalController.Instance.GameInfo.gameId, score, GlobalController.Instance.GameInfo.dir);
            if (GlobalController.Instance.accuracy <= accuracy && playtime >= 180)
            {
                GlobalController.Instance.accuracy = accuracy;
            }

            if (GlobalController.Instance.accuracy >= 0.9f && playtime >= 180)
            {
                GlobalController.Instance.isPlayAudio = true;
            }
            HomeController.Instance.UpdateTrainListTime(GlobalController.Instance.GameInfo.typyname, GlobalController.Instance.GameInfo.dir, playtime);
        }

        public void OnExiteSubitData(uint playtime, float accuracy, uint score)
        {
            // Forwards to the three-argument SubmitTrainData, so the request carries the spatial
            // frequency and no mode.
            SubmitTrainData(playtime, accuracy, score);
        }

        /// <summary>
        /// Picks the eye by GameInfo.dir: dir 0 uses the left-eye profile values, dir 1 the
        /// right-eye ones, and any other value compares the two eyes' corrected sight.
        /// </summary>
        void GetParam(out uint spatialFrequency, out uint flickerFrequency)
        {
            if(GlobalController.Instance.GameInfo.dir == 0)
            {
                spatialFrequency = GlobalController.Instance.UserProfile.lspatialFrequency;
                flickerFrequency = GlobalController.Instance.UserProfile.lflickerFrequency;
            }
            else if(GlobalController.Instance.GameInfo.dir == 1)
            {
                spatialFrequency = GlobalController.Instance.UserProfile.rspatialFrequency;
                flickerFrequency = GlobalController.Instance.UserProfile.rflickerFrequency;
            }
            else
            {
                // The two ClinicInfo strings are parsed and the larger wins, left on a tie: "0.6"
                // against "0.4" picks left. ClinicInfo must be set, and float.Parse throws if
                // either string is null or not a number.
                if(float.Parse(GlobalController.Instance.ClinicInfo.redress_sight_lefteye) >= float.Parse(GlobalController.Instance.ClinicInfo.redress_sight_righteye))
                {
                    spatialFrequency = GlobalController.Instance.UserProfile.lspatialFrequency;
                    flickerFrequency = GlobalController.Instance.UserProfile.lflickerFrequency;
                }
                else
                {
                    spatialFrequency = GlobalController.Instance.UserProfile.rspatialFrequency;
                    flickerFrequency = GlobalController.Instance.UserProfile.rflickerFrequency;
                }
            }
        }

        public void SendUserTrainrecord(uint starttime, uint endtime, uint curpage, uint pagecon)
        {
            Debug.Log("获取治疗记录");
            net.API.SendUserTrainrecord(GlobalController.Instance.UserProfile.userid, starttime, endtime, curpage, pagecon);
        }

        public void SendUserTrainRecordType(uint id)
        {
            Debug.Log("获取治疗项目记录");
            net.API.SendUserTrainRecordType(GlobalController.Instance.UserProfile.userid, id);
        }

        public void SendUserTrainRecordGame(uint creattime, uint typeid, uint dir)
        {
            Debug.Log("获取治疗项目游戏记录");
            net.API.SendUserTrainRecordGame(GlobalController.Instance.UserProfile.userid, creattime, typeid, dir);
        }

        public void ReqRanklist(uint gameId, uint curpage, uint pagecon)
        {
            // The rank list is fetched by game id and page only, without a user id.
            net.API.SendUseGameTop(gameId, curpage, pagecon);
        }
        public void SendUseintegralUpdate(uint integral, string aveaccuracy)
        {
            net.API.SendUseintegralUpdate(GlobalController.Instance.UserProfile.userid, integral, aveaccuracy);
        }

        public void SendPetLevel(uint petLevel)
        {
            net.API.SendPetLevelUp(GlobalController.Instance.UserProfile.userid, petLevel);
        }

        public void SendSomeIntegraUp()
        {
            net.API.SendSomeIntegraUp(GlobalController.Instance.UserProfile.userid);
        }

        public void DoBindWeChatWithUser(string openId, string unionId, string nickname, string headImgUrl, string province, string city)
        {
            net.API.SendUserInfoWeixinBingdingReq(openId, unionId, nickname, headImgUrl, province, city, GlobalController.Instance.UserProfile.userid);
        }

        public void DoUnbindWeChatWithUser()
        {
            net.API.SendUserInfoWeixinUnbindReq(GlobalController.Instance.UserProfile.userid);
        }

        public void IsHaveOpenid()
        {
            net.API.SendIsHaveOpenidReq(GlobalController.Instance.UserProfile.userid);
        }

        public void IsPlayFllowAnim()
        {
            net.API.SendIsHaveOpenidUp(GlobalController.Instance.UserProfile.userid);
        }

        public void SendUserDisplayArgUp(GaborData content)
        {
            // The settings are cached in GlobalController before the request is sent, so the local
            // copy changes whatever the server replies.
            GlobalController.Instance.GameGaborInfo = content;
            net.API.SendUserDisplayArgUp(GlobalController.Instance.UserProfile.userid, JsonConvert.SerializeObject(content));
        }

        public void SendUserDisplayArgReq()
        {
            net.API.SendUserDisplayArgReq(GlobalController.Instance.UserProfile.userid);
        }

        public void SendTelCodeReq()
        {
            // Uses the mobile number stored on UserProfile.
            net.API.SendTelCodeReq(GlobalController.Instance.UserProfile.userid, GlobalController.Instance.UserProfile.szMobile);
        }

        public void SendTelCodeVerifyReq(string code, uint codeid)
        {
            net.API.SendTelCodeVerifyReq(GlobalController.Instance.UserProfile.userid, code, codeid);
        }
        public void SendTrainPauseReq(uint pausetime)
        {
            net.API.TrainPauseReq(GlobalController.Instance.UserProfile.userid, pausetime);
        }

        public void SendTrainPauseEndReq(uint pauseendtime)
        {
            net.API.TrainPauseEndReq(GlobalController.Instance.UserProfile.userid, pauseendtime);
        }


        public void UserSignOut(string cardID)
        {
            net.API.UserSignOutReq(GlobalController.Instance.UserProfile.userid, cardID);
        }

        public void OfflineGameStart(string gameinfo)
        {
            // These game calls send the user id and the current GameInfo.gameId together with the
            // caller's game data string.
            net.API.OfflineGameStart(GlobalController.Instance.UserProfile.userid, GlobalController.Instance.GameInfo.gameId, gameinfo);
        }

        public void OnlineGameStartUp(string gameinfo)
        {
            net.API.OnlineGameStartUp(GlobalController.Instance.UserProfile.userid, GlobalController.Instance.GameInfo.gameId, gameinfo);
        }

        public void OnlineGameProcessUp(uint id, string gameinfo)
        {
            net.API.OnlineGameProcessUp(GlobalController.Instance.UserProfile.userid, GlobalController.Instance.GameInfo.gameId, id, gameinfo);
        }

        public void OnlineGameEndUp(uint id, uint endtime, uint state)
        {
            net.API.OnlineGameEndUp(GlobalController.Instance.UserProfile.userid, GlobalController.Instance.GameInfo.gameId, id, endtime, state);
        }
    }
}
