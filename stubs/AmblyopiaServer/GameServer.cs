// Stand-in for the vendor's game server logic: answers each SQ_Amblyopia_API request with the reply ids the client
// registers, computed from an in-memory store loaded from seed.json (never written back). Purchases stay unpaid
// unless a test registers a card or sets a count through the "__test" request, which no client code sends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using Scripts.NetWork;

namespace AmblyopiaServer
{
    public class GameServer
    {
        const int SessionLost = -13002;
        const int ActivationCodeSeconds = 300;

        static readonly string[] StateFields = { "userid", "info", "trainstat", "prv_train_stat", "over_count", "is_recharge", "hospitalcase_count", "tongshicheck_count", "ischeck" };
        static readonly string[] InfoFields = { "userid", "faceid", "doctorid", "has_recharge", "has_consume", "over_count", "gift_count", "szAddress", "szName", "szPriove",
            "szBirthdayDate", "szCity", "szMobile", "szSex", "integral" };
        static readonly string[] ParamFields = { "stereopsis", "convergearg", "dividearg", "isflash", "tflickerfrequency", "inhibitionarg", "isstimulback", "is_selfstart",
            "is_childgame", "lspatialFrequency", "lflickerFrequency", "rspatialFrequency", "rflickerFrequency" };
        static readonly string[] ProfileFields = { "userid", "stereopsis", "convergearg", "dividearg", "inhibitionarg", "isstimulback", "isflash", "tflickerfrequency", "faceid",
            "doctorid", "has_recharge", "has_consume", "over_count", "gift_count", "szAccounts", "szAddress", "szName", "szFather", "szMother", "szPriove", "szPhone",
            "szBirthdayDate", "szMotBirthdayDate", "szCity", "szMobile", "szPostalCode", "szEmail", "szSex", "szHospital", "is_inhospital", "lspatialFrequency",
            "lflickerFrequency", "rspatialFrequency", "rflickerFrequency", "is_selfstart", "is_childgame", "is_check", "integral", "Consecutivedays", "lasttime", "is_online",
            "is_cloaseintegral", "petlevel", "wopenid", "unionid", "wnickname", "wheadimgurl", "wprovince", "wcity", "openid", "usertype", "userstate", "info", "trainstat",
            "prv_train_stat", "is_recharge", "hospitalcase_count", "tongshicheck_count", "createtime", "ischeck" };
        static readonly string[] ClinicFields = { "doctorid", "redress_sight_lefteye", "redress_sight_righteye", "lquguang", "lDc", "lDs", "rquguang", "rDc", "rDs",
            "lNorml", "rNorml", "resion", "eyetypeid", "ucva_righteye", "ucva_lefteye", "nystagmus" };
        static readonly string[] WeChatFields = { "wopenid", "unionid", "wnickname", "wheadimgurl", "wprovince", "wcity" };

        readonly object sync = new object();
        readonly JObject store;
        readonly List<Session> sessions = new List<Session>();
        readonly Dictionary<uint, JObject> codes = new Dictionary<uint, JObject>();
        readonly Random random = new Random();
        uint nextCodeId = 1;

        public GameServer(JObject seed)
        {
            store = seed;
        }

        public void Handle(Session s, string method, JArray a)
        {
            lock (sync)
            {
                if (!sessions.Contains(s)) sessions.Add(s);
                // Requests that carry a password are logged without their arguments.
                bool secret = method == "Login" || method == "SendGameChangePWD" || method == "SendWeixinBingdingReq";
                if (method != "Heart") Console.WriteLine($"[{s.UserId}] {method} {(secret ? "" : a.ToString(Newtonsoft.Json.Formatting.None))}");
                try
                {
                    Dispatch(s, method, a);
                }
                catch (Exception e)
                {
                    Console.WriteLine($"{method} refused: {e.GetType().Name} {e.Message}");
                }
            }
        }

        public void Left(Session s)
        {
            lock (sync)
            {
                sessions.Remove(s);
                var u = User(s.UserId);
                if (u != null && !sessions.Any(o => o.UserId == s.UserId)) u["is_online"] = 0;
            }
        }

