/*
 * Drives the running program through its account dialogs against a ServerStandIn, with each test
 * starting a fresh server and ProgramSession in Start and releasing both in Dispose. Input goes as
 * console commands ("click", "type", "select", "wait") through program.Run. Show returns the UI
 * hierarchy under a path as text, and the assertions search that dump line by line. The path
 * constants build on one another from the dialog node, so each widget is addressed by its
 * hierarchy path. The server's Log records requests by name and arguments, and the tests count
 * those lines to check how often the program asked the server for something.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Amblyopia.Tests.Driver;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Amblyopia.Tests
{
    /// <summary>
    /// xUnit creates one instance of the class for each test and calls Dispose after that test, so
    /// server and program never outlive a single test.
    /// </summary>
    public class AccountTests : IDisposable
    {
        /// <summary>
        /// Hierarchy paths of GameObjects; "(Clone)" is the suffix Unity gives an instantiated
        /// prefab, so each dialog path names the copy opened at run time.
        /// </summary>
        const string Node = "Canvas/DialogNode/";
        const string Account = Node + "AccountInfoDialog(Clone)/Dialog/ScaleLayer/";
        const string Operates = Account + "DialogContent/Operates/";
        const string Info = Account + "DialogContent/Information";
        const string Cure = Node + "CureRecordDialog(Clone)/Dialog/ScaleLayer/DialogContent/";
        /// <summary>
        /// The scroll content of the cure record list: each "TrainRecordItem(Clone)" line in its
        /// dump is one record row.
        /// </summary>
        const string Records = Cure + "CureRecordContent/Viewport/Content/";
        const string Recharge = Node + "RechargeDialog(Clone)/Dialog/ScaleLayer/";
        const string Activate = Node + "ActivateAccountDialog(Clone)/Dialog/ScaleLayer/DialogContent/";
        const string Exchange = Node + "IntegralExchange(Clone)/Dialog/ScaleLayer/";

        /// <summary>
        /// Both stay null until Start runs; Dispose uses ?. so a test that fails before Start can
        /// still be disposed.
        /// </summary>
        ServerStandIn server;
        ProgramSession program;

        /// <summary>Logs in and dismisses the start-up tip (after which Home may open its prompts).</summary>
        void Start(string account, string password)
        {
            server = ServerStandIn.Start();
            // The session gets the server it must talk to, so the server has to exist before the
            // session does.
            program = new ProgramSession(server);
            program.Login(account, password);
            program.Confirm("AlertTip", "SureButton");
        }

        public void Dispose()
        {
            // The program is released before the server it was connected to.
            program?.Dispose();
            server?.Dispose();
        }

        string Show(string path) => program.Show(path);
        void Click(string path) => program.Run("click " + path);
        void Type(string path, string text) => program.Run("type " + path + " " + text);
        /// <summary>
        /// Returns whether text appeared under path, and does not throw; callers wrap it in
        /// Assert.True and often pass a Show dump as the failure message.
        /// </summary>
        bool Shows(string path, string text) => program.WaitForText(path, text);
        /// <summary>
        /// The paging label is matched with its quotes, so "1/2" cannot match "11/2". For example
        /// Page(Cure, "1/2") waits for "\"1/2\"" under Cure + "Paging/Text".
        /// </summary>
        bool Page(string dialog, string page) => Shows(dialog + "Paging/Text", "\"" + page + "\"");
        /// <summary>
        /// Counts the lines of a dump that contain part, not the occurrences. A dump with ten item
        /// lines gives 10.
        /// </summary>
        static int Count(string text, string part) => text.Split('\n').Count(l => l.Contains(part));

        /// <summary>
        /// Opens the account dialog from the top bar and waits for its info to show. It can then
        /// click one Operates button, named without its suffix: "CureRecord" clicks Operates +
        /// "CureRecordButton".
        /// </summary>
        void OpenAccount(string button = null)
        {
            Click("Canvas/Top/TopButtons/Account/AccountButton");
            // The expected name is the one shown for user01, so OpenAccount suits only tests that
            // log in as user01. On failure the whole dialog node is dumped.
            Assert.True(Shows(Info, "张小明"), Show(Node));
            if (button != null) Click(Operates + button + "Button");
        }

        // the date picker is an asset outside the code: the console's type sets its texts as a choice there would
        void Search(string start, string end)
        {
            // An empty string leaves the field empty, which is how the missing-date case below is
            // produced.
            Type(Cure + "Search/StartTime/DatePicker/DateText", start);
            Type(Cure + "Search/EndTime/DatePicker/DateText", end);
            Click(Cure + "Search/SearchButton");
        }

        [Fact]
        public void AccountInfoShowsTheCountsAsksForMissingInfoAndOpensItsDialogs()
        {
            Start("user01", "111111");
            OpenAccount();
            // The dump renders each Text as its name, two spaces, then [Text "value"], so each
            // entry is a line fragment that names both the field and its value.
            foreach (var value in new[] { "LoginIDValue  [Text \"user01\"]", "CureTimesValue  [Text \"30\"]", "ResidueTimesValue  [Text \"0\"]",
                "RechargeTimesValue  [Text \"30\"]", "GiftTimesValue  [Text \"0\"]", "ResidueScoreValue  [Text \"420\"]" })
                Assert.Contains(value, Show(Info));
            Click(Account + "CloseButton");
            Assert.DoesNotContain("AccountInfoDialog", Show(Node));

            // without the user's info the dialog asks the server for it
            Assert.Equal(1, Count(server.Log, "SendUserInfo"));
            // The reply arrives asynchronously after the click, so WaitUntil polls both the log
            // count (1 from login, 2 after this) and the restored UserInfo. The server log is the
            // failure message.
            GlobalController.Instance.UserInfo = null;
            Click("Canvas/Top/TopButtons/Account/AccountButton");
            Assert.True(program.WaitUntil(() => Count(server.Log, "SendUserInfo") == 2 && GlobalController.Instance.UserInfo != null), server.Log);
            Assert.True(Shows(Info, "ResidueScoreValue  [Text \"420\"]"));

            // No dialog is closed in between, so all five stay open. The two arrays pair by
            // position: RechargeQuery opens RechargeRecord and PersonalHistoryInformation opens
            // ViewReport.
            foreach (var button in new[] { "CureRecord", "RechargeQuery", "PersonalHistoryInformation", "IntegralRecord", "CancelAccount" })
                Click(Operates + button + "Button");
            foreach (var dialog in new[] { "CureRecord", "RechargeRecord", "ViewReport", "IntegralRecord", "CancelAccount" })
                Assert.Contains("\n  " + dialog + "Dialog(Clone)", Show(Node));
        }

        [Fact]
        public void CureRecordsPageUnfoldIntoTypesAndGamesAndWarnOfMissingOrReversedDates()
        {
            Start("user01", "111111");
            OpenAccount("CureRecord");
            // The first search runs with whatever dates the dialog opens with.
            Click(Cure + "Search/SearchButton");
            // With 10 rows per page, page 1 is full and page 2 then holds the remaining 2 rows.
            Assert.True(Page(Cure, "1/2"), Show(Cure));
            Assert.Equal(10, Count(Show(Records), "TrainRecordItem(Clone)"));
            Click(Cure + "Paging/NextPageButton");
            Assert.True(Page(Cure, "2/2"));
            // The list is polled separately from the page label, since the label can show 2/2
            // before the rows are rebuilt.
            Assert.True(program.WaitUntil(() => Count(Show(Records), "TrainRecordItem(Clone)") == 2));
            // past the end the server sends nothing: the page stays
            Click(Cure + "Paging/NextPageButton");
            program.Confirm("AlertWarn", "没有更多了！");
            // ",3,10]" is the request for page 3 with page size 10, so the click did reach the
            // server even though the view stays on page 2.
            Assert.Contains(",3,10]", server.Log);
            Assert.Equal(2, Count(Show(Records), "TrainRecordItem(Clone)"));
            Click(Cure + "Paging/PreviousPageButton");
            Assert.True(Page(Cure, "1/2"));
            Click(Cure + "Paging/PreviousPageButton");
            // At page 1 the previous button only warns.
            program.Confirm("AlertWarn", "已经是最开始了！");

            // the newest record unfolds into its three train types, a type into its games with their parameters
            Click(Records + "TrainRecordItem(Clone)/ItemContent/UnfoldButton");
            // With duplicate names the path follows the first matching child, so this is the first
            // type item of the first record.
            string type = Records + "TrainRecordItem(Clone)/TrainProjectContent/TrainRecordTypeItem(Clone)/";
            Assert.True(Shows(Records, "抓怪兽"), Show(Records));
            Assert.Equal(3, Count(Show(Records), "TrainRecordTypeItem(Clone)"));
            Click(type + "ItemContent/UnfoldButton");
            Assert.True(Shows(type + "TrainGameContent", "观察训练2"), Show(type));
            string games = Show(type + "TrainGameContent");
            Assert.Contains("GameNameText  [Text \"观察训练1\"]", games);
            // Both games of the unfolded type carry the same parameter text, so its line appears
            // twice.
            Assert.Equal(2, Count(games, "ParamText  [Text \"左眼:空间频率108*108\\n闪烁频率1次/秒\"]"));

            Click(Node + "CureRecordDialog(Clone)/Dialog/ScaleLayer/CloseButton");
            Assert.DoesNotContain("CureRecordDialog", Show(Node));
            Click(Operates + "CureRecordButton");
            // Closing destroys the dialog, so the reopened one starts with no rows until a search
            // is made.
            Assert.DoesNotContain("TrainRecordItem", Show(Records));

            Search("", "2026-11-21");
            program.Confirm("AlertWarn", "请选择查询日期！");
            Search("2026-11-22", "2026-11-21");
            program.Confirm("AlertWarn", "开始时间不能晚于结束时间！");
            // There are four requests in all after the two refused searches, so these warnings are
            // raised without asking the server.
            Assert.Equal(4, Count(server.Log, "SendUserTrainrecord"));
            Search("2021-01-01", "2021-01-31");
            program.Confirm("AlertWarn", "没有更多了！");
            // A range with no records leaves a page label of "1/0", with zero pages.
            Assert.True(Page(Cure, "1/0"));
        }

        [Fact]
        public void IntegralAndRechargeRecordsListTheirPagesRefreshAndStopAtTheEnd()
        {
            Start("user01", "111111");
            OpenAccount("IntegralRecord");
            string integral = Node + "IntegralRecordDialog(Clone)/Dialog/ScaleLayer/DialogContent/";
            Assert.True(Page(integral, "1/2"), Show(integral));
            // Each row's points are rendered with a rich-text colour tag, and all ten rows on page
            // 1 show the same +30.
            Assert.Equal(10, Count(Show(integral), "IntegralText  [Text \"<Color=Green>+30</Color>\"]"));
            Click(integral + "Paging/NextPageButton");
            Assert.True(Page(integral, "2/2"));
            Assert.True(Shows(integral, "TypeText  [Text \"注册赠送\"]"));
            Click(integral + "Paging/NextPageButton");
            // Past the last page the dialog only warns.
            program.Confirm("AlertWarn", "已经到底了！");
            Click(integral + "Refresh");
            Assert.True(Page(integral, "1/2"));
            // Two requests for page 1 with size 10: one on opening the dialog and one from
            // Refresh. The next-page clicks ask for other pages.
            Assert.Equal(2, Count(server.Log, "SendIntegrallist [10001,1,10]"));
            Click(Node + "IntegralRecordDialog(Clone)/Dialog/ScaleLayer/CloseButton");

            Click(Operates + "RechargeQueryButton");
            string recharge = Node + "RechargeRecordDialog(Clone)/Dialog/ScaleLayer/DialogContent/";
            Assert.True(Shows(recharge, "RecordIDText  [Text \"RC17887104001001\"]"), Show(recharge));
            // A single page, so both paging buttons below only warn.
            Assert.True(Page(recharge, "1/1"));
            Click(recharge + "Paging/PreviousPageButton");
            program.Confirm("AlertWarn", "已经是最开始了！");
            Click(recharge + "Paging/NextPageButton");
            program.Confirm("AlertWarn", "已经到底了！");
            Click(recharge + "Refresh");
            // The refresh is awaited through the log count, since the request for page 1 is
            // repeated asynchronously.
            Assert.True(program.WaitUntil(() => Count(server.Log, "SendGameUseRhgRecord [10001,1,10]") == 2));
            Assert.True(Shows(recharge, "AmountText  [Text \"30\"]"));
        }

        [Fact]
        public void RechargeSendsTheCardShowsTheServersRefusalAndSucceedsWithARegisteredCard()
        {
            Start("user01", "111111");
            // Home prompts a user with no treatments left to recharge
            Assert.True(Shows(Node, "RechargeDialog(Clone)"), Show(Node));
            string content = Recharge + "DialogContent/";
            // The empty card number is refused first, then the empty password, each with a warning
            // before anything is sent.
            Click(content + "RechargeButton");
            program.Confirm("AlertWarn", "请输入卡号");
            Type(content + "CardNumberInput", "RC0003");
            Click(content + "RechargeButton");
            program.Confirm("AlertWarn", "请输入卡密");
            Type(content + "CardPasswordInput", "8888");
            Click(content + "RechargeButton");
            program.Confirm("AlertWarn", "该充值卡尚未付款，无法充值");
            // The request carries the account id, the card number and the password. The refusal
            // text shown above is the server's answer.
            Assert.Contains("SendGameRecharge [10001,\"RC0003\",\"8888\"]", server.Log);
            // After a refusal the card number field is emptied.
            Assert.Contains("CardNumberInput  [InputField \"\"]", Show(Recharge));

            // Registers and pays a card worth 30 treatments through the server's admin commands,
            // so the next recharge can succeed.
            server.Admin("registerCard", "recharge", "RC9001", "5566", 30, "1500");
            server.Admin("markCardPaid", "RC9001");
            Click(Recharge + "CloseButton");
            // The closed dialog is reopened from the top bar, and its content path is the same as
            // before.
            Click("Canvas/Top/TopButtons/Recharge/RechargeButton");
            Type(content + "CardNumberInput", "RC9001");
            Type(content + "CardPasswordInput", "5566");
            Click(content + "RechargeButton");
            program.Confirm("AlertTip", "充值成功！");
            Assert.DoesNotContain("RechargeDialog", Show(Node));
            // UserInfo.over_count is the residue count and rises from 0 to 30 once the refreshed
            // info arrives.
            Assert.True(program.WaitUntil(() => GlobalController.Instance.UserInfo.over_count == 30), server.Log);
            OpenAccount();
            Assert.Contains("ResidueTimesValue  [Text \"30\"]", Show(Info));
            // The 30 treatments recharged before, plus the 30 from this card, give 60.
            Assert.Contains("RechargeTimesValue  [Text \"60\"]", Show(Info));
        }

        [Fact]
        public void CancelAccountRefusesAnEmptyCardAndShowsTheServersAnswer()
        {
            Start("user01", "111111");
            OpenAccount("CancelAccount");
            string cancel = Node + "CancelAccountDialog(Clone)/Dialog/ScaleLayer/DialogContent/";
            Click(cancel + "SaveButton");
            // An empty card number is answered by a MessageBox, not an alert, and is dismissed
            // with its Yes button.
            Assert.Contains("Content  [Text \"请输入卡号\"]", Show("Canvas/MessageBox"));
            Click("Canvas/MessageBox/Yes");
            Type(cancel + "CardNumberInput", "440305200001010000");
            Click(cancel + "SaveButton");
            // A card number that does not match is refused with a tip.
            program.Confirm("AlertTip", "注销失败，请确认输入信息是否正确");
            Type(cancel + "CardNumberInput", "440305201605120011");
            Click(cancel + "SaveButton");
            // the tip's button quits by ending the process, so it stays unclicked here
            Assert.True(Shows("Canvas/AlertTip", "注销成功,应用即将自动退出"), Show("Canvas/AlertTip"));
            // Two sign-out requests: the refused one and the accepted one. The empty field sent
            // none.
            Assert.Equal(2, Count(server.Log, "UserSignOutReq"));
        }

        [Fact]
        public void LifetimeCardActivationSendsACodeAndIsRefusedUntilTheCardIsPaid()
        {
            Start("life01", "444444");
            // A lifetime-card account is met by the activation alert right after login.
            program.Confirm("AlertActivation", "激活");
            // The phone number is shown masked.
            Assert.Contains("Text  [Text \"138*****004\"]", Show(Activate + "Telephone"));
            Click(Activate + "SureBtn");
            program.Confirm("AlertWarn", "请输入验证码");
            // The code field keeps only digits: typing "1a2-3" leaves "123", which Run returns in
            // its reply.
            Assert.Contains("\"123\"", program.Run("type " + Activate + "Code 1a2-3"));
            Click(Activate + "SureBtn");
            program.Confirm("AlertWarn", "验证码错误，请重新输入。");
            Type(Activate + "Code", "123456");
            Click(Activate + "SureBtn");
            // A six-digit code is still refused while no code has been requested.
            program.Confirm("AlertWarn", "请先获取验证码！！");

            Click(Activate + "Telephone/GetBtn");
            Assert.True(program.WaitUntil(() => server.Log.Contains("activation code")), server.Log);
            // The six-digit code is read from the SMS line the server writes to its log.
            string code = Regex.Match(server.Log, @"SMS to 13800000004: activation code (\d{6})").Groups[1].Value;
            // Right after sending, the button label turns into a resend countdown that starts with
            // 5.
            Assert.True(Shows(Activate + "Telephone/GetBtn", "重新发送(5"));
            Click(Activate + "Telephone/GetBtn");
            program.Run("wait 61");
            Assert.Contains("\"获取验证码\"", Show(Activate + "Telephone/GetBtn"));
            // The click during the countdown and the 61-second wait add no request, so the log
            // still holds exactly one code request.
            Assert.Equal(1, Count(server.Log, "SendTelCodeReq"));

            Type(Activate + "Code", code);
            Click(Activate + "SureBtn");
            // A correct code still fails while card LC0001 is unpaid, and succeeds after the admin
            // command marks it paid.
            program.Confirm("AlertWarn", "激活终身卡失败！！");
            server.Admin("markCardPaid", "LC0001");
            Click(Activate + "SureBtn");
            program.Confirm("AlertTip", "终身卡激活成功");
            // On success the count lives on UserState as a uint, 60.
            Assert.Equal(60u, GlobalController.Instance.UserState.over_count);
            Assert.DoesNotContain("ActivateAccountDialog", Show(Node));
        }

        /// <summary>The first-run user new01 fills the wizard; the server lists old01's points under the same phone.</summary>
        void AfterFirstRunWizard()
        {
            Start("new01", "333333");
            // c begins with a quote because the path contains "Scroll View", which has a space.
            // Commands therefore close the quote before the typed text or the option index.
            string dialog = Node + "InitPersonalInfoEditDialog(Clone)/Dialog/ScaleLayer/DialogContent/", c = "\"" + dialog + "Scroll View/Viewport/Content/";
            string clinic = Node + "InitClinicInfoEditDialog(Clone)/Dialog/ScaleLayer/DialogContent/";
            foreach (var command in new[] { "type " + c + "NameInput\" 陈小新", "select " + c + "Birthday/Year\" 10", "select " + c + "Birthday/Month\" 3",
                "select " + c + "Birthday/Day\" 5", "type " + c + "PhoneInput\" 13900000003", "select " + c + "Address/Province\" 1",
                "select " + c + "Address/City\" 1", "click " + dialog + "SaveButton",
                "select \"" + clinic + "Scroll View/Viewport/Content/DoctorDropdown\" 1", "click " + clinic + "SaveButton" })
                Assert.DoesNotContain("error", program.Run(command));
            program.Confirm("AlertTip", "信息初始化成功！");
            // The exchange dialog opens by itself after the wizard once the server lists another
            // card under the same phone.
            Assert.True(Shows(Exchange, "old01"), Show(Node));
        }

        [Fact]
        public void IntegralExchangeListsTheCardsAndMergesThemOnConfirm()
        {
            AfterFirstRunWizard();
            string list = Show(Exchange);
            // The prompt states the 150 points from the other card and names new01 as the card
            // that receives them.
            Assert.Contains("ContentText  [Text \"您的手机号下其他登录卡共有150积分，确认后将全部合并到当前登录卡new01上\"]", list);
            foreach (var text in new[] { "IDText  [Text \"登陆卡号\"]", "IDText  [Text \"old01\"]", "ScoreText  [Text \"150\"]" }) Assert.Contains(text, list);
            Click(Exchange + "ConfirmButton");
            program.Confirm("AlertTip", "合并积分成功,当前登录卡\\n总积分为:150");
            // The merge request is sent only on confirm; the test below checks that cancel sends
            // none.
            Assert.Contains("SendSomeIntegraUp [10003]", server.Log);
            Assert.DoesNotContain("IntegralExchange", Show(Node));
        }

        [Fact]
        public void IntegralExchangeCancelMergesNothing()
        {
            AfterFirstRunWizard();
            Click(Exchange + "CancelButton");
            Assert.DoesNotContain("IntegralExchange", Show(Node));
            // A one-second wait lets a merge request arrive if one was going to, before the log is
            // checked for its absence.
            program.Run("wait 1");
            Assert.DoesNotContain("SendSomeIntegraUp", server.Log);
        }
    }
}
