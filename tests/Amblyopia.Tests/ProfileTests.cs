/*
 * Exercises the personal profile dialog and the first-run wizard end to end. Each test starts a
 * server session, logs a seeded account into a ProgramSession, and drives the UI by object path
 * through console commands. It then checks widget state in Show output, warnings and tips through
 * Confirm, and requests in the server log. All paths are built from the constants below, so a
 * renamed scene object breaks many tests at once. Open and FirstRun handle login and the dialog to
 * start from. InOrder waits for requests in sequence. FillWizard completes the wizard's first
 * page.
 */
using System.IO;
using System.Text.RegularExpressions;
using Amblyopia.Tests.Driver;
using Xunit;

namespace Amblyopia.Tests
{
    /// <summary>The profile dialog (clinic, personal info, password, parameters) and the first-run wizard.</summary>
    public class ProfileTests
    {
        /// <summary>
        /// Every path under the profile dialog is built from Dlg. Each tab's content is a clone
        /// named after the tab and sits under Main.
        /// </summary>
        const string Dlg = "Canvas/DialogNode/PersonalProfileDialog(Clone)/Dialog/ScaleLayer";
        const string Main = Dlg + "/DialogContent/MainContent";
        const string Clinic = Main + "/ClinicContent(Clone)";
        const string Info = Main + "/PersonalInfoContent(Clone)";
        /// <summary>
        /// Pwd and Param end in "/" so that a child name can be appended directly.
        /// </summary>
        const string Pwd = Main + "/EditPasswordContent(Clone)/Content/";
        const string Param = Main + "/ParamSettingContent(Clone)/Content/";
        const string ClinicEdit = "Canvas/DialogNode/ClinicInfoEditDialog(Clone)/Dialog/ScaleLayer/DialogContent";
        const string InfoEdit = "Canvas/DialogNode/PersonalInfoEditDialog(Clone)/Dialog/ScaleLayer/DialogContent";
        const string Wizard = "Canvas/DialogNode/InitPersonalInfoEditDialog(Clone)/Dialog/ScaleLayer";
        const string WizardClinic = "Canvas/DialogNode/InitClinicInfoEditDialog(Clone)/Dialog/ScaleLayer";
        /// <summary>
        /// Fields holds the part from the dialog's ScaleLayer down, as used for the wizard pages.
        /// Form is appended to paths that already end at DialogContent, such as ClinicEdit and
        /// InfoEdit.
        /// </summary>
        const string Fields = "/DialogContent/Scroll View/Viewport/Content/";
        const string Form = "/Scroll View/Viewport/Content/";

        /// <summary>The year's index in the birthday list (this year first, after the "请选择" placeholder).</summary>
        static int Y(int year) => System.DateTime.Now.Year - year + 1;

        /// <summary>A console command on a path that may hold spaces.</summary>
        static string Do(ProgramSession program, string verb, string path, object arg = null) =>
            program.Run(verb + " \"" + path + "\"" + (arg == null ? "" : " " + arg));

        /// <summary>
        /// Goes through Do so the path is quoted, and a path holding spaces reaches the console as
        /// one argument.
        /// </summary>
        static string Show(ProgramSession program, string path) => Do(program, "show", path);

        /// <summary>
        /// Logs in and opens the profile dialog from the dock. With no tab given, the dialog stays
        /// on its first tab, the clinic content. The caller owns the returned session and must
        /// dispose it.
        /// </summary>
        static ProgramSession Open(ServerStandIn server, string account, string password, string tab = null)
        {
            var program = new ProgramSession(server);
            program.Login(account, password);
            program.Run("click Canvas/Bottom/Dock/DockContent/DockLeft/UserProfile");
            if (tab != null) program.Run("click " + Dlg + "/DialogContent/SideBar/" + tab);
            return program;
        }