        void Dispatch(Session s, string method, JArray a)
        {
            switch (method)
            {
                case "Heart": return;
                case "__test": Test(s, a); return;
                case "Login": Login(s, (string)a[0], (string)a[1]); return;
                case "SendWeixinloginReq":
                    {
                        var u = Users.FirstOrDefault(x => !string.IsNullOrEmpty((string)a[0]) && (string)x["wopenid"] == (string)a[0]);
                        if (u == null) LoginFailed(s, "该微信未绑定账号");
                        else LoggedIn(s, u);
                        return;
                    }
                case "SendWeixinBingdingReq":
                    {
                        var u = Users.FirstOrDefault(x => (string)x["szAccounts"] == (string)a[6]);
                        if (u == null || (string)u["szPassword"] != (string)a[7]) { LoginFailed(s, "账号或密码错误"); return; }
                        BindWeChat(u, a);
                        LoggedIn(s, u);
                        return;
                    }
            }

            var me = User(s.UserId);
            if (me == null)
            {
                s.Send(1, null, SessionLost);
                return;
            }
            // Requests carry the user id; one that is not the logged-in user's finds no user.
            JObject user = a.Count > 0 && a[0].Type == JTokenType.Integer && (uint)a[0] == s.UserId ? me : null;
            uint uid = s.UserId;

            switch (method)
            {
                case "SendUserInfo":
                    if (user != null) s.Send(20081, Pick(user, InfoFields));
                    return;
                case "SendUserZhenLiao":
                    if (user != null) s.Send((int)ServerProtoPacketConfig.DoctityClinicResp, Clinic(user));
                    return;
                case "SendGameDoctorList":
                    s.Send((int)ServerProtoPacketConfig.DoctityDoctorInfoResp, new JObject { ["itemList"] = Arr("doctors").DeepClone() });
                    return;
                case "SendUseTrainList":
                    if (user != null)
                    {
                        var list = new JArray(Plan(user).Select(t => Pick((JObject)t, "typeid", "typename", "directeye", "trainTime", "playtime")));
                        s.Send((int)ServerProtoPacketConfig.DoctityUserTrainCliendResp, new JObject { ["itemList"] = list, ["totalnum"] = list.Count });
                    }
                    return;
                case "SendUseGameList":
                    s.Send((int)ServerProtoPacketConfig.DoctityUserGameListCliendResp,
                        new JObject { ["itemList"] = new JArray(Arr("games").Where(g => (uint)g["typeid"] == (uint)a[1]).Select(g => g.DeepClone())) });
                    return;
                case "SendUserarg":
                    if (user != null) s.Send(21001, Pick(user, ParamFields));
                    return;
                case "SendUserargUpdate":
                case "SendUserargUpdate1":
                    if (user == null) return;
                    string[] names = method == "SendUserargUpdate"
                        ? new[] { "lspatialFrequency", "lflickerFrequency", "rspatialFrequency", "rflickerFrequency", "is_selfstart", "is_childgame" }
                        : new[] { "lspatialFrequency", "lflickerFrequency", "rspatialFrequency", "rflickerFrequency", "is_selfstart", "is_childgame",
                            "inhibitionarg", "convergearg", "dividearg", "stereopsis", "isstimulback", "isflash", "tflickerfrequency" };
                    for (int i = 0; i < names.Length; i++) user[names[i]] = (uint)a[i + 1];
                    s.Send(21051, new JObject { ["userid"] = uid });
                    return;
                case "SendGameChangePWD":
                    if (user == null || (string)user["szPassword"] != (string)a[1]) s.Send(20062, new JObject { ["s"] = "原密码错误" });
                    else if (string.IsNullOrWhiteSpace((string)a[2])) s.Send(20062, new JObject { ["s"] = "新密码不能为空" });
                    else
                    {
                        user["szPassword"] = (string)a[2];
                        s.Send(20061, new JObject { ["userid"] = uid });
                    }
                    return;
                case "SendGameAlterUserInfo":
                    if (user == null || string.IsNullOrWhiteSpace((string)a[2]) || !ValidDate((string)a[4]) || !HasDoctor((uint)a[9]))
                    {
                        s.Send(20022, new JObject { ["userid"] = uid });
                        return;
                    }
                    SetInfo(user, a);
                    SetClinic(user, a, 9);
                    user["info"] = 1;
                    s.Send(20021, new JObject { ["userid"] = uid });
                    s.Send(20024, SameMobileIntegral(user));
                    s.Send(20004, Pick(user, StateFields));
                    return;
                case "SendGameAlterinfoSingle":
                    if (user == null || string.IsNullOrWhiteSpace((string)a[2]) || !ValidDate((string)a[4]))
                    {
                        s.Send(20042, new JObject { ["userid"] = (uint)a[0] });
                        return;
                    }
                    SetInfo(user, a);
                    s.Send(20041, new JObject { ["userid"] = uid });
                    return;
                case "SendGameAlterZhenLiao":
                    if (user == null || !HasDoctor((uint)a[1]))
                    {
                        s.Send(20052, new JObject { ["userid"] = uid });
                        return;
                    }
                    SetClinic(user, a, 1);
                    s.Send(20051, new JObject { ["userid"] = uid });
                    return;
                case "SendGameRecharge":
                    if (user != null) Recharge(s, user, (string)a[1], (string)a[2]);
                    return;
                case "SendGameUseRhgRecord":
                    s.Send(20092, Page(Mine("rechargeRecords", uid).OrderByDescending(r => (uint)r["crtime"]), a[1], a[2], "ordercode", "ctype", "count", "price", "crtime"));
                    return;
                case "SendIntegrallist":
                    s.Send(21192, Page(Mine("integralRecords", uid).OrderByDescending(r => (uint)r["creattime"]), a[1], a[2], "userid", "creattime", "type", "integral"));
                    return;
                case "SendUserAddExamine":
                case "SendeExaminerecord":
                    if (user != null) AddExam(s, user, a, method == "SendeExaminerecord");
                    return;
                case "SendUserExamlist":
                    {
                        uint from = (uint)a[1], to = (uint)a[2];
                        string name = (string)a[3] ?? "";
                        var rows = Mine("examReports", uid).Where(r => (from == 0 || (uint)r["checktime"] >= from) && (to == 0 || (uint)r["checktime"] <= to)
                            && ((string)r["username"] ?? "").Contains(name)).OrderByDescending(r => (uint)r["checktime"]);
                        s.Send(21032, Page(rows, a[4], a[5], "checktime", "id", "username"));
                        return;
                    }
                case "SendUserExamdate":
                    {
                        var report = Mine("examReports", uid).FirstOrDefault(r => (uint)r["id"] == (uint)a[1]);
                        if (report == null) Console.WriteLine($"no exam report {a[1]} of user {uid}");
                        else s.Send(21041, Without(report, "id", "userid", "username"));
                        return;
                    }
                case "SendEyeSightList":
                    s.Send(21152, Page(Mine("visionImproves", uid).OrderBy(r => (uint)r["creattime"]), a[1], a[2]));
                    return;
                case "SendRongHeList":
                    s.Send(21162, Page(Mine("blendImproves", uid).OrderBy(r => (uint)r["creattime"]), a[1], a[2]));
                    return;
                case "SendLiTiShiList":
                    s.Send(21172, Page(Mine("stereoImproves", uid).OrderBy(r => (uint)r["creattime"]), a[1], a[2]));
                    return;
                case "SendUserTrainrecord":
                    {
                        uint from = (uint)a[1], to = (uint)a[2];
                        var rows = Mine("trainRecords", uid).Where(r => (uint)r["creattime"] >= from && (to == 0 || (uint)r["creattime"] <= to))
                            .OrderByDescending(r => (uint)r["creattime"]);
                        s.Send(21122, Page(rows, a[3], a[4], "ugar_id", "creattime", "playtime", "train_time", "accuracy", "tascomrates"));
                        return;
                    }
                case "SendUserTrainRecordType":
                    {
                        var rows = Mine("trainRecordTypes", uid).Where(r => (uint)r["ugar_id"] == (uint)a[1]).Select(r => r.DeepClone()).ToList();
                        s.Send(21132, new JObject { ["itemList"] = new JArray(rows), ["totalnum"] = rows.Count });
                        return;
                    }
                case "SendUserTrainRecordGame":
                    {
                        var day = Day((uint)a[1]);
                        var rows = Mine("trainRecordGames", uid).Where(r => Day((uint)r["creattime"]) == day && (uint)r["typeid"] == (uint)a[2] && (uint)r["directeye"] == (uint)a[3])
                            .OrderBy(r => (uint)r["creattime"]).Select(r => Without(r, "typeid")).ToList();
                        s.Send(21142, new JObject { ["itemList"] = new JArray(rows), ["totalnum"] = rows.Count });
                        return;
                    }
                case "SendUseGameTop":
                    {
                        var rows = Ranking((uint)a[0]).Select(r => new JObject { ["userid"] = r["userid"], ["userscore"] = r["score"], ["name"] = (string)User((uint)r["userid"])?["szName"] ?? "" });
                        s.Send(21112, Page(rows, a[1], a[2]));
                        return;
                    }
                case "SendUserGameRankReq":
                    {
                        var ranking = Ranking((uint)a[1]);
                        int index = ranking.FindIndex(r => (uint)r["userid"] == uid);
                        s.Send(21251, new JObject { ["userid"] = uid, ["rank"] = index + 1, ["score"] = index < 0 ? 0 : (int)ranking[index]["score"] });
                        return;
                    }
                case "SendStartTrainReq":
                    if (user != null && !Consume(user)) Console.WriteLine($"training of user {uid} refused: no treatment count left");
                    return;
                case "SendUsetraindetailUpdate":
                    if (user == null) return;
                    if (!Consume(user)) Console.WriteLine($"training of user {uid} not recorded: no treatment count left");
                    else RecordTraining(user, a);
                    return;
                case "SendUseintegralUpdate":
                    if (user == null) return;
                    AddIntegral(user, (int)(uint)a[1], "训练奖励");
                    // lasttime is the day of the last daily integral, Consecutivedays the run of such days
                    uint last = (uint?)user["lasttime"] ?? 0;
                    user["Consecutivedays"] = last != 0 && Day(last) == DateTime.Today.AddDays(-1) ? (uint)user["Consecutivedays"] + 1 : 1;
                    user["lasttime"] = Now;
                    return;
                case "SendPetLevelUp":
                    if (user != null) user["petlevel"] = (uint)a[1];
                    return;
                case "SendSomeIntegraUp":
                    if (user == null) return;
                    foreach (var other in Users.Where(o => o != user && (string)o["szMobile"] == (string)user["szMobile"] && (uint)o["integral"] > 0).ToList())
                    {
                        int moved = (int)(uint)other["integral"];
                        AddIntegral(other, -moved, "积分合并");
                        AddIntegral(user, moved, "积分合并");
                    }
                    s.Send(20081, Pick(user, InfoFields));
                    s.Send(21281, new JObject { ["userid"] = uid, ["integral"] = user["integral"] });
                    return;
                case "SendUserInfoWeixinBingdingReq":
                    user = (uint)a[6] == uid ? me : null; // the user id comes last here
                    if (user == null) return;
                    if (Users.Any(o => o != user && (string)o["wopenid"] == (string)a[0])) s.Send(21232, new JObject { ["userid"] = uid });
                    else
                    {
                        BindWeChat(user, a);
                        s.Send(21231, new JObject { ["userid"] = uid });
                    }
                    return;
                case "SendUserInfoWeixinUnbindReq":
                    if (user == null) return;
                    foreach (var f in WeChatFields) user[f] = "";
                    s.Send(21241, new JObject { ["userid"] = uid });
                    return;
                case "SendIsHaveOpenidReq":
                    if (user == null) return;
                    int have = string.IsNullOrEmpty((string)user["openid"]) ? 0 : ((uint?)user["followAnimPlayed"] ?? 0) == 1 ? 1 : 2;
                    s.Send((int)ServerProtoPacketConfig.DoctitywechatnumResp, new JObject { ["userid"] = uid, ["is_haveopenid"] = have });
                    return;
                case "SendIsHaveOpenidUp":
                    if (user == null) return;
                    user["followAnimPlayed"] = 1;
                    s.Send((int)ServerProtoPacketConfig.DoctityAnimResp, new JObject { ["userid"] = uid });
                    return;
                case "SendUserDisplayArgUp":
                    if (user == null) return;
                    Display(user)["argstr"] = (string)a[1];
                    s.Send((int)ServerProtoPacketConfig.DoctityEyesResp, new JObject { ["userid"] = uid });
                    return;
                case "SendUserDisplayArgReq":
                    if (user == null) return;
                    var display = (JObject)Display(user).DeepClone();
                    display["userid"] = uid;
                    s.Send((int)ServerProtoPacketConfig.DoctityEyesGetResp, display);
                    return;
                case "SendTelCodeReq":
                    if (user != null) SendCode(s, user, (string)a[1]);
                    return;
                case "SendTelCodeVerifyReq":
                    if (user != null) VerifyCode(s, user, (string)a[1], (uint)a[2]);
                    return;
                case "UserSignOutReq":
                    if (user == null || string.IsNullOrEmpty((string)a[1]) || (string)user["idcard"] != (string)a[1])
                    {
                        s.Send(21432, new JObject { ["userid"] = uid });
                        return;
                    }
                    user.Remove();
                    s.Send(21431, new JObject { ["userid"] = uid });
                    s.UserId = 0;
                    return;
                case "TrainPauseReq":
                    if (user != null) Arr("trainPauses").Add(new JObject { ["userid"] = uid, ["pausetime"] = (uint)a[1] });
                    return;
                case "TrainPauseEndReq":
                    if (user != null && Mine("trainPauses", uid).LastOrDefault(p => p["pauseendtime"] == null) is JObject pause) pause["pauseendtime"] = (uint)a[1];
                    return;
                case "OfflineGameStart":
                    if (user != null) Arr("offlineGames").Add(new JObject { ["userid"] = uid, ["gameid"] = (uint)a[1], ["gameinfo"] = (string)a[2], ["creattime"] = Now });
                    return;
                case "OnlineGameStartUp":
                    if (user != null) Arr("onlineGames").Add(new JObject { ["userid"] = uid, ["gameid"] = (uint)a[1], ["gameinfo"] = (string)a[2], ["creattime"] = Now, ["progress"] = new JArray() });
                    return;
                case "OnlineGameProcessUp":
                case "OnlineGameEndUp":
                    {
                        // the user's latest online game of that game id that has not ended
                        var game = user == null ? null : Mine("onlineGames", uid).LastOrDefault(g => (uint)g["gameid"] == (uint)a[1] && g["state"] == null);
                        if (game == null) return;
                        game["id"] = (uint)a[2];
                        if (method == "OnlineGameProcessUp") ((JArray)game["progress"]).Add((string)a[3]);
                        else
                        {
                            game["endtime"] = (uint)a[3];
                            game["state"] = (uint)a[4];
                        }
                        return;
                    }
            }
            Console.WriteLine($"unknown method {method}");
        }

