/*
 * Checks the Home scene against a ServerStandIn: arrival for each kind of account in the server's
 * store, the pet, the turning ring of train types, the gates on picking a type, the rest after a
 * finished type, the top bar, the dock and the daily task. Each test starts its own server. Home
 * logs a session in and waits for the first InitTrainIcon, so the ring is filled before Pick
 * clicks it. Server state is changed between or during sessions with Admin (setCount, follow) or
 * through TrainElsewhere's own connection. Requests are confirmed by searching the server's log
 * with Sent.
 */
using System.IO;
using System.Net.Sockets;
using System.Text;
using Amblyopia.Tests.Driver;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace Amblyopia.Tests
{
    public class HomeTests
    {
        const string Ring = "Canvas/Content/GameTypeContent/TypeList/";
        const string Dialogs = "Canvas/DialogNode";

        /// <summary>
        /// Unlike GameStartTests.Home, this grants no treatments and waits only for the first
        /// InitTrainIcon. Each test therefore decides an account's treatment count itself, and
        /// several accounts can arrive in turn on one server.
        /// </summary>
        static ProgramSession Home(ServerStandIn server, string account, string password)
        {
            var program = new ProgramSession(server);
            program.Login(account, password);
            Assert.True(program.WaitUntil(() => program.Log.Contains("InitTrainIcon")), program.Log); // the ring has the user's train list
            return program;
        }

        static void Pick(ProgramSession program, string type)
        {
            // The button is waited for until it is interactable, so the click reaches a button
            // that accepts it; a failure shows the whole ring.
            Assert.True(program.WaitForText(Ring + type, "[Button interactable]"), program.Show(Ring));
            program.Run($"click {Ring}{type}");
        }

        /// <summary>
        /// Polls the server's log for a request, which the server logs as the method name followed
        /// by its JSON args, for example SendUseGameList [10001,1].
        /// </summary>
        static bool Sent(ProgramSession program, string request) => program.WaitUntil(() => program.Server.Log.Contains(request));

        /// <summary>The user trains on another device: the server records each training.</summary>
        static void TrainElsewhere(ServerStandIn server, params (string type, int game, int dir)[] trainings)
        {
            // Opens its own TCP connection that speaks the protocol Admin uses: one JSON object
            // per line, holding method and args.
            using var client = new TcpClient("127.0.0.1", server.Port);
            var stream = client.GetStream();
            void Send(string method, params object[] args)
            {
                var line = new JObject { ["method"] = method, ["args"] = JArray.FromObject(args) }.ToString(Newtonsoft.Json.Formatting.None) + "\n";
                stream.Write(Encoding.UTF8.GetBytes(line));
            }
            Send("Login", "user01", "111111");
            // Each training is sent as a full update: the type, its game named type plus 1, 600 of
            // 600 seconds, score 90, the given game id and eye direction.
            foreach (var t in trainings) Send("SendUsetraindetailUpdate", 10001, t.type, t.type + "1", 600, 600, 6, 4, "0.8", t.game, 90, t.dir);
            Send("SendUserInfo", 10001);
            using var reader = new StreamReader(stream, Encoding.UTF8);
            string reply;
            // Drops reply lines until one has protocol 20081 or the stream ends. The connection is
            // therefore not closed before that reply arrives.
            while ((reply = reader.ReadLine()) != null && (int)JObject.Parse(reply)["protocol"] != 20081) { }
        }

        [Fact]
        public void ArrivalShowsThePetBySexAndTheStartUpMessageOfTheUsersState()
        {
            using var server = ServerStandIn.Start();
            using (var program = Home(server, "user01", "111111"))
            {
                // user01 has no treatments here, and the store gives it the yesterday tip;
                // confirming the tip leads to the recharge dialog.
                Assert.True(program.WaitForText("Canvas/AlertTip", "我们发现您昨天没有完成治疗哦"), program.Show());
                Assert.Contains("QIQIBoy", program.Show("Canvas/Bottom/Pet"));
                program.Run("click Canvas/AlertTip/SureButton");
                Assert.Contains("RechargeDialog(Clone)", program.Show(Dialogs)); // no treatments left: recharge
            }
            // Each using block disposes its session before the next account logs in on the same
            // server; new01 is led to the personal info form.
            using (var program = Home(server, "new01", "333333"))
            {
                Assert.True(program.WaitForText("Canvas/AlertTip", "请进行个人账户初始化"), program.Show());
                Assert.Contains("InitPersonalInfoEditDialog(Clone)", program.Show(Dialogs));
            }
            // life01 needs two confirmations, the tip and then the activation alert, before the
            // activation dialog opens.
            using (var program = Home(server, "life01", "444444"))
            {
                Assert.True(program.WaitForText("Canvas/AlertTip", "SureButton"), program.Show());
                program.Run("click Canvas/AlertTip/SureButton");
                Assert.Contains("如未重新激活本账户将无法进行下一疗程的治疗", program.Show("Canvas/AlertActivation"));
                program.Run("click Canvas/AlertActivation/SureButton");
                Assert.Contains("ActivateAccountDialog(Clone)", program.Show(Dialogs));
            }
            // hosp01's pet is QIQIGirl, where user01's is QIQIBoy.
            using (var program = Home(server, "hosp01", "222222"))
                Assert.True(program.WaitForText("Canvas/Bottom/Pet", "QIQIGirl"), program.Show("Canvas/Bottom/Pet"));
        }

        [Fact]
        public void ThePetGoesUpOneLevelTwoSecondsAfterArrival()
        {
            using var server = ServerStandIn.Start();
            using var program = Home(server, "user01", "111111"); // consumed 30, level 0
            Assert.True(program.WaitForText("Canvas/Bottom/Pet", "Level0"));
            // The level-up to 1 is sent without any click. Three more seconds then pass with no
            // request for level 2, so the pet rises once per arrival.
            Assert.True(Sent(program, "SendPetLevelUp [10001,1]"));
            Assert.True(program.WaitForText("Canvas/Bottom/Pet", "Level1"));
            program.Run("wait 3");
            Assert.DoesNotContain("SendPetLevelUp [10001,2]", server.Log);
        }

        [Fact]
        public void TheRingTurnsWithTheArrowsAndWithSwipesOfTheOuterButtons()
        {
            using var server = ServerStandIn.Start();
            using var program = Home(server, "user01", "111111");
            // At reads world positions by path. Near compares x and y only, and fails when their
            // summed difference reaches 0.01.
            Vector3 At(string name) => GameObject.Find(Ring + name).transform.position;
            void Near(Vector3 expected, Vector3 actual) => Assert.True(System.Math.Abs(expected.x - actual.x) + System.Math.Abs(expected.y - actual.y) < 0.01f, $"{expected} != {actual}");
            // first and second are the starting places of buttons 22 and 1. After one turn up, 22
            // sits where 1 was and 27 sits where 22 was; turning down puts 22 back.
            Vector3 first = At("22"), second = At("1");

            program.Run("click Canvas/Content/UpArrowTip");
            // Each 1.5-second wait lets the turn finish before positions are read.
            program.Run("wait 1.5");
            Near(second, At("22"));
            Near(first, At("27"));
            program.Run("click Canvas/Content/DownArrowTip");
            program.Run("wait 1.5");
            Near(first, At("22"));

            program.Run($"drag {Ring}22 150 0");   // a swipe right turns anticlockwise
            program.Run("wait 1.5");
            Near(second, At("22"));
            program.Run($"drag {Ring}22 -50 0");   // too short
            program.Run("wait 1.5");
            Near(second, At("22"));
            program.Run($"drag {Ring}2 -150 0");   // moved off the ends of the ring: its DragLayer is off
            program.Run("wait 1.5");
            Near(second, At("22"));
            program.Run($"drag {Ring}27 -150 0");  // a swipe left turns clockwise
            program.Run("wait 1.5");
            Near(first, At("22"));
        }

        [Fact]
        public void PickingATrainTypeIsGatedByTreatmentsAndTheCheckThenShowsTheGameCheckPanel()
        {
            using var server = ServerStandIn.Start();
            using (var program = Home(server, "user01", "111111"))
            {
                Pick(program, "1");
                // user01 with zero treatments gets the alert, and one second later no game list
                // has been requested.
                Assert.Contains("您只剩下0次训练", program.Show("Canvas/AlertTip"));
                program.Run("wait 1");
                Assert.DoesNotContain("SendUseGameList", server.Log);
            }
            // old01 is given treatments, so its pick gets past the count and reaches the 30-day
            // check gate instead.
            server.Admin("setCount", "old01", 5);
            using (var program = Home(server, "old01", "555555")) // no check in 30 days
            {
                Pick(program, "2");
                Assert.Contains("每隔三十天需要做一次视觉检查哦，请及时完成检查。", program.Show("Canvas/AlertTip"));
                program.Run("click Canvas/AlertTip/SureButton");
                Assert.Contains("CheckDialog(Clone)", program.Show(Dialogs));
            }
            server.Admin("setCount", "user01", 5);
            using (var program = Home(server, "user01", "111111"))
            {
                Pick(program, "1");
                // Now with five treatments, the pick requests type 1's games, and the panel shows
                // eye toggle 0 on and 10 minutes for covering the right eye.
                Assert.True(Sent(program, "SendUseGameList [10001,1]"));
                const string panel = "Canvas/GameCheck/GameCheckType";
                Assert.True(program.WaitForText(panel, "Eyes"), program.Show());
                Assert.Contains("\n  0  [Toggle on]", program.Show(panel + "/Eyes"));
                Assert.Contains("Minutes  [Text \"10\"]", program.Show(panel + "/TipBar/CoverRightTip"));
                Assert.True(program.WaitUntil(() => program.Log.Contains("StartGame!!!"))); // handed over to the game start
                program.Run("click Canvas/GameCheck/ExitButton");
                Assert.Contains("inactive", program.Show("Canvas/GameCheck"));

                Pick(program, "4");  // red-blue type, both eyes
                Assert.True(program.WaitForText(panel, "RedBlue"));
                Assert.Contains("2  [Toggle on]", program.Show(panel + "/RedBlue"));
                Assert.DoesNotContain("Eyes", program.Show(panel));
                // Direction 2 for both eyes is kept in GameInfo, the same value that the start
                // request carries last.
                Assert.Equal(2u, GlobalController.Instance.GameInfo.dir);
                Assert.Contains("Minutes  [Text \"10\"]", program.Show(panel + "/TipBar/RedBlueTip"));
            }
        }

        [Fact]
        public void BackFromAGameWhoseTypeIsDoneWhileOthersAreNotTheUserTakesARest()
        {
            using var server = ServerStandIn.Start();
            server.Admin("setCount", "user01", 5);
            using var program = Home(server, "user01", "111111");
            const string game = "Canvas/GameCheck/SubGame/", rest = "Common/CommonCanvas/TakeARest(Clone)/Dialog";
            Pick(program, "1");
            Assert.True(program.WaitForText(game + "Title", "观察训练"), program.Show() + program.Log);
            program.Run("wait 601");  // the whole 10 minutes of type 1
            program.Run($"click {game}FinishButton");
            Assert.True(program.WaitForText("Common/CommonCanvas/RankPanel/MyScore", "总排名："), program.Show("Common")); // the game's ranks
            program.Run("click Common/CommonCanvas/RankPanel/CloseBtn");
            // Type 1's ten minutes are done while other types are not, so closing the rank panel
            // brings the rest dialog asking for one minute.
            Assert.True(program.WaitForText(rest, "休息<color=#ff8c46>1分钟</color>"), program.Show());
            Assert.Contains("CFCBg_2\n    Text  [Text \"1\"]", program.Show(rest)); // 01:00
            // 61 seconds run the countdown out. 5.5 more close the dialog, and the game check flag
            // is cleared afterwards.
            program.Run("wait 61");
            Assert.Contains("休息时间已到", program.Show(rest));
            program.Run("wait 5.5");
            Assert.Contains("inactive", program.Show("Common/CommonCanvas/TakeARest(Clone)"));
            Assert.False(GlobalController.Instance.IsGameCheck);
        }

        [Fact]
        public void TheTopBarOpensItsDialogsAndExitAsksFirst()
        {
            using var server = ServerStandIn.Start();
            using var program = Home(server, "user01", "111111");
            const string task = "Canvas/DialogNode/DailyTaskDialog";
            // The daily task opens and closes twice in a row, so reopening after a close is
            // covered.
            for (int i = 0; i < 2; i++)
            {
                program.Run("click Canvas/Top/TopButtons/DailyTask/DailyTaskButton");
                program.Run("wait 0.5");
                Assert.Contains("DailyTaskButton  [Button interactable]", program.Show(task));
                program.Run($"click {task}/DialogContent/DailyTaskButton");
                program.Run("wait 0.5");
                Assert.Contains("inactive", program.Show(task));
            }
            // Each top button is checked by the name of the clone it adds under DialogNode.
            foreach (var (button, dialog) in new[] { ("Recharge/RechargeButton", "RechargeDialog(Clone)"), ("Account/AccountButton", "AccountInfoDialog(Clone)"), ("Check/CheckButton", "CheckDialog(Clone)") })
            {
                program.Run("click Canvas/Top/TopButtons/" + button);
                Assert.Contains(dialog, program.Show(Dialogs));
            }
            program.Run("click Canvas/Top/TopButtons/Exit/ExitButton");
            Assert.Contains("您确定要退出吗", program.Show("Canvas/MessageBox"));
            program.Run("click Canvas/MessageBox/No");  // Yes ends the process (GlobalController.ApplicationQuit): tried from the player
            program.Run("wait 0.5");
            Assert.False(Engine.QuitRequested);
            Assert.DoesNotContain("MessageBox", program.Show("Canvas"));
        }

        [Fact]
        public void TheDockOpensItsPagesAndShopAndThePullButtonHidesAndShowsIt()
        {
            using var server = ServerStandIn.Start();
            using var program = Home(server, "user01", "111111");
            const string dock = "Canvas/Bottom/Dock/DockContent/";
            foreach (var (button, dialog) in new[] { ("DockLeft/UserProfile", "PersonalProfileDialog(Clone)"), ("DockLeft/Guide", "NoviceGuidePage(Clone)"),
                ("DockLeft/TreatmentEnhance", "TreatmentToImprove(Clone)"), ("DockRight/FAQ", "FAQDialog 1(Clone)"),
                ("DockRight/Instructions", "InstructionsDialog 1(Clone)"), ("DockRight/Copyright", "CopyrightDialog 1(Clone)") })
            {
                program.Run("click " + dock + button);
                Assert.Contains(dialog, program.Show(Dialogs));
            }
            program.Run("click Canvas/Bottom/Shopping");
            // The shop click logs an OpenURL whose uid parameter is two or more comma-separated
            // integers, each possibly negative.
            Assert.Matches(@"OpenURL https://www\.welritro\.example/shop/login\.do\?uid=-?\d+(,-?\d+)+", program.Log);

            program.Run("click Canvas/Bottom/Dock/PullItem");
            program.Run("wait 1");
            // PullItem hides the dock's content and moves the dock to local y -90; a second press
            // restores both, with y back at 0. The one-second waits let the move finish, and Equal
            // compares to three decimals.
            Assert.DoesNotContain("DockContent", program.Show("Canvas/Bottom/Dock"));
            Assert.Equal(-90f, GameObject.Find("Canvas/Bottom/Dock").transform.localPosition.y, 3);
            program.Run("click Canvas/Bottom/Dock/PullItem");
            program.Run("wait 1");
            Assert.Contains("DockContent", program.Show("Canvas/Bottom/Dock"));
            Assert.Equal(0f, GameObject.Find("Canvas/Bottom/Dock").transform.localPosition.y, 3);
        }

        [Fact]
        public void AllOfTodaysTrainingsDoneAddsTheDailyIntegralOnce()
        {
            using var server = ServerStandIn.Start();
            server.Admin("setCount", "user01", 5);
            // The three trainings done elsewhere complete the day before the program arrives.
            TrainElsewhere(server, ("观察训练", 101, 0), ("拯救青蛙", 105, 0), ("抓怪兽", 107, 2));
            using (var program = Home(server, "user01", "111111"))
            {
                // On arrival the cure record dialog opens without a click, and the integral update
                // starts with user 10001 and 30; its remaining args are not matched.
                Assert.True(program.WaitForText(Dialogs, "CureRecordDialog(Clone)"), program.Show(Dialogs));
                Assert.True(Sent(program, "SendUseintegralUpdate [10001,30,"), server.Log);
                Assert.True(program.WaitForText("Canvas/AnimNode", "IntegralAnimBase(Clone)"));
                // The pattern needs a SendUserInfo [10001] line somewhere after the integral
                // update, so the user info was requested again after it.
                Assert.True(program.WaitUntil(() => System.Text.RegularExpressions.Regex.IsMatch(server.Log, @"SendUseintegralUpdate .*\n(.*\n)*.*SendUserInfo \[10001\]")), server.Log); // user info refreshed
            }
            using (var program = Home(server, "user01", "111111")) // the same day again: no second integral
            {
                program.Run("wait 2");
                Assert.DoesNotContain("CureRecordDialog", program.Show(Dialogs));
                // A second arrival on the same day opens no cure record, and the whole server log
                // still holds one integral update.
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(server.Log, "SendUseintegralUpdate"));
            }
        }

        [Fact]
        public void TheDailyTaskListsTodaysTrainingsStartsOneAndTracksTheFollowItem()
        {
            using var server = ServerStandIn.Start();
            server.Admin("setCount", "user01", 5);
            using var program = Home(server, "user01", "111111");
            const string list = "Canvas/DialogNode/DailyTaskDialog/DialogContent/Background/TaskList/Viewport/Content";
            program.Run("click Canvas/Top/TopButtons/DailyTask/DailyTaskButton");
            string items = program.Show(list);
            Assert.Contains("关注公众号", items);
            Assert.Contains("左眼10分钟(请遮盖右眼)", items);
            Assert.Contains("调节10分钟(请戴上红蓝眼镜)", items);

            // the follow item: its code panel's finish asks the server, whose answer depends on the user's following
            const string code = "Canvas/DialogNode/FllowWechatCode";
            // Follow clicks the first task item, which is the follow item while it is listed. It
            // then presses the code panel's finish, checks the tip, confirms it, and checks that
            // the panel closed.
            void Follow(string tip)
            {
                program.Run($"click {list}/TaskItemTemplate(Clone)/DoltButton");
                program.Run("click \"" + code + "/Scroll View/Viewport/Content/finishBtn\"");
                Assert.True(program.WaitForText("Canvas/AlertTip", tip));
                program.Run("click Canvas/AlertTip/SureButton");
                program.Run("wait 0.5");
                Assert.Contains("inactive", program.Show(code));
            }
            Follow("绑定公众号失败");
            server.Admin("follow", "user01", 1);  // followed, the reward already played elsewhere
            Follow("绑定公众号成功");
            server.Admin("follow", "user01", 0);  // followed, reward not played yet
            Follow("关注微信公众号成功");
            // After the third answer the program sends SendIsHaveOpenidUp, plays the integral
            // animation, and drops the follow item from the list.
            Assert.True(Sent(program, "SendIsHaveOpenidUp"));
            Assert.True(program.WaitForText("Canvas/AnimNode", "IntegralAnimBase(Clone)"));
            program.Run("wait 0.5");
            Assert.DoesNotContain("关注公众号", program.Show(list));

            // a training's button opens the game-check panel on that type and eye
            program.Run($"click {list}/TaskItemTemplate(Clone)/DoltButton");
            // With the follow item gone, the first item is the type 1 training. Its button
            // requests type 1's games, the panel shows eye toggle 0 on, and the daily task dialog
            // closes.
            Assert.True(Sent(program, "SendUseGameList [10001,1]"));
            Assert.True(program.WaitForText("Canvas/GameCheck/GameCheckType/Eyes", "0  [Toggle on]"));
            program.Run("wait 0.5");
            Assert.Contains("inactive", program.Show("Canvas/DialogNode/DailyTaskDialog"));
        }
    }
}