        /// <summary>Waits until the server has got these requests in this order.</summary>
        static bool InOrder(ServerStandIn server, ProgramSession program, params string[] requests) => program.WaitUntil(() =>
        {
            // Each request is searched for starting at the index where the previous one was found.
            // A later piece can therefore be a further part of the same logged request, as in the
            // first-run tests. WaitUntil polls until every piece is found in order.
            int at = 0;
            foreach (var r in requests) if ((at = server.Log.IndexOf(r, at)) < 0) return false;
            return true;
        });

        [Fact]
        public void SideTogglesLoadEachTabOnceAndCloseHidesTheDialog()
        {
            using var server = ServerStandIn.Start();
            using var program = Open(server, "user01", "111111");
            Assert.True(program.WaitForText(Clinic, "HospitalNameText  [Text \"深圳眼科医院\"]"), program.Show(Dlg));
            foreach (var (tab, content, title) in new[] { ("PersonalInfo", "PersonalInfo", "PersonalInfo"), ("EditPassword", "EditPassword", "EditPassword"),
                ("ParamSetting", "ParamSetting", "ParamSettings"), ("Clinic", "Clinic", "Clinic") })
            {
                program.Run("click " + Dlg + "/DialogContent/SideBar/" + tab);
                string main = program.Show(Main);
                // Counts direct children of Main that are clones at the two-space indent. Exactly
                // one is listed per tab. The ParamSetting tab shows the ParamSettings title.
                Assert.Single(Regex.Matches(main, @"^  \w+\(Clone\)", RegexOptions.Multiline));
                Assert.Contains("  " + content + "Content(Clone)", main);
                Assert.Equal("Titles\n  " + title + "Title\n", program.Show(Dlg + "/Titles"));
            }
            // After all four tabs, Main holds four children, so each tab's content is created once
            // and kept rather than rebuilt.
            Assert.Equal(4, UnityEngine.GameObject.Find(Main).transform.childCount);
            program.Run("click " + Dlg + "/CloseButton");
            // Closing hides the dialog: it still exists, but inactive.
            Assert.Contains("is inactive", program.Show("Canvas/DialogNode/PersonalProfileDialog(Clone)"));
        }

        [Fact]
        public void ClinicInfoIsEditedInHospitalModeAndRefusedToLifetimeCardsOrWithinThirtyDays()
        {
            using var server = ServerStandIn.Start();
            // a lifetime card, and a personal account whose case was edited 12 days ago: no edit
            foreach (var (account, password, hint) in new[] { ("user01", "111111", "终身卡用户不能修改诊疗信息"), ("case01", "666666", "（间隔30天复查）") })
                using (var refused = Open(server, account, password))
                {
                    // Both refused accounts get a disabled edit button with their own hint, and
                    // the console reports a click on it as refused.
                    Assert.True(refused.WaitForText(Clinic, "EditButton  [Button not interactable]"));
                    Assert.Contains(hint, refused.Show(Clinic + "/HintText"));
                    Assert.Contains("refused", refused.Run("click " + Clinic + "/EditButton"));
                }
            using var program = Open(server, "hosp01", "222222");
            Assert.True(program.WaitForText(Clinic, "HorizontalText  [Text \"BI 5△\"]"), program.Show(Clinic));
            program.Run("click " + Clinic + "/EditButton");
            string form = Show(program, ClinicEdit);
            // The doctor is preselected but locked, and the left-eye acuity starts at index 8.
            Assert.Contains("DoctorDropdown  [Dropdown 2 \"王医生\" of 4 not interactable]", form);
            Assert.Contains("CVA_LeftEye  [Dropdown 8 \"0.4\" of 18]", form);

            // A Left_DS of 1000 fails the refractive check on save. 180 is then accepted.
            Do(program, "type", ClinicEdit + Form + "RefractiveStatus/Left_DS", 1000);
            Do(program, "click", ClinicEdit + "/SaveButton");
            program.Confirm("AlertWarn", "请正确填写屈光状态！");
            Do(program, "type", ClinicEdit + Form + "RefractiveStatus/Left_DS", 180);
            Do(program, "type", ClinicEdit + Form + "RefractiveStatus/LeftEye", "-2.5");
            Do(program, "select", ClinicEdit + Form + "CVA_LeftEye", 10);
            Do(program, "toggle", ClinicEdit + Form + "AmblyopiaReason/Ametropia", "on");
            Do(program, "click", ClinicEdit + "/SaveButton");
            // Index 8 showed "0.4", so selecting 10 sends "0.6". The typed -2.5 is sent as "-2.50"
            // and Left_DS as "180". After the alter request, the train list and then the clinic
            // record are requested again, in that order.
            Assert.True(InOrder(server, program, "SendGameAlterZhenLiao [10002,2,\"0.6\",\"0.9\",\"-2.50\",\"-0.50\",\"180\",", "SendUseTrainList", "SendUserZhenLiao"), server.Log);
            program.Confirm("AlertTip", "信息修改成功！");
            Assert.Contains("is inactive", Show(program, ClinicEdit));
            // the view shows the saved record once the server's copy is back (check data included)
            Assert.True(program.WaitUntil(() => Regex.IsMatch(program.Show(Clinic), "CVA_LeftEye  \\[Text \"0.6\"\\](.|\n)*BI 5△")), program.Show(Clinic));
            // The newly set Ametropia toggle shows next to the strabismus toggle that was already
            // on.
            Assert.Matches("Ametropia  \\[Toggle on\\]\n *StrabismusAmblyopia  \\[Toggle on\\]", program.Show(Clinic));
        }