        // ---- login ----

        void Login(Session s, string account, string password)
        {
            var u = Users.FirstOrDefault(x => (string)x["szAccounts"] == account);
            if (u == null) LoginFailed(s, "账号不存在");
            else if ((string)u["szPassword"] != password) LoginFailed(s, "密码错误");
            else LoggedIn(s, u);
        }

        void LoginFailed(Session s, string reason)
        {
            s.Send((int)NetCmdType.SUB_LOGIN_CMD_LOGIN_ERR, new JObject { ["userid"] = 0, ["szReson"] = reason });
        }

        void LoggedIn(Session s, JObject u)
        {
            uint uid = (uint)u["userid"];
            foreach (var other in sessions.Where(o => o != s && o.UserId == uid).ToList())
            {
                other.Send(20001, new JObject { ["userid"] = uid });
                other.UserId = 0;
                other.Close();
            }
            s.UserId = uid;
            u["is_online"] = 1;
            var profile = Pick(u, ProfileFields);
            var bulletin = (JObject)store["bulletin"];
            profile["msg"] = bulletin["msg"];
            profile["msgreturn"] = bulletin["msgreturn"];
            s.Send((int)NetCmdType.SUB_LOGIN_CMD_LOGIN_SUC, profile);
            s.Send(20004, Pick(u, StateFields));
        }

