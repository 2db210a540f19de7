// Stand-in for the vendor DLL's SQ_Amblyopia_DLL.SQ_Amblyopia_API: the TCP client of the game server.
// Each request member writes one line {"method": <member name>, "args": [...]}; each line the server sends
// (a ModelCallback envelope) goes to onReceive from the socket thread. A failed or lost connection calls onFailed.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace SQ_Amblyopia_DLL
{
    public class SQ_Amblyopia_API
    {
        readonly object sync = new object();
        TcpClient client;
        StreamWriter writer;

        /// <summary>Opens a connection to host:port; a second call drops the first connection.</summary>
        public void Connect(string host, int port, Action onConnected, Action onFailed, Action<string> onReceive)
        {
            DisConnect();
            var tcp = new TcpClient();
            lock (sync) client = tcp;
            var thread = new Thread(() => Run(tcp, host, port, onConnected, onFailed, onReceive));
            thread.IsBackground = true;
            thread.Name = "SQ_Amblyopia_API";
            thread.Start();
        }

        void Run(TcpClient tcp, string host, int port, Action onConnected, Action onFailed, Action<string> onReceive)
        {
            try
            {
                tcp.Connect(host, port);
                var stream = tcp.GetStream();
                lock (sync)
                {
                    if (client != tcp) return;
                    writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                }
                onConnected?.Invoke();
                var reader = new StreamReader(stream, new UTF8Encoding(false));
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length > 0) onReceive?.Invoke(line);
                }
            }
            catch (Exception)
            {
            }
            bool current;
            lock (sync)
            {
                current = client == tcp;
                if (current)
                {
                    client = null;
                    writer = null;
                }
            }
            tcp.Close();
            if (current) onFailed?.Invoke();
        }

        void Call(string method, params object[] args)
        {
            string line = JsonConvert.SerializeObject(new { method, args });
            lock (sync)
            {
                if (writer == null) return;
                try
                {
                    writer.WriteLine(line);
                }
                catch (IOException)
                {
                    client?.Close();
                }
            }
        }

        public void DisConnect()
        {
            TcpClient old;
            lock (sync)
            {
                old = client;
                client = null;
                writer = null;
            }
            old?.Close();
        }

        public void Dispose()
        {
            DisConnect();
        }

        public void Heart() => Call(nameof(Heart));

        public void Login(string account, string password, string deviceInfo, string deviceVersion)
            => Call(nameof(Login), account, password, deviceInfo, deviceVersion);

        public void SendWeixinloginReq(string openId, string unionId, string nickname, string headImgUrl, string province, string city, string deviceInfo)
            => Call(nameof(SendWeixinloginReq), openId, unionId, nickname, headImgUrl, province, city, deviceInfo);

        public void SendWeixinBingdingReq(string openId, string unionId, string nickname, string headImgUrl, string province, string city, string account, string password, string deviceInfo)
            => Call(nameof(SendWeixinBingdingReq), openId, unionId, nickname, headImgUrl, province, city, account, password, deviceInfo);

        public void SendUserZhenLiao(uint userid) => Call(nameof(SendUserZhenLiao), userid);

        public void SendGameChangePWD(uint userid, string oldPassword, string newPassword)
            => Call(nameof(SendGameChangePWD), userid, oldPassword, newPassword);

        public void SendUserarg(uint userid) => Call(nameof(SendUserarg), userid);

        public void SendUserargUpdate(uint userid, uint lspatialFrequency, uint lflickerFrequency, uint rspatialFrequency, uint rflickerFrequency, uint is_selfstart, uint is_childgame)
            => Call(nameof(SendUserargUpdate), userid, lspatialFrequency, lflickerFrequency, rspatialFrequency, rflickerFrequency, is_selfstart, is_childgame);

        public void SendUserargUpdate1(uint userid, uint lspatialFrequency, uint lflickerFrequency, uint rspatialFrequency, uint rflickerFrequency, uint is_selfstart, uint is_childgame,
            uint inhibitionarg, uint convergearg, uint dividearg, uint stereopsis, uint isstimulback, uint isflash, uint tflickerfrequency)
            => Call(nameof(SendUserargUpdate1), userid, lspatialFrequency, lflickerFrequency, rspatialFrequency, rflickerFrequency, is_selfstart, is_childgame,
                inhibitionarg, convergearg, dividearg, stereopsis, isstimulback, isflash, tflickerfrequency);

        public void SendGameRecharge(uint userid, string rhId, string rhPwd) => Call(nameof(SendGameRecharge), userid, rhId, rhPwd);

        public void SendGameUseRhgRecord(uint userid, uint curPage, uint pageCon) => Call(nameof(SendGameUseRhgRecord), userid, curPage, pageCon);

        public void SendIntegrallist(uint userid, uint curPage, uint pageCon) => Call(nameof(SendIntegrallist), userid, curPage, pageCon);

        public void SendUserInfo(uint userid) => Call(nameof(SendUserInfo), userid);

        public void SendGameDoctorList(uint userid) => Call(nameof(SendGameDoctorList), userid);

        public void SendGameAlterUserInfo(uint userid, uint faceid, string szName, string szSex, string szBirthdayDate, string szMobile, string szPriove, string szCity, string szAddress,
            uint doctorid, string redress_sight_lefteye, string redress_sight_righteye, string lquguang, string lDc, string lDs, string rquguang, string rDc, string rDs,
            uint lNorml, uint rNorml, string resion, uint eyetypeid, string ucva_righteye, string ucva_lefteye, uint nystagmus)
            => Call(nameof(SendGameAlterUserInfo), userid, faceid, szName, szSex, szBirthdayDate, szMobile, szPriove, szCity, szAddress,
                doctorid, redress_sight_lefteye, redress_sight_righteye, lquguang, lDc, lDs, rquguang, rDc, rDs,
                lNorml, rNorml, resion, eyetypeid, ucva_righteye, ucva_lefteye, nystagmus);

        public void SendGameAlterZhenLiao(uint userid, uint doctorid, string redress_sight_lefteye, string redress_sight_righteye, string lquguang, string lDc, string lDs,
            string rquguang, string rDc, string rDs, uint lNorml, uint rNorml, string resion, uint eyetypeid, string ucva_righteye, string ucva_lefteye, uint nystagmus)
            => Call(nameof(SendGameAlterZhenLiao), userid, doctorid, redress_sight_lefteye, redress_sight_righteye, lquguang, lDc, lDs,
                rquguang, rDc, rDs, lNorml, rNorml, resion, eyetypeid, ucva_righteye, ucva_lefteye, nystagmus);

        public void SendGameAlterinfoSingle(uint userid, uint faceid, string szName, string szSex, string szBirthdayDate, string szMobile, string szPriove, string szCity, string szAddress)
            => Call(nameof(SendGameAlterinfoSingle), userid, faceid, szName, szSex, szBirthdayDate, szMobile, szPriove, szCity, szAddress);

        public void SendUserAddExamine(uint userid, int simult, int divide, int fucou, int stere, string horizontal, string vertical, string lefteyedegree, string righteyedegree)
            => Call(nameof(SendUserAddExamine), userid, simult, divide, fucou, stere, horizontal, vertical, lefteyedegree, righteyedegree);

        public void SendeExaminerecord(uint userid, int simult, int divide, uint fucou, uint stere, string horizontal, string vertical, string lefteyedegree, string righteyedegree)
            => Call(nameof(SendeExaminerecord), userid, simult, divide, fucou, stere, horizontal, vertical, lefteyedegree, righteyedegree);

        public void SendUserExamlist(uint userid, uint startTime, uint endTime, string username, uint curPage, uint pageCon)
            => Call(nameof(SendUserExamlist), userid, startTime, endTime, username, curPage, pageCon);

        public void SendUserExamdate(uint userid, uint reportId) => Call(nameof(SendUserExamdate), userid, reportId);

        public void SendUseTrainList(uint userid) => Call(nameof(SendUseTrainList), userid);

        public void SendUseGameList(uint userid, uint typeid) => Call(nameof(SendUseGameList), userid, typeid);

        public void SendUserGameRankReq(uint userid, uint gameId) => Call(nameof(SendUserGameRankReq), userid, gameId);

        public void SendEyeSightList(uint userid, uint curpage, uint pagecon) => Call(nameof(SendEyeSightList), userid, curpage, pagecon);

        public void SendRongHeList(uint userid, uint curpage, uint pagecon) => Call(nameof(SendRongHeList), userid, curpage, pagecon);

        public void SendLiTiShiList(uint userid, uint curpage, uint pagecon) => Call(nameof(SendLiTiShiList), userid, curpage, pagecon);

        public void SendUsetraindetailUpdate(uint userid, string typyname, string gamename, uint traintime, uint playtime, uint spatialFrequency, uint flickerFrequency,
            string accuracy, uint gameId, uint score, uint dir)
            => Call(nameof(SendUsetraindetailUpdate), userid, typyname, gamename, traintime, playtime, spatialFrequency, flickerFrequency, accuracy, gameId, score, dir);

        public void SendStartTrainReq(uint userid, string typyname, string gamename, uint traintime, uint spatialFrequency, uint flickerFrequency,
            string accuracy, uint gameId, uint score, uint dir)
            => Call(nameof(SendStartTrainReq), userid, typyname, gamename, traintime, spatialFrequency, flickerFrequency, accuracy, gameId, score, dir);

        public void SendUserTrainrecord(uint userid, uint starttime, uint endtime, uint curpage, uint pagecon)
            => Call(nameof(SendUserTrainrecord), userid, starttime, endtime, curpage, pagecon);

        public void SendUserTrainRecordType(uint userid, uint id) => Call(nameof(SendUserTrainRecordType), userid, id);

        public void SendUserTrainRecordGame(uint userid, uint creattime, uint typeid, uint dir) => Call(nameof(SendUserTrainRecordGame), userid, creattime, typeid, dir);

        public void SendUseGameTop(uint gameId, uint curpage, uint pagecon) => Call(nameof(SendUseGameTop), gameId, curpage, pagecon);

        public void SendUseintegralUpdate(uint userid, uint integral, string aveaccuracy) => Call(nameof(SendUseintegralUpdate), userid, integral, aveaccuracy);

        public void SendPetLevelUp(uint userid, uint petLevel) => Call(nameof(SendPetLevelUp), userid, petLevel);

        public void SendSomeIntegraUp(uint userid) => Call(nameof(SendSomeIntegraUp), userid);

        public void SendUserInfoWeixinBingdingReq(string openId, string unionId, string nickname, string headImgUrl, string province, string city, uint userid)
            => Call(nameof(SendUserInfoWeixinBingdingReq), openId, unionId, nickname, headImgUrl, province, city, userid);

        public void SendUserInfoWeixinUnbindReq(uint userid) => Call(nameof(SendUserInfoWeixinUnbindReq), userid);

        public void SendIsHaveOpenidReq(uint userid) => Call(nameof(SendIsHaveOpenidReq), userid);

        public void SendIsHaveOpenidUp(uint userid) => Call(nameof(SendIsHaveOpenidUp), userid);

        public void SendUserDisplayArgUp(uint userid, string json) => Call(nameof(SendUserDisplayArgUp), userid, json);

        public void SendUserDisplayArgReq(uint userid) => Call(nameof(SendUserDisplayArgReq), userid);

        public void SendTelCodeReq(uint userid, string mobile) => Call(nameof(SendTelCodeReq), userid, mobile);

        public void SendTelCodeVerifyReq(uint userid, string code, uint codeid) => Call(nameof(SendTelCodeVerifyReq), userid, code, codeid);

        public void TrainPauseReq(uint userid, uint pausetime) => Call(nameof(TrainPauseReq), userid, pausetime);

        public void TrainPauseEndReq(uint userid, uint pauseendtime) => Call(nameof(TrainPauseEndReq), userid, pauseendtime);

        public void UserSignOutReq(uint userid, string cardID) => Call(nameof(UserSignOutReq), userid, cardID);

        public void OfflineGameStart(uint userid, uint gameId, string gameinfo) => Call(nameof(OfflineGameStart), userid, gameId, gameinfo);

        public void OnlineGameStartUp(uint userid, uint gameId, string gameinfo) => Call(nameof(OnlineGameStartUp), userid, gameId, gameinfo);

        public void OnlineGameProcessUp(uint userid, uint gameId, uint id, string gameinfo) => Call(nameof(OnlineGameProcessUp), userid, gameId, id, gameinfo);

        public void OnlineGameEndUp(uint userid, uint gameId, uint id, uint endtime, uint state) => Call(nameof(OnlineGameEndUp), userid, gameId, id, endtime, state);
    }
}