        [Fact]
        public void PersonalInfoShowsBadgesAndKeepsThePrivacyChoiceThatGatesTheEdit()
        {
            using var server = ServerStandIn.Start();
            using (var lifetime = Open(server, "user01", "111111", "PersonalInfo"))
            {
                Assert.True(lifetime.WaitForText(Info, "NameText  [Text \"张小明\"]"));
                // The lifetime account shows both VIP badges, and its edit button stays disabled.
                Assert.Matches("VIP1(.|\n)*VIP2", lifetime.Show(Info));
                Assert.Contains("EditButton  [Button not interactable]", lifetime.Show(Info));
            }
            using var program = Open(server, "hosp01", "222222", "PersonalInfo");
            Assert.True(program.WaitForText(Info, "Phone  [Text \"13800000002\"]"));
            Assert.DoesNotContain("VIP", program.Show(Info));
            // The privacy choice is stored in this file under BaseDataPath, and Privacy asserts
            // the file exists after every choice.
            string file = Path.Combine(GlobalController.Instance.BaseDataPath, "privacyPolicy.data");
            void Privacy(string button, string state)
            {
                program.Run("click " + Info + "/PrivateButton");
                program.Run("click Canvas/DialogNode/PrivacyPolicyDialog(Clone)/Dialog/" + button);
                Assert.Contains("PrivateToggle  [Toggle " + state + "]", program.Show(Info));
                Assert.True(File.Exists(file));
            }
            // Rejecting and merely closing both leave the toggle off. With it off, Edit shows a
            // message box and opens no edit dialog.
            Privacy("RejectButton", "off");
            Privacy("CloseButton", "off");
            program.Run("click " + Info + "/EditButton");
            Assert.Contains("请先勾选软件隐私协议", program.Show("Canvas/MessageBox"));
            program.Run("click Canvas/MessageBox/No");
            Assert.DoesNotContain("PersonalInfoEditDialog", program.Show("Canvas/DialogNode"));
            Privacy("AgreeButton", "on");
            // the tab reads the choice back from the file each time it is shown
            program.Run("click " + Dlg + "/DialogContent/SideBar/Clinic");
            program.Run("click " + Dlg + "/DialogContent/SideBar/PersonalInfo");
            Assert.True(program.WaitForText(Info, "PrivateToggle  [Toggle on]"));
            program.Run("click " + Info + "/EditButton");
            Assert.Contains("NameInput  [InputField \"李小红\"]", Show(program, InfoEdit));
        }