        void BindWeChat(JObject u, JArray a)
        {
            for (int i = 0; i < WeChatFields.Length; i++) u[WeChatFields[i]] = (string)a[i];
        }

        // ---- purchases ----

        void Recharge(Session s, JObject u, string cardId, string password)
        {
            uint uid = (uint)u["userid"];
            var card = Arr("cards").FirstOrDefault(c => (string)c["kind"] == "recharge" && (string)c["cardid"] == cardId);
            string reason = card == null || (string)card["password"] != password ? "充值卡号或密码错误"
                : card["usedBy"] != null && card["usedBy"].Type != JTokenType.Null ? "该充值卡已被使用"
                : !(bool)card["paid"] ? "该充值卡尚未付款，无法充值" : null;
            if (reason != null)
            {
                s.Send(20012, new JObject { ["userid"] = uid, ["szReson"] = reason });
                return;
            }
            uint count = (uint)card["count"];
            card["usedBy"] = uid;
            u["over_count"] = (uint)u["over_count"] + count;
            u["has_recharge"] = (uint)u["has_recharge"] + count;
            u["is_recharge"] = 1;
            uint now = Now;
            Arr("rechargeRecords").Add(new JObject
            {
                ["userid"] = uid, ["ordercode"] = $"RC{now}{uid}", ["ctype"] = "充值卡", ["count"] = count.ToString(), ["price"] = card["price"], ["crtime"] = now
            });
            s.Send(20011, new JObject { ["userid"] = uid, ["over_count"] = u["over_count"] });
            s.Send(20004, Pick(u, StateFields));
        }

