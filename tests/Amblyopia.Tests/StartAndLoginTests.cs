using System;
using System.IO;
using System.Linq;
using Amblyopia.Tests.Driver;
using UnityStandIn;
using Xunit;

namespace Amblyopia.Tests
{
    public class StartAndLoginTests
    {
        [Fact]
        public void StartChecksTheSettingsFindsNoUpdateAndEnablesLogin()
        {
            using var server = ServerStandIn.Start();
            using var program = new ProgramSession(server);
            program.WaitForLogin();
            // The server log records method, path and status, so these lines show the start
            // sequence fetched both the remote settings and the versions list before login was
            // enabled.
            Assert.Contains("GET /Configuration.json 200", server.Log);
            Assert.Contains("GET /versions.txt 200", server.Log);
            // Show dumps the panel's objects as text; the version label is matched by its exact
            // line.
            Assert.Contains("VersionText  [Text \"版本号：01.00.64\"]", program.Show("Canvas/LoginPanel"));
        }

        [Fact]
        public void RegularUserLogsInThroughLoadingToHomeWithTrainTypesAndBulletin()
        {
            using var server = ServerStandIn.Start();
            using var program = new ProgramSession(server);
            // the day of the last start, as an earlier version wrote it with the binary serializer: read as none
            string lastDay = Path.Combine(Directory.CreateDirectory(GlobalController.Instance.BaseDataPath).FullName, "lastDay.data");
            File.WriteAllBytes(lastDay, new byte[] { 0, 1, 0, 0, 0, 255, 255, 255, 255, 1, 0, 0, 0, 0, 0, 0, 0, 6, 1, 0, 0, 0, 8 }
                .Concat(System.Text.Encoding.ASCII.GetBytes("20240101")).Append((byte)11).ToArray());
            // Login fills the panel and waits through loading; Scenes lists each scene in the
            // order it was loaded.
            program.Login("user01", "111111");
            Assert.Equal(new[] { "StartScene", "LoadingScene", "HomeScene" }, program.Scenes);
            Assert.Equal("user01", GlobalController.Instance.UserProfile.szAccounts);
            Assert.Equal("111111", GlobalController.Instance.UserProfile.szPassword);
            // the ring enables the user's train types (1, 3 and 4 in the seed) and no other
            const string ring = "Canvas/Content/GameTypeContent/TypeList";
            // Waiting for type 2 to show as not interactable gives the ring time to be filled
            // before the enabled types are checked; each line is a child named by its type id,
            // indented two spaces.
            Assert.True(program.WaitForText(ring, "\n  2  [Button not interactable]"), program.Show(ring));
            foreach (var typeId in new[] { "1", "3", "4" }) Assert.Contains($"\n  {typeId}  [Button interactable]", program.Show(ring));
            // Each request is matched with the text around its name in the server log, so a name
            // that is only part of a longer one cannot match.
            foreach (var request in new[] { "SendUserInfo", "SendGameDoctorList", "SendUseTrainList", "SendUserZhenLiao", "SendUserDisplayArgReq" })
                Assert.True(program.WaitUntil(() => server.Log.Contains("] " + request + " [10001")), server.Log);
            Assert.Contains("hintText  [Text \"系统将于本周日凌晨2点至4点进行维护", program.Show("Canvas/Top/BulletinBoard"));
            // WaitUntil is needed because the day file may be written after the scene change; its
            // content must equal today's date as yyyyMMdd, which shows the old-format file was
            // replaced rather than kept.
            Assert.True(program.WaitUntil(() => Tool.GetBinaryFormatterData(lastDay) as string == DateTime.Now.ToString("yyyyMMdd")), program.Log);
        }

        [Fact]
        public void WrongPasswordOrEmptyFieldsAreWarnedAndStayOnLogin()
        {
            using var server = ServerStandIn.Start();
            using var program = new ProgramSession(server);
            program.WaitForLogin();
            // With both fields empty the account is warned about first; once the account is typed,
            // the same click warns about the password.
            program.Run("click Canvas/LoginPanel/LoginButton");
            Assert.Contains("请输入账号", program.Show("Canvas/AlertWarn"));
            program.Run("click Canvas/AlertWarn/SureButton");
            program.Run("type Canvas/LoginPanel/AccountInput user01");
            program.Run("click Canvas/LoginPanel/LoginButton");
            Assert.Contains("请输入密码", program.Show("Canvas/AlertWarn"));
            program.Run("click Canvas/AlertWarn/SureButton");
            // Neither warning reached the server: no Login request was logged.
            Assert.DoesNotContain("Login", server.Log);

            program.Run("type Canvas/LoginPanel/PasswordInput 999999");
            program.Run("click Canvas/LoginPanel/LoginButton");
            Assert.True(program.WaitForText("Canvas/AlertWarn", "密码错误"));
            // After two more seconds the program is still only on the start scene, so the rejected
            // password never began loading.
            program.Run("wait 2");
            Assert.Equal(new[] { "StartScene" }, program.Scenes);
        }

        [Fact]
        public void LostConnectionShowsTheReconnectAlertWhoseRetryLogsInAgain()
        {
            // The server is not in a using declaration because it is disposed mid-test to cut the
            // connection.
            var server = ServerStandIn.Start();
            using var program = new ProgramSession(server);
            program.Login("user01", "111111");
            server.Dispose();
            Assert.True(program.WaitForText("Canvas/AlertReconnect", "重新连接"), program.Show() + program.Log);
            using var restarted = new ServerStandIn(server.Www, server.Port, server.HttpPort);
            program.Run("click Canvas/AlertReconnect/SureButton");
            Assert.True(program.WaitUntil(() => restarted.Log.Contains("Login")), restarted.Log + program.Log);
            program.Run("click Canvas/Top/TopButtons/Account/AccountButton"); // its cure records ask the new server
            program.Run("click Canvas/DialogNode/AccountInfoDialog(Clone)/Dialog/ScaleLayer/DialogContent/Operates/CureRecordButton");
            program.Run("click Canvas/DialogNode/CureRecordDialog(Clone)/Dialog/ScaleLayer/DialogContent/Search/SearchButton");
            // The cure record search must reach the restarted server, showing requests after the
            // reconnect go to the new connection, not only the login.
            Assert.True(program.WaitUntil(() => restarted.Log.Contains("[10001] SendUserTrainrecord [10001,")), restarted.Log);
        }
    }
}