        [Fact]
        public void PersonalInfoEditChecksTheFormRebuildsFebruaryWithTheYearAndSaves()
        {
            using var server = ServerStandIn.Start();
            using var program = Open(server, "hosp01", "222222", "PersonalInfo");
            Assert.True(program.WaitForText(Info, "NameText  [Text \"李小红\"]"));
            program.Run("click " + Info + "/PrivateButton");
            program.Run("click Canvas/DialogNode/PrivacyPolicyDialog(Clone)/Dialog/AgreeButton");
            program.Run("click " + Info + "/EditButton");
            const string f = InfoEdit + Form;
            string form = Show(program, InfoEdit);
            // Y(Now.Year) is 1, the entry just after the placeholder. "of 32" is the placeholder
            // plus the 31 days of August.
            foreach (var s in new[] { "Year  [Dropdown " + Y(2017) + " \"2017\"", "Month  [Dropdown 8 \"8\"", "Day  [Dropdown 3 \"3\" of 32]",
                "Province  [Dropdown 5 \"广东省\"", "City  [Dropdown 1 \"广州市\"" })
                Assert.Contains(s, form);

            void Save(string warning) { Do(program, "click", InfoEdit + "/SaveButton"); program.Confirm("AlertWarn", warning); }
            // Typing the quoted empty string clears the name, so save warns that the name is
            // missing.
            Do(program, "type", f + "NameInput", "\"\"");
            Save("请输入姓名！");
            Do(program, "type", f + "NameInput", "李大红");
            // A number not starting with 1 is refused as it is typed, and the field stays empty.
            // Ten digits are accepted by the field but refused on save.
            Assert.Contains("text \"\"", Do(program, "type", f + "PhoneInput", "23800000002"));
            Do(program, "type", f + "PhoneInput", "1380000000");
            Save("请输入正确的电话号码！");
            Do(program, "type", f + "PhoneInput", "13800000009");
            // Changing the province leaves no city chosen, so save asks for a city.
            Do(program, "select", f + "Address/Province", 3);
            Save("请选择城市！");
            Do(program, "select", f + "Address/City", 2);
            // February has 29 days in 2024, 28 in 2023; the day list follows the month
            foreach (var (year, options) in new[] { (2024, 30), (2023, 29), (2024, 30) })
            {
                Do(program, "select", f + "Birthday/Year", Y(year));
                Do(program, "select", f + "Birthday/Month", 3);
                Do(program, "select", f + "Birthday/Month", 2);
                Assert.Contains("of " + options + "]", Show(program, f + "Birthday/Day"));
            }
            Do(program, "select", f + "Birthday/Day", 29);
            // the year changed afterwards rebuilds February: the 29th becomes the 28th in 2023
            Do(program, "select", f + "Birthday/Year", Y(2023));
            Assert.Contains("Day  [Dropdown 28 \"28\" of 29]", Show(program, f + "Birthday/Day"));
            Do(program, "select", f + "Birthday/Year", Y(2024));
            Do(program, "select", f + "Birthday/Day", 29);
            // headPortrait6 is saved as face id 5 in both the request and the profile, while the
            // view shows Image 6. The id is one less than the portrait's number.
            Do(program, "click", f + "Avatar/Bg/Mask/AvatarContent");
            Do(program, "click", f + "Avatar/Bg/AllOfAvatar/Viewport/Content/headPortrait6");
            Do(program, "click", InfoEdit + "/SaveButton");
            // Province index 3 and city index 2 reach the server as names rather than indices.
            Assert.True(InOrder(server, program, "SendGameAlterinfoSingle [10002,5,\"李大红\",\"1\",\"2024-02-29\",\"13800000009\",\"江苏省\",\"苏州市\""), server.Log);
            program.Confirm("AlertTip", "信息修改成功！");
            Assert.Contains("is inactive", Show(program, InfoEdit));
            Assert.Equal("李大红", GlobalController.Instance.UserProfile.szName);
            Assert.Equal(5u, GlobalController.Instance.UserProfile.faceid);
            Assert.True(program.WaitForText(Info, "City  [Text \"苏州市\"]"));
            Assert.Contains("AvatarContent  [Image 6]", program.Show(Info));
        }