        JObject LifetimeCard(uint uid) => (JObject)Arr("cards").FirstOrDefault(c => (string)c["kind"] == "lifetime" && (uint?)c["userid"] == uid
            && (c["usedBy"] == null || c["usedBy"].Type == JTokenType.Null));

        void SendCode(Session s, JObject u, string mobile)
        {
            uint uid = (uint)u["userid"];
            int error = mobile != (string)u["szMobile"] ? 1 : LifetimeCard(uid) == null ? 2 : 0;
            if (error != 0)
            {
                s.Send((int)NetCmdType.SUB_LOGIC_CMD_TELPHONECODE_ERR, new JObject { ["errorarg"] = error });
                return;
            }
            uint codeid = nextCodeId++;
            string code = random.Next(0, 1000000).ToString("D6");
            codes[codeid] = new JObject { ["userid"] = uid, ["code"] = code, ["expires"] = Now + ActivationCodeSeconds };
            Console.WriteLine($"SMS to {mobile}: activation code {code} (codeid {codeid}, user {uid})");
            s.Send((int)NetCmdType.SUB_LOGIC_CMD_TELPHONECODE_SUC, new JObject { ["userid"] = uid, ["code"] = "", ["codeid"] = codeid });
        }

        void VerifyCode(Session s, JObject u, string code, uint codeid)
        {
            uint uid = (uint)u["userid"];
            codes.TryGetValue(codeid, out var sent);
            var card = LifetimeCard(uid);
            int error = sent == null || (uint)sent["userid"] != uid || (string)sent["code"] != code ? 1
                : (uint)sent["expires"] < Now ? 2 : card == null || !(bool)card["paid"] ? 3 : 0;
            if (error != 0)
            {
                s.Send((int)NetCmdType.SUB_LOGIC_CMD_TELPHONECODEVERIFY_ERR, new JObject { ["errorarg"] = error });
                return;
            }
            codes.Remove(codeid);
            card["usedBy"] = uid;
            u["over_count"] = (uint)card["count"];
            u["userstate"] = 1;
            s.Send((int)NetCmdType.SUB_LOGIC_CMD_TELPHONECODEVERIFY_SUC, new JObject { ["userid"] = uid, ["over_count"] = u["over_count"] });
            s.Send(20004, Pick(u, StateFields));
        }

