/*
 * Drives the whole program against a ServerStandIn through ProgramSession, from Home into a train
 * type's game check and the hot-fix game inside it. Each test then checks the UI tree (Show,
 * WaitForText), the program's log and the server's log and stored rows for what each step sent.
 * Every test starts its own server and session, and Home must come first: it grants treatments
 * through Admin before logging in, then waits for the arrival's train lists before anything clicks
 * the type ring. After that the order is StartGame, Play, the finish button and then the rank
 * panel, because the finish submits what Play advanced and typed.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Amblyopia.Tests.Driver;
using Newtonsoft.Json.Linq;
using Scripts.Entity;
using Scripts.NetWork;
using UnityEngine;
using Xunit;

namespace Amblyopia.Tests
{
    public class GameStartTests
    {
        /// <summary>
        /// Path prefixes for Run, Show and WaitForText: the hot-fix game's screen inside the game
        /// check, the rank panel on the common canvas, and the cure record dialog's content as
        /// opened from the account dialog.
        /// </summary>
        const string Screen = "Canvas/GameCheck/SubGame/";
        const string Rank = "Common/CommonCanvas/RankPanel/";
        const string Cure = "Canvas/DialogNode/CureRecordDialog(Clone)/Dialog/ScaleLayer/DialogContent/";

        /// <summary>
        /// Counts literal occurrences of part; Regex.Escape keeps characters such as '(' or '.' in
        /// a log marker from acting as pattern syntax. The tests use it to tell a first log line
        /// from a repeat, for example exactly two InitTrainIcon lines.
        /// </summary>
        static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

        /// <summary>user01 with treatments a test's own call gave, at Home once both train-list replies of the arrival are in.</summary>
        static ProgramSession Home(ServerStandIn server)
        {
            // Without treatments, picking a type stops at the zero-treatments alert (HomeTests
            // checks that), so every game test grants five before the session logs in.
            server.Admin("setCount", "user01", 5);
            var program = new ProgramSession(server);
            program.Login("user01", "111111");
            // The session is returned only once Count reaches exactly 2; on timeout the assertion
            // message is the program's log.
            Assert.True(program.WaitUntil(() => Count(program.Log, "InitTrainIcon") == 2), program.Log);
            return program;
        }

        static void StartGame(ProgramSession program, string type, string title)
        {
            // type is the button's name under TypeList, such as "1" or "4". The title wait
            // confirms the hot-fix game screen is up, and a failure prints the whole tree followed
            // by the log.
            program.Run("click Canvas/Content/GameTypeContent/TypeList/" + type);
            Assert.True(program.WaitForText(Screen + "Title", $"[Text \"{title}\"]"), program.Show() + program.Log);
        }

        /// <summary>
        /// The wait advances the game clock before the inputs are filled, so the finish reports
        /// that play time truncated to whole seconds (200.5 is stored as 200, 30.5 as 30), together
        /// with the typed accuracy and score.
        /// </summary>
        static void Play(ProgramSession program, string seconds, string accuracy, string score)
        {
            program.Run("wait " + seconds);
            program.Run($"type {Screen}AccuracyInput {accuracy}");
            program.Run($"type {Screen}ScoreInput {score}");
        }

        /// <summary>
        /// Asks the server's store for user01's rows of one table through the __test request; the
        /// rows come back as JSON objects that the tests read by field name.
        /// </summary>
        static JArray Rows(ServerStandIn server, string table) => (JArray)server.Admin("rows", table, "user01")["rows"];

        [Fact]
        public void FirstGameStartLoadsTheHotFixPlaysStoresThePlayAndReturnsToTheGameCheck()
        {
            using var server = ServerStandIn.Start();
            using var program = Home(server);
            StartGame(program, "1", "观察训练 左眼");
            Assert.Contains("GameName  [Text \"观察训练1\"]", program.Show(Screen));
            // RegistDelegate in the log and the absence of the load-failure line together show
            // that the hot-fix assembly was loaded into the domain.
            Assert.Contains("RegistDelegate", program.Log);
            Assert.DoesNotContain("加载热更DLL失败", program.Log);
            var domain = StartWithILRuntime.Instance.appdomain; // CLRBindings.Initialize and the AddComponent redirection ran
            // The overloads are chosen by parameter types: QueueOnMainThread(Action) and the
            // parameterless generic AddComponent. IsRedirected reports whether the domain routes
            // calls from hot-fix code to that CLR method through a registered redirection.
            Assert.True(domain.IsRedirected(typeof(Custom.ToolLoom).GetMethod("QueueOnMainThread", new[] { typeof(Action) })));
            Assert.True(domain.IsRedirected(typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes)));
            // The start request as the server logs it: user 10001, type name, game name, 600
            // planned seconds, the frequencies 6 and 4, mode "0", game id 101, then two zeros, the
            // last one being the eye direction (2 for both eyes in LaterGameStart).
            Assert.True(program.WaitUntil(() => server.Log.Contains("SendStartTrainReq [10001,\"观察训练\",\"观察训练1\",600,6,4,\"0\",101,0,0]")), server.Log);

            Play(program, "200.5", "0.95", "80");
            program.Run("click " + Screen + "FinishButton");
            Assert.Contains("观察训练---0---600---200", program.Log); // UpdateTrainListTime
            // The update carries the played 200 right after the planned 600, the accuracy as the
            // typed string "0.95", and score 80 right after game id 101. This test checks it in
            // the log, while the next test checks the stored row.
            Assert.True(program.WaitUntil(() => server.Log.Contains("SendUsetraindetailUpdate [10001,\"观察训练\",\"观察训练1\",600,200,6,4,\"0.95\",101,80,0]")), server.Log);
            // the game's ranks: the best score of each player, the first three with their icon, the own rank
            Assert.True(program.WaitForText(Rank + "MyScore", "总排名：2"), program.Show("Common") + program.Log);
            // Best scores in descending order. The second test shows user01 under the name of the
            // second entry, so user01's best of 880, rather than this play's 80, is what puts it
            // at rank 2.
            string[] expected = { "王小刚 910", "张小明 880", "李小红 700", "赵小丽 640" };
            for (int i = 0; i < 4; i++)
            {
                string row = program.Show(Rank + "Rank5/Rank" + (i + 1));
                Assert.Contains("NameText  [Text \"" + expected[i].Split(' ')[0] + "\"]", row);
                Assert.Contains("ScoreText  [Text \"" + expected[i].Split(' ')[1] + "\"]", row);
                // Comparing the bool checks both sides: rows 1 to 3 must carry RankIcon, and row 4
                // must not.
                Assert.Equal(i < 3, row.Contains("RankIcon"));
            }
            program.Run("click " + Rank + "CloseBtn");
            // through Loading back to Home, which opens the game check of the type again: the loaded games show anew
            Assert.True(program.WaitUntil(() => Count(program.Log, "SubGame ShowGames") == 2), program.Log);
            // Only the last three scenes are compared, so the scenes before the game do not
            // matter.
            Assert.Equal(new[] { "HomeScene", "LoadingScene", "HomeScene" }, program.Scenes.Skip(program.Scenes.Count - 3));
            Assert.Equal(1, Count(program.Log, "StartGame!!!"));

            // the play is in today's cure record
            program.Run("click Canvas/GameCheck/ExitButton");
            program.Run("click Canvas/Top/TopButtons/Account/AccountButton");
            program.Run("click Canvas/DialogNode/AccountInfoDialog(Clone)/Dialog/ScaleLayer/DialogContent/Operates/CureRecordButton");
            program.Run("click " + Cure + "Search/SearchButton");
            const string record = Cure + "CureRecordContent/Viewport/Content/TrainRecordItem(Clone)/";
            // Each level is waited for before it is unfolded, so no click lands on a path that is
            // not built yet; the failure message shows the level above.
            Assert.True(program.WaitForText(record, "UnfoldButton"), program.Show(Cure));
            program.Run("click " + record + "ItemContent/UnfoldButton");
            const string type = record + "TrainProjectContent/TrainRecordTypeItem(Clone)/";
            Assert.True(program.WaitForText(type, "观察训练"), program.Show(record));
            program.Run("click " + type + "ItemContent/UnfoldButton");
            Assert.True(program.WaitForText(type + "TrainGameContent", "GameNameText  [Text \"观察训练1\"]"), program.Show(type));
            // The stored accuracy 0.95 is displayed as the percentage 95%.
            Assert.Contains("CorrectRateText  [Text \"95%\"]", program.Show(type + "TrainGameContent"));
        }

        [Fact]
        public void TheGamePickedIsPlayedAndStoredAndItsRankPanelClosesBackToTheGameCheck()
        {
            using var server = ServerStandIn.Start();
            using var program = Home(server);
            StartGame(program, "1", "观察训练 左眼");
            // The dropdown starts on index 0 of the two games of type 1. Selecting index 1
            // switches the screen to the second game and sends a fresh start request with game id
            // 102.
            Assert.Contains("GameList  [Dropdown 0 \"观察训练1\" of 2]", program.Show(Screen));
            program.Run($"select {Screen}GameList 1");
            Assert.Contains("GameName  [Text \"观察训练2\"]", program.Show(Screen));
            Assert.True(program.WaitUntil(() => server.Log.Contains("SendStartTrainReq [10001,\"观察训练\",\"观察训练2\",600,6,4,\"0\",102,0,0]")), server.Log);

            Play(program, "60.5", "0.9", "950");
            program.Run("click " + Screen + "FinishButton");
            Assert.True(program.WaitForText(Rank + "MyScore", "总排名：1"), program.Show("Common") + program.Log);
            // The rank request is game id, page, then 5; only the page changes when the next
            // button asks for page 2.
            Assert.Contains("[10001] SendUseGameTop [102,1,5]", server.Log);
            var played = Rows(server, "trainRecordGames").Last();
            // The last trainRecordGames row is this play. Id, name and score are compared as one
            // tuple, so a mismatch shows all three.
            Assert.Equal((102u, "观察训练2", 950u), ((uint)played["gameid"], (string)played["name"], (uint)played["score"]));
            // the server ranks the play: user01's 950 is now the best of game 102, where no one else played
            string panel = program.Show(Rank);
            Assert.Contains("ScoreText  [Text \"当前：950\"]", panel);
            Assert.Contains("bestGrade  [Text \"历史:950\"]", panel);
            Assert.Contains("NameText  [Text \"张小明\"]", program.Show(Rank + "Rank5/Rank1"));
            Assert.Contains("ScoreText  [Text \"950\"]", program.Show(Rank + "Rank5/Rank1"));
            // With only one player in game 102, the second row slot is hidden.
            Assert.Contains("is inactive", program.Show(Rank + "Rank5/Rank2"));
            program.Run("click " + Rank + "Paging/NextPageButton"); // the pages are those of the game picked
            // Page 2 is requested but has no rows, so the panel warns and stays on page 1. The
            // previous button then warns that the first page is already shown.
            program.Confirm("AlertWarn", "没有更多了！");
            Assert.Contains("[10001] SendUseGameTop [102,2,5]", server.Log);
            program.Run("click " + Rank + "Paging/PrePageButton"); // the page stayed the first
            program.Confirm("AlertWarn", "已经是最开始了！");

            program.Run("click " + Rank + "CloseBtn");
            Assert.Contains("is inactive", program.Show(Rank));
            Assert.True(program.WaitUntil(() => Count(program.Log, "SubGame ShowGames") == 2), program.Log);
            // Back in the game check, the title is type 1's again, as it was before the game.
            Assert.True(program.WaitForText(Screen + "Title", "[Text \"观察训练 左眼\"]"), program.Show() + program.Log);
        }

        [Fact]
        public void LaterGameStartShowsTheGamesOfTheLoadedDomain()
        {
            using var server = ServerStandIn.Start();
            using var program = Home(server);
            StartGame(program, "1", "观察训练 左眼");
            // Leaving the game check keeps the loaded domain. Starting type 4 next reuses it,
            // which the single StartGame!!! and the second ShowGames confirm.
            program.Run("click Canvas/GameCheck/ExitButton");
            StartGame(program, "4", "抓怪兽 双眼");
            Assert.Contains("GameName  [Text \"抓怪兽1\"]", program.Show(Screen));
            Assert.Equal(1, Count(program.Log, "StartGame!!!"));
            Assert.Equal(2, Count(program.Log, "SubGame ShowGames"));
            // both eyes: the frequencies of the eye with the lower corrected sight (the right one here)
            Assert.True(program.WaitUntil(() => server.Log.Contains("SendStartTrainReq [10001,\"抓怪兽\",\"抓怪兽1\",600,8,2,\"0\",107,0,2]")), server.Log);
        }

        [Fact]
        public void AHotFixAssemblyThatFailsToLoadIsLoggedAndNoGameShows()
        {
            // a hot update delivers a broken SubGameController.bytes into the update folder, searched before the built-in one
            using var server = ServerStandIn.Start(www =>
            {
                File.WriteAllText(Path.Combine(www, "SubGameController.bytes"), "broken");
                // versions.txt gets an entry for the broken file, and the served configuration's
                // HotfixBundleCode is raised to 65.0. The test then expects the HotfixPanel to
                // offer an update before login.
                File.AppendAllText(Path.Combine(www, "versions.txt"), "SubGameController.bytes 6 broken1\n");
                var config = JObject.Parse(File.ReadAllText(Path.Combine(www, "Configuration.json")));
                config["Config"]["HotfixBundleCode"] = 65.0;
                File.WriteAllText(Path.Combine(www, "Configuration.json"), config.ToString());
            });
            // Home is not used here because an update has to run before login, so the treatments
            // are granted directly.
            server.Admin("setCount", "user01", 5);
            using var program = new ProgramSession(server);
            // The update panel must show an interactable start button; clicking it fetches the
            // broken file into the update folder.
            Assert.True(program.WaitForText("Canvas/HotfixPanel", "StartUpdateButton  [Button interactable]"), program.Show() + program.Log);
            program.Run("click Canvas/HotfixPanel/StartUpdateButton");
            program.Login("user01", "111111");
            Assert.True(program.WaitUntil(() => Count(program.Log, "InitTrainIcon") == 2), program.Log);
            program.Run("click Canvas/Content/GameTypeContent/TypeList/1");
            // The game check still reaches StartGame!!!, but the load fails. AllCommon is never
            // loaded, the entry-type lookup throws KeyNotFoundException, and no SubGame node is
            // built.
            Assert.True(program.WaitUntil(() => program.Log.Contains("StartGame!!!")), program.Log);
            Assert.True(program.Log.Contains("加载热更DLL失败，OnGameCheck appdomain.LoadAssembly SubGameController gameTypeCode:1"), program.Log);
            Assert.DoesNotContain("LoadAssembly AllCommon", program.Log);
            Assert.Contains("KeyNotFoundException: The given key 'SubGameController.Scripts.ComponentAdd'", program.Log); // OnHotFixLoaded
            Assert.DoesNotContain("SubGame", program.Show("Canvas/GameCheck"));
        }

        /// <summary>
        /// Finds a game assembly's symbols file in the same two layouts as Repo.ServerDll. One is
        /// the project's own bin folder under this run's configuration and framework folder names;
        /// the other is a sibling of the test output in a shared artifacts folder.
        /// First(File.Exists) throws InvalidOperationException if neither file exists.
        /// </summary>
        static string BuiltPdb(string name)
        {
            var output = new DirectoryInfo(AppContext.BaseDirectory);
            return new[]
            {
                Path.Combine(Repo.Root, "stubs", "SubGame", name, "bin", output.Parent.Name, output.Name, name + ".pdb"),
                Path.Combine(output.Parent.Parent.FullName, name, output.Name, name + ".pdb"),
            }.First(File.Exists);
        }

        /// <summary>
        /// A coroutine that calls done after one second of game time, used to check that
        /// DoCoroutine runs a plain IEnumerator to its end.
        /// </summary>
        static IEnumerator Later(Action done)
        {
            yield return new WaitForSeconds(1);
            done();
        }

        [Fact]
        public void LoadDllWithItsSymbolsDoCoroutineAndInvokeByName()
        {
            using var server = ServerStandIn.Start();
            using var program = Home(server);
            var start = StartWithILRuntime.Instance;
            bool ran = false;
            start.DoCoroutine(Later(() => ran = true));
            // 1.5 seconds leaves room past the one-second wait before ran is read.
            program.Run("wait 1.5");
            Assert.True(ran);

            string streaming = Path.Combine(program.Data, "StreamingAssets");
            // Loading AllCommon with its pdb logs the debug service on port 56000 and makes
            // AllCommon's types known to the domain.
            start.LoadDll(File.ReadAllBytes(Path.Combine(streaming, "AllCommon.bytes")), File.ReadAllBytes(BuiltPdb("AllCommon")));
            Assert.Contains("ILRuntime debug service: port 56000", program.Log);
            Assert.True(start.appdomain.LoadedTypes.ContainsKey("AllCommon.Scripts.Game.PlayClock"));
            // Three bytes are not an assembly: LoadDll logs the failure instead of throwing, so
            // the test continues.
            start.LoadDll(new byte[] { 1, 2, 3 }, new byte[0]);
            Assert.Contains("加载热更DLL失败，LoadDll:", program.Log);

            // the game finished by name from the CLR side, as its finish button does
            StartGame(program, "1", "观察训练 左眼");
            Play(program, "30.5", "0.5", "7");
            // Invoking by class and method name finishes the game just as its button does. The
            // update carries 30 played seconds, accuracy "0.5" and score 7, and is matched by its
            // tail alone.
            start.Invoke("SubGameController.Scripts.GameScreen", "Finish");
            Assert.Contains("Invoke className:SubGameController.Scripts.GameScreen,methodName:Finish", program.Log);
            Assert.True(program.WaitUntil(() => server.Log.Contains(",600,30,6,4,\"0.5\",101,7,0]")), server.Log);
        }

        [Fact]
        public void NetHelperCallsOfGamesAreStoredByTheServer()
        {
            using var server = ServerStandIn.Start();
            using var program = Home(server);
            StartGame(program, "1", "观察训练 左眼");
            var net = NetHelper.Instance;
            net.SendTrainPauseReq(1000);
            net.SendTrainPauseEndReq(1030);
            net.OfflineGameStart("{\"level\":2}");
            net.OnlineGameStartUp("{\"room\":\"r1\"}");
            net.OnlineGameProcessUp(7, "{\"round\":1}");
            net.OnlineGameEndUp(7, 1200, 1);
            // The first submit passes mode 3, the second uses the default, and the third goes
            // through the exit path; all three store a record row.
            net.SubmitTrainData(60, 0.5f, 10, 3u); // the mode goes where the spatial frequency goes
            net.SubmitTrainData(70, 0.6f, 20);
            net.OnExiteSubitData(80, 0.7f, 30);
            net.SendUserDisplayArgUp(new GaborData { FiveCMPixel = 200, TenCMPixel = 400, NMT = "0.8" });
            // Only the last call's success line is awaited before the rows are read, so the checks
            // below rely on the server having handled the earlier calls by then.
            Assert.True(program.WaitUntil(() => program.Log.Contains("上传用户显示器相关参数成功")), program.Log);

            var pause = Rows(server, "trainPauses").Single();
            Assert.Equal((1000u, 1030u), ((uint)pause["pausetime"], (uint)pause["pauseendtime"]));
            var offline = Rows(server, "offlineGames").Single();
            Assert.Equal((101u, "{\"level\":2}"), ((uint)offline["gameid"], (string)offline["gameinfo"]));
            var online = Rows(server, "onlineGames").Single();
            Assert.Equal((7u, "{\"round\":1}", 1200u, 1u), ((uint)online["id"], (string)online["progress"][0], (uint)online["endtime"], (uint)online["state"]));
            // Only rows of game 101 are formatted, as name, playtime, frequency, accuracy and
            // score. The last three rows belong to this test's three submits.
            var games = Rows(server, "trainRecordGames").Where(g => (uint)g["gameid"] == 101).Select(g => $"{g["name"]} {g["playtime"]} {g["spatialFrequency"]} {g["accuracy"]} {g["score"]}");
            Assert.Equal(new[] { "观察训练1 60 3 0.5 10", "观察训练1 70 6 0.6 20", "观察训练1 80 6 0.7 30" }, games.TakeLast(3));
            // The type's played time is the sum of the three submits: 60 + 70 + 80 = 210.
            Assert.Contains("观察训练---0---600---210", program.Log);

            // GameGaborInfo is cleared first, so the wait can only pass once the request has
            // filled it with the stored values 0.8 and 400.
            GlobalController.Instance.GameGaborInfo = null;
            net.SendUserDisplayArgReq();
            Assert.True(program.WaitUntil(() => GlobalController.Instance.GameGaborInfo?.NMT == "0.8"));
            Assert.Equal(400f, GlobalController.Instance.GameGaborInfo.TenCMPixel);
        }

        [Fact]
        public void ALoginElsewhereDuringAGameGoesBackHomeAndWarnsThere()
        {
            using var server = ServerStandIn.Start();
            using var program = Home(server);
            StartGame(program, "1", "观察训练 左眼");
            int scenes = program.Scenes.Count;
            // A second raw connection logs in as user01 with one JSON line, while the program's
            // own session is still in the game.
            using var elsewhere = new System.Net.Sockets.TcpClient("127.0.0.1", server.Port);
            elsewhere.GetStream().Write(System.Text.Encoding.UTF8.GetBytes("{\"method\":\"Login\",\"args\":[\"user01\",\"111111\"]}\n"));
            // The scenes after the count taken before that login must be exactly LoadingScene and
            // then HomeScene.
            Assert.True(program.WaitUntil(() => program.Scenes.Skip(scenes).SequenceEqual(new[] { "LoadingScene", "HomeScene" })), program.Log);
            Assert.True(program.WaitForText("Canvas/AlertWarn", "您的网络发生异常，请重新登录"), program.Show() + program.Log);
            Assert.Contains("Text  [Text \"确定\"]", program.Show("Canvas/AlertWarn/SureButton")); // it quits: not clicked here
        }
    }
}