        [Fact]
        public void WeChatIsBoundWhenThePersonAgreesToTheAuthorizationAndWarnsWhenRefused()
        {
            using var server = ServerStandIn.Start();
            const string weChat = Info + "/Scroll View/Viewport/Content/WeChat";
            using (var program = Open(server, "user01", "111111", "PersonalInfo"))
            {
                Assert.True(program.WaitForText(Info, "NameText  [Text \"张小明\"]"));
                Do(program, "click", weChat + "/BindButton");
                // Declining the authorization prompt gives the failure warning and no bind
                // request.
                program.Run("click Canvas/MessageBox/No");
                program.Confirm("AlertWarn", "授权失败");
                Do(program, "click", weChat + "/BindButton");
                program.Run("click Canvas/MessageBox/Yes");
                string name = System.Environment.UserName;
                // The expected request is built from Environment.UserName: the openid and unionid
                // carry it as a suffix, and the name is sent as is, followed by the account
                // number.
                Assert.True(InOrder(server, program, $"SendUserInfoWeixinBingdingReq [\"openid-{name}\",\"unionid-{name}\",\"{name}\",\"\",\"\",\"\",10001]"), server.Log);
                program.Confirm("AlertTip", "绑定成功");
                // After binding, the bind button is hidden and the unbind button can be pressed.
                Assert.Contains("is inactive", Show(program, weChat + "/BindButton"));
                Assert.Contains("UnbindButton  [Button interactable]", Show(program, weChat));
            }
            // the same WeChat user for another account: the server refuses (21232), the account stays unbound
            using var other = Open(server, "hosp01", "222222", "PersonalInfo");
            Assert.True(other.WaitForText(Info, "NameText  [Text \"李小红\"]"));
            Do(other, "click", weChat + "/BindButton");
            other.Run("click Canvas/MessageBox/Yes");
            other.Confirm("AlertTip", "绑定失败");
            // The bind button stays usable because the refused bind changed nothing.
            Assert.Contains("BindButton  [Button interactable]", Show(other, weChat));
        }

        [Fact]
        public void PasswordIsCheckedChangedAndTheServersRefusalShown()
        {
            using var server = ServerStandIn.Start();
            using var program = Open(server, "user01", "111111", "EditPassword");
            void Edit(string old, string fresh, string confirm)
            {
                program.Run("type " + Pwd + "OldPasswordInput " + old);
                program.Run("type " + Pwd + "NewPasswordInput " + fresh);
                program.Run("type " + Pwd + "ConfirmPasswordInput " + confirm);
                program.Run("click " + Pwd + "EditButton");
            }
            // Each bad combination is caught on the client with its own warning. The checks cover
            // an empty confirmation, a wrong old password, an unchanged password, a mismatch, and
            // fewer than six characters.
            foreach (var (old, fresh, confirm, warning) in new[] {
                ("111111", "222222", "\"\"", "请输入确认密码！"), ("111112", "222222", "222222", "请输入正确的原密码！"),
                ("111111", "111111", "111111", "新密码和原密码不能相同！"), ("111111", "222222", "222223", "新密码和确认密码不一致！"),
                ("111111", "22222", "22222", "密码至少输入6位！") })
            {
                Edit(old, fresh, confirm);
                program.Confirm("AlertWarn", warning);
            }
            // None of the refused attempts reached the server.
            Assert.DoesNotContain("SendGameChangePWD", server.Log);
            Edit("111111", "222222", "222222");
            program.Confirm("AlertTip", "修改密码成功！");
            // A successful change clears all three inputs and stores the new password in the local
            // profile.
            Assert.Equal(3, Regex.Matches(program.Show(Pwd), "InputField \"\"").Count);
            Assert.Equal("222222", GlobalController.Instance.UserProfile.szPassword);

            // changed elsewhere meanwhile: the server refuses and gives its reason
            server.Admin("setPassword", "user01", "999999");
            Edit("222222", "333333", "333333");
            // The server's reason follows a literal backslash-n in the expected text.
            program.Confirm("AlertWarn", "修改密码失败！\\n原密码错误");
        }