        /// <summary>Admin requests for tests only: setCount user n / registerCard kind cardid password count [price] [userid] / markCardPaid cardid / follow user [animPlayed] / setPassword user password / rows table user.</summary>
        void Test(Session s, JArray a)
        {
            string op = (string)a[0];
            string result;
            JArray rows = null;
            if (op == "setCount")
            {
                var u = Users.FirstOrDefault(x => (string)x["szAccounts"] == (string)a[1] || x["userid"].ToString() == a[1].ToString());
                if (u == null) result = "no such user";
                else
                {
                    u["over_count"] = (uint)a[2];
                    result = "ok";
                }
            }
            else if (op == "registerCard")
            {
                Arr("cards").Add(new JObject
                {
                    ["kind"] = (string)a[1], ["cardid"] = (string)a[2], ["password"] = (string)a[3], ["count"] = (uint)a[4],
                    ["price"] = a.Count > 5 ? (string)a[5] : "0", ["userid"] = a.Count > 6 ? (uint)a[6] : 0, ["paid"] = false, ["usedBy"] = null
                });
                result = "ok";
            }
            else if (op == "follow")
            {
                // the user follows the public account on WeChat, outside the program; the server learns the openid
                var u = Users.FirstOrDefault(x => (string)x["szAccounts"] == (string)a[1]);
                if (u == null) result = "no such user";
                else
                {
                    u["openid"] = "openid-" + u["userid"];
                    if (a.Count > 2) u["followAnimPlayed"] = (uint)a[2];
                    result = "ok";
                }
            }
            else if (op == "setPassword")
            {
                // the password is changed elsewhere (another device), behind the logged-in program's back
                var u = Users.FirstOrDefault(x => (string)x["szAccounts"] == (string)a[1]);
                if (u == null) result = "no such user";
                else
                {
                    u["szPassword"] = (string)a[2];
                    result = "ok";
                }
            }
            else if (op == "markCardPaid")
            {
                var card = Arr("cards").FirstOrDefault(c => (string)c["cardid"] == (string)a[1]);
                if (card == null) result = "no such card";
                else
                {
                    card["paid"] = true;
                    result = "ok";
                }
            }
            else if (op == "rows")
            {
                // reads back what the store holds for a user: rows table user
                var u = Users.FirstOrDefault(x => (string)x["szAccounts"] == (string)a[2]);
                if (u == null) result = "no such user";
                else
                {
                    rows = new JArray(Mine((string)a[1], (uint)u["userid"]).Select(r => r.DeepClone()));
                    result = "ok";
                }
            }
            else result = "unknown op";
            s.Send(-1, new JObject { ["op"] = op, ["result"] = result, ["rows"] = rows }, result == "ok" ? 0 : -1);
        }

        // ---- training ----

        /// <summary>Uses one treatment count on the first training of a day; false when none is left.</summary>
        bool Consume(JObject u)
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            if ((string)u["consumeDay"] == today) return true;
            uint left = (uint)u["over_count"];
            if (left == 0) return false;
            u["over_count"] = left - 1;
            u["has_consume"] = (uint)u["has_consume"] + 1;
            u["consumeDay"] = today;
            u["trainstat"] = 1;
            return true;
        }

        /// <summary>The user's training plan for today (the played time starts again at 0 each day).</summary>
        JArray Plan(JObject u)
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            var plan = (JArray)u["trains"];
            if ((string)u["trainDay"] != today)
            {
                foreach (var t in plan) t["playtime"] = 0;
                u["trainDay"] = today;
            }
            return plan;
        }

        void RecordTraining(JObject u, JArray a)
        {
            uint uid = (uint)u["userid"], traintime = (uint)a[3], playtime = (uint)a[4], gameId = (uint)a[8], score = (uint)a[9], dir = (uint)a[10];
            string typename = (string)a[1], accuracy = (string)a[7];
            var game = Arr("games").FirstOrDefault(g => (uint)g["gameid"] == gameId);
            var type = Arr("trainTypes").FirstOrDefault(t => game != null ? (uint)t["typeid"] == (uint)game["typeid"] : (string)t["typename"] == typename);
            if (type == null)
            {
                Console.WriteLine($"training of user {uid} not recorded: unknown game {gameId} / type {typename}");
                return;
            }
            uint typeid = (uint)type["typeid"];
            var planned = Plan(u).FirstOrDefault(t => (uint)t["typeid"] == typeid && (uint)t["directeye"] == dir);
            if (planned != null) planned["playtime"] = (uint)planned["playtime"] + playtime;

            uint now = Now;
            var today = DateTime.Today;
            Arr("trainRecordGames").Add(new JObject
            {
                ["userid"] = uid, ["gameid"] = gameId, ["typeid"] = typeid, ["score"] = score, ["creattime"] = now, ["playtime"] = playtime, ["train_time"] = traintime,
                ["directeye"] = dir, ["name"] = (string)a[2], ["accuracy"] = accuracy, ["spatialFrequency"] = (uint)a[5], ["flickerFrequency"] = (uint)a[6]
            });

            var record = Mine("trainRecords", uid).FirstOrDefault(r => Day((uint)r["creattime"]) == today);
            if (record == null)
            {
                record = new JObject { ["ugar_id"] = NextId("trainRecords", "ugar_id"), ["userid"] = uid, ["creattime"] = now };
                Arr("trainRecords").Add(record);
            }
            uint ugar = (uint)record["ugar_id"];
            var row = Mine("trainRecordTypes", uid).FirstOrDefault(r => (uint)r["ugar_id"] == ugar && (uint)r["typeid"] == typeid && (uint)r["directeye"] == dir);
            if (row == null)
            {
                row = new JObject
                {
                    ["ugar_id"] = ugar, ["userid"] = uid, ["typeid"] = typeid, ["creattime"] = now, ["playtime"] = 0,
                    ["train_time"] = planned != null ? planned["trainTime"] : traintime, ["directeye"] = dir, ["name"] = type["typename"]
                };
                Arr("trainRecordTypes").Add(row);
            }
            var games = Mine("trainRecordGames", uid).Where(g => Day((uint)g["creattime"]) == today).ToList();
            var typeGames = games.Where(g => (uint)g["typeid"] == typeid && (uint)g["directeye"] == dir).ToList();
            Summarize(row, typeGames.Sum(g => (long)(uint)g["playtime"]), (uint)row["train_time"], typeGames);
            var rows = Mine("trainRecordTypes", uid).Where(r => (uint)r["ugar_id"] == ugar).ToList();
            Summarize(record, rows.Sum(r => (long)(uint)r["playtime"]), (uint)rows.Sum(r => (long)(uint)r["train_time"]), games);

            var best = Arr("scores").FirstOrDefault(r => (uint)r["userid"] == uid && (uint)r["gameid"] == gameId);
            if (best == null) Arr("scores").Add(new JObject { ["userid"] = uid, ["gameid"] = gameId, ["score"] = score });
            else if ((uint)best["score"] < score) best["score"] = score;
        }

        static void Summarize(JToken row, long playtime, uint trainTime, List<JToken> games)
        {
            row["playtime"] = (uint)playtime;
            row["train_time"] = trainTime;
            double accuracy = games.Count == 0 ? 0 : games.Average(g => double.Parse((string)g["accuracy"] ?? "0", CultureInfo.InvariantCulture));
            row["accuracy"] = accuracy.ToString("0.##", CultureInfo.InvariantCulture);
            row["tascomrates"] = (trainTime == 0 ? 1 : Math.Min(1.0, playtime / (double)trainTime)).ToString("0.##", CultureInfo.InvariantCulture);
        }

        List<JToken> Ranking(uint gameId) => Arr("scores").Where(r => (uint)r["gameid"] == gameId && User((uint)r["userid"]) != null)
            .OrderByDescending(r => (uint)r["score"]).ToList();

        void AddIntegral(JObject u, int amount, string type)
        {
            u["integral"] = (uint)Math.Max(0, (int)(uint)u["integral"] + amount);
            Arr("integralRecords").Add(new JObject
            {
                ["userid"] = u["userid"], ["creattime"] = Now, ["type"] = type, ["integral"] = (amount >= 0 ? "+" : "") + amount
            });
        }

        // ---- profile and clinic ----

        static void SetInfo(JObject u, JArray a)
        {
            string[] names = { "faceid", "szName", "szSex", "szBirthdayDate", "szMobile", "szPriove", "szCity", "szAddress" };
            for (int i = 0; i < names.Length; i++) u[names[i]] = a[i + 1].DeepClone();
        }

        /// <summary>Copies the clinic arguments starting at a[first] (doctorid ... nystagmus).</summary>
        static void SetClinic(JObject u, JArray a, int first)
        {
            for (int i = 0; i < ClinicFields.Length; i++) u["clinic"][ClinicFields[i]] = a[first + i].DeepClone();
            u["doctorid"] = u["clinic"]["doctorid"];
        }

        static JObject Clinic(JObject u)
        {
            var clinic = (JObject)u["clinic"].DeepClone();
            clinic["userid"] = u["userid"];
            return clinic;
        }

        JObject Display(JObject u)
        {
            if (u["display"] == null) u["display"] = new JObject { ["argstr"] = "", ["gaborarg"] = "", ["gaborfilterarg"] = "" };
            return (JObject)u["display"];
        }

        JObject SameMobileIntegral(JObject u)
        {
            var list = Users.Where(o => o != u && !string.IsNullOrEmpty((string)u["szMobile"]) && (string)o["szMobile"] == (string)u["szMobile"] && (uint)o["integral"] > 0)
                .Select(o => new JObject { ["loginName"] = o["szAccounts"], ["integral"] = o["integral"] }).ToList();
            return new JObject { ["itemList"] = new JArray(list), ["totalnum"] = list.Count };
        }

        void AddExam(Session s, JObject u, JArray a, bool hospital)
        {
            uint uid = (uint)u["userid"], now = Now;
            int simult = (int)a[1], divide = (int)a[2], fucou = (int)a[3], stere = (int)a[4];
            // a string the client leaves unset arrives as null; the record keeps it empty
            string horizontal = (string)a[5] ?? "", vertical = (string)a[6] ?? "", left = (string)a[7] ?? "", right = (string)a[8] ?? "";
            var clinic = (JObject)u["clinic"];
            // the corrected vision picked for the check becomes the user's, as the client keeps it
            clinic["redress_sight_lefteye"] = left;
            clinic["redress_sight_righteye"] = right;
            clinic["simult"] = simult;
            clinic["divide"] = divide;
            clinic["fucou"] = fucou < 0 ? 999 : fucou;
            clinic["stere"] = stere < 0 ? 999 : stere;
            clinic["horizontal"] = horizontal;
            clinic["vertical"] = vertical;

            var report = Pick(u, "szName", "szSex", "szBirthdayDate", "szMobile");
            foreach (var f in ClinicFields.Skip(1)) report[f] = clinic[f];
            report["szAddress"] = string.Join(" ", u["szPriove"], u["szCity"], u["szAddress"]);
            report["id"] = NextId("examReports", "id");
            report["userid"] = uid;
            report["username"] = u["szName"];
            report["checktime"] = now;
            report["simult"] = simult;
            report["horizontal"] = horizontal;
            report["vertical"] = vertical;
            report["divide"] = divide;
            report["fucou"] = fucou;
            report["stere"] = stere;
            Arr("examReports").Add(report);

            Arr("visionImproves").Add(new JObject { ["userid"] = uid, ["leftdegree"] = left, ["rightdegree"] = right, ["creattime"] = now });
            Arr("blendImproves").Add(new JObject { ["userid"] = uid, ["creattime"] = now, ["converge"] = clinic["fucou"], ["divide"] = divide });
            Arr("stereoImproves").Add(new JObject { ["userid"] = uid, ["creattime"] = now, ["stereopsis"] = clinic["stere"] });
            string count = hospital ? "hospitalcase_count" : "tongshicheck_count";
            u[count] = (uint)u[count] + 1;
            s.Send(21021, new JObject { ["userid"] = uid, ["id"] = report["id"] });
        }

        // ---- store helpers ----

        static uint Now => (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        static DateTime Day(uint unixSeconds) => DateTimeOffset.FromUnixTimeSeconds(unixSeconds).LocalDateTime.Date;

        static bool ValidDate(string text) => DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out _);

        bool HasDoctor(uint doctorid) => Arr("doctors").Any(d => (uint)d["doctorid"] == doctorid);

        JArray Arr(string name) => (JArray)(store[name] ??= new JArray());

        IEnumerable<JObject> Users => Arr("users").Children<JObject>();

        JObject User(uint id) => id == 0 ? null : Users.FirstOrDefault(u => (uint)u["userid"] == id);

        IEnumerable<JToken> Mine(string table, uint uid) => Arr(table).Where(r => (uint)r["userid"] == uid);

        uint NextId(string table, string field) => Arr(table).Select(r => (uint)r[field]).DefaultIfEmpty(0u).Max() + 1;

        static JObject Pick(JToken src, params string[] names)
        {
            var o = new JObject();
            foreach (var n in names)
                if (src[n] != null) o[n] = src[n].DeepClone();
            return o;
        }

        static JObject Without(JToken src, params string[] names)
        {
            var o = (JObject)src.DeepClone();
            foreach (var n in names) o.Remove(n);
            return o;
        }

        /// <summary>One page (counted from 1) of rows as {"totalnum", "itemList"}; fields, when given, are the ones sent.</summary>
        static JObject Page(IEnumerable<JToken> rows, JToken page, JToken count, params string[] fields)
        {
            var all = rows.ToList();
            int size = Math.Max(1, (int)(uint)count), index = Math.Max(1, (int)(uint)page);
            var items = all.Skip((index - 1) * size).Take(size).Select(r => fields.Length > 0 ? Pick(r, fields) : r.DeepClone());
            return new JObject { ["totalnum"] = all.Count, ["itemList"] = new JArray(items) };
        }
    }
}