        [Fact]
        public void ParametersAreLoadedChangedAndSavedWithTheRegularOrInHospitalRequest()
        {
            using var server = ServerStandIn.Start();
            using (var program = Open(server, "user01", "111111", "ParamSetting"))
            {
                // Parameters load from the server, and the hospital section stays hidden for this
                // account.
                Assert.True(program.WaitForText(Param + "UserParams", "RVision  [Dropdown 8 \"8\""), program.Show(Param));
                Assert.Contains("is inactive", program.Show(Param + "HospitalParams"));
                program.Run("select " + Param + "UserParams/LVision 5");
                program.Run("select " + Param + "UserParams/RVision 1");
                Assert.Contains("RBlink  [Dropdown 1 \"3\"", program.Show(Param + "UserParams"));
                program.Run("toggle " + Param + "GameOptions/NormalGame on");
                // Turning on NormalGame turns ChildrenGame off.
                Assert.Contains("ChildrenGame  [Toggle off]", program.Show(Param + "GameOptions"));
                // Save is clicked twice, yet exactly one update request reaches the server,
                // followed by a request that reads the parameters back.
                program.Run("click " + Param + "SaveButton");
                program.Run("click " + Param + "SaveButton");
                program.Confirm("AlertTip", "保存成功！");
                Assert.True(InOrder(server, program, "SendUserargUpdate [10001,5,4,1,3,0,0]", "SendUserarg [10001]"), server.Log);
                Assert.Single(Regex.Matches(server.Log, "SendUserargUpdate "));
            }
            // The hospital account saves its extra hospital fields through the separate
            // SendUserargUpdate1 request.
            using (var program = Open(server, "hosp01", "222222", "ParamSetting"))
            {
                Assert.True(program.WaitForText(Param + "UserParams", "RVision  [Dropdown 8 \"8\""));
                program.Run("select " + Param + "HospitalParams/GoodEye 7");
                program.Run("select " + Param + "HospitalParams/FlashdegreeChoose 2");
                program.Run("toggle " + Param + "HospitalParams/FlashLabel/on on");
                program.Run("click " + Param + "SaveButton");
                program.Confirm("AlertTip", "保存成功！");
                Assert.True(InOrder(server, program, "SendUserargUpdate1 [10002,6,4,8,2,0,1,7,4,24,800,0,1,2]"), server.Log);
            }
        }

        /// <summary>
        /// This account has no profile yet, so login opens the wizard with an empty name. The
        /// caller disposes the session.
        /// </summary>
        static ProgramSession FirstRun(ServerStandIn server)
        {
            var program = new ProgramSession(server);
            program.Login("new01", "333333");
            Assert.True(program.WaitForText(Wizard, "NameInput  [InputField \"\"]"), program.Show("Canvas/DialogNode"));
            return program;
        }

        /// <summary>
        /// A non-zero laterYear changes the year after the 29th has been chosen, which forces
        /// February to be rebuilt. Saving moves on to the clinic page.
        /// </summary>
        static void FillWizard(ProgramSession program, string phone, int laterYear = 0)
        {
            const string f = Wizard + Fields;
            Do(program, "type", f + "NameInput", "孙小新");
            Do(program, "select", f + "Birthday/Month", 2); // before the year: 29 days
            Do(program, "select", f + "Birthday/Year", Y(2024));
            Do(program, "select", f + "Birthday/Day", 29);
            if (laterYear != 0) Do(program, "select", f + "Birthday/Year", Y(laterYear));
            Do(program, "type", f + "PhoneInput", phone);
            Do(program, "select", f + "Address/Province", 3);
            Do(program, "select", f + "Address/City", 2);
            Do(program, "click", Wizard + "/DialogContent/SaveButton");
        }

        [Fact]
        public void FirstRunWizardWithAPhoneSharedByAnOldAccountEndsInTheIntegralExchange()
        {
            using var server = ServerStandIn.Start();
            using var program = FirstRun(server);
            Do(program, "click", Wizard + "/DialogContent/SaveButton");
            program.Confirm("AlertWarn", "请输入姓名！");
            FillWizard(program, "13900000003");
            // Saving the first page hides it and opens the clinic page.
            Assert.Contains("is inactive", Show(program, Wizard));
            Do(program, "click", WizardClinic + "/DialogContent/SaveButton");
            program.Confirm("AlertWarn", "请选择就诊医生！");
            Do(program, "select", WizardClinic + Fields + "DoctorDropdown", 2);
            Do(program, "type", WizardClinic + Fields + "RefractiveStatus/LeftEye", "-1.25");
            Do(program, "click", WizardClinic + "/DialogContent/SaveButton");
            // One first-run request carries both pages. The doctor index 2 and the left eye
            // "-1.25" follow the profile fields, and the untouched acuities go as "0.01".
            Assert.True(InOrder(server, program, "SendGameAlterUserInfo [10003,", "\"孙小新\",\"1\",\"2024-02-29\",\"13900000003\",\"江苏省\",\"苏州市\",\"\",2,\"0.01\",\"0.01\",\"-1.25\","), server.Log);
            program.Confirm("AlertTip", "信息初始化成功！");
            // This phone number belongs to an older account, so the flow ends in the integral
            // exchange for that account and no recharge is offered.
            Assert.True(program.WaitForText("Canvas/DialogNode/IntegralExchange(Clone)", "IDText  [Text \"old01\"]"), program.Show("Canvas/DialogNode"));
            Assert.DoesNotContain("RechargeDialog", program.Show("Canvas/DialogNode"));
        }

        [Fact]
        public void FirstRunWizardWithANewPhoneRefreshesTrainListAndClinicThenOffersRecharge()
        {
            using var server = ServerStandIn.Start();
            using var program = FirstRun(server);
            FillWizard(program, "13700000007");
            Do(program, "select", WizardClinic + Fields + "DoctorDropdown", 1);
            Do(program, "click", WizardClinic + "/DialogContent/SaveButton");
            program.Confirm("AlertTip", "信息初始化成功！");
            // A new phone number leads to reloading the clinic record, user info, train list and
            // clinic record again, and then to the recharge dialog.
            Assert.True(InOrder(server, program, "SendGameAlterUserInfo", "SendUserZhenLiao", "SendUserInfo", "SendUseTrainList", "SendUserZhenLiao"), server.Log);
            Assert.Contains("RechargeDialog(Clone)", program.Show("Canvas/DialogNode"));
            Assert.DoesNotContain("IntegralExchange", program.Show("Canvas/DialogNode"));
        }

        [Fact]
        public void FirstRunWizardAsksBeforeQuittingAndRebuildsFebruaryWhenTheYearChanges()
        {
            using var server = ServerStandIn.Start();
            using var program = FirstRun(server);
            Do(program, "click", Wizard + "/CloseButton");
            // Both wizard pages ask before quitting. Answering No closes the box and requests no
            // quit.
            Assert.Contains("您确定要退出吗？", program.Show("Canvas/MessageBox"));
            program.Run("click Canvas/MessageBox/No");
            // 2024-02-29 chosen, then the year turned to 2023: February is rebuilt, the 29th becomes the 28th
            FillWizard(program, "13700000007", 2023);
            Do(program, "click", WizardClinic + "/CloseButton");
            Assert.Contains("您确定要退出吗？", program.Show("Canvas/MessageBox"));
            program.Run("click Canvas/MessageBox/No");
            Assert.DoesNotContain("MessageBox", program.Show("Canvas"));
            Assert.False(UnityStandIn.Engine.QuitRequested);
            Do(program, "select", WizardClinic + Fields + "DoctorDropdown", 1);
            Do(program, "click", WizardClinic + "/DialogContent/SaveButton");
            // The 29th chosen before the year turned to 2023 is sent as the 28th.
            Assert.True(InOrder(server, program, "SendGameAlterUserInfo [10003,", "\"孙小新\",\"1\",\"2023-02-28\""), server.Log);
            program.Confirm("AlertTip", "信息初始化成功！");
        }
    }
}
