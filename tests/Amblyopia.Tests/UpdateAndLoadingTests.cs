using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Amblyopia.Tests.Driver;
using ILRuntime.Runtime.CLRBinding;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Amblyopia.Tests
{
    public class UpdateAndLoadingTests
    {
        const string Panel = "Canvas/HotfixPanel";

        static void EditJson(string file, Action<JObject> edit)
        {
            // The whole file is parsed, changed in place by the caller and written back; it is
            // used on both server and program settings.
            var json = JObject.Parse(File.ReadAllText(file));
            edit(json);
            File.WriteAllText(file, json.ToString());
        }

        // The server offers a hot update: a higher bundle code and the given files (name -> content) in its versions list.
        static ServerStandIn ServerWithUpdate(params (string name, string content)[] files)
        {
            return ServerStandIn.Start(www =>
            {
                foreach (var (name, content) in files)
                {
                    File.WriteAllText(Path.Combine(www, name), content);
                    // Each versions line is the name, its length in characters and an h-prefixed
                    // hex of string.GetHashCode; for example Tips.txt with BB gives length 2.
                    File.AppendAllText(Path.Combine(www, "versions.txt"), $"{name} {content.Length} h{content.GetHashCode():x}\n");
                }
                // A bundle code above the built-in one is what makes the program see an update.
                EditJson(Path.Combine(www, "Configuration.json"), c => c["Config"]["HotfixBundleCode"] = 65.0);
            });
        }

        /// <summary>
        /// Updated files land under persistent/Update inside the session's own data folder.
        /// </summary>
        static string UpdateFolder(ProgramSession program) => Path.Combine(program.Data, "persistent", "Update");

        [Fact]
        public void HotUpdateDownloadsWithProgressMovesTheFilesSavesTheVersionAndTheSecondStartFindsNothing()
        {
            using var server = ServerWithUpdate(("UpdateNotice.txt", "A"), ("Tips.txt", "BB"));
            string data;
            using (var program = new ProgramSession(server))
            {
                // The data folder is kept so the second session starts from what the first one
                // left behind.
                data = program.Data;
                Assert.True(program.WaitForText(Panel, "StartUpdateButton  [Button interactable]"), program.Show() + program.Log);
                // The total is the summed lengths of the seeded files: A plus BB makes 3B.
                Assert.Contains("ProgressText  [Text \"发现内容更新，总计需要下载 3B 内容。\"]", program.Show(Panel));
                Assert.Contains("LoginButton  [Button not interactable]", program.Show("Canvas/LoginPanel"));
                var progress = new List<float>();
                // The listener records every value the bar takes from here on; only the last four
                // are compared.
                GameObject.Find(Panel + "/ProgressBar").GetComponent<Slider>().onValueChanged.AddListener(progress.Add);

                program.Run("click " + Panel + "/StartUpdateButton");
                program.WaitForLogin();
                // the download reaches 1, then the two files are moved (0, 0.5), then the update is complete
                Assert.Equal(new[] { 1f, 0f, 0.5f, 0.99f }, progress.Skip(progress.Count - 4));
                Assert.Equal("A", File.ReadAllText(Path.Combine(UpdateFolder(program), "UpdateNotice.txt")));
                Assert.Equal("BB", File.ReadAllText(Path.Combine(UpdateFolder(program), "Tips.txt")));
                // The stored version list must equal the server's text, so the next start can
                // compare against it.
                Assert.Equal(File.ReadAllText(Path.Combine(server.Www, "versions.txt")), File.ReadAllText(Path.Combine(UpdateFolder(program), "buildInVersions.bundle")));
                // Settings carrying the new bundle code are saved under AppData; the close-button
                // test checks this file is absent after an abort.
                var saved = JObject.Parse(File.ReadAllText(Path.Combine(data, "AppData", "Configuration.json")));
                Assert.Equal(65.0, (double)saved["Config"]["HotfixBundleCode"]);
                Assert.DoesNotContain("HotfixPanel", program.Show("Canvas"));
            }
            // This count is the baseline: the second start should fetch the settings again but not
            // the versions list.
            int versionRequests = Regex.Matches(server.Log, "GET /versions.txt").Count;

            using (var again = new ProgramSession(server, data))
            {
                again.WaitForLogin();
                // The log shows remote and local bundle codes both 65 and the stored version file
                // present, the state in which the list is not fetched again.
                Assert.Contains("HotfixBundleCode:65,mLocalVersionConfig HotfixBundleCode:65,hadFile:True", again.Log);
                Assert.True(again.WaitUntil(() => Regex.Matches(server.Log, "GET /Configuration.json").Count == 2));
                Assert.Equal(versionRequests, Regex.Matches(server.Log, "GET /versions.txt").Count);
            }
        }

        [Fact]
        public void CloseButtonAbortsTheUpdateAndGoesOnToLogin()
        {
            using var server = ServerWithUpdate(("UpdateNotice.txt", "A"));
            using var program = new ProgramSession(server);
            Assert.True(program.WaitForText(Panel, "StartUpdateButton  [Button interactable]"), program.Show() + program.Log);
            program.Run("click " + Panel + "/StartUpdateButton");
            // Close is clicked straight after starting, so the download is abandoned before it
            // completes.
            program.Run("click " + Panel + "/CloseButton");
            Assert.Contains("LoginButton  [Button interactable]", program.Show("Canvas/LoginPanel"));
            program.Run("wait 1");
            Assert.DoesNotContain("HotfixPanel", program.Show("Canvas"));
            // Nothing was moved into the update folder and no settings were saved, so the abort
            // left no partial update.
            Assert.Empty(Directory.GetFiles(UpdateFolder(program)));
            Assert.False(File.Exists(Path.Combine(program.Data, "AppData", "Configuration.json")));
        }

        [Fact]
        public void UnreachableUpdateServerTriesTheThreeUrlsInTurnThenReconnectRetries()
        {
            // Two free ports with no server behind them make every settings request fail.
            int port = ServerStandIn.FreePort(), http = ServerStandIn.FreePort();
            using var program = new ProgramSession(null);
            string config = Path.Combine(program.Data, "StreamingAssets", "Configuration.json");
            Repo.PointConfigurationAt(config, port, http);
            string url = $"http://127.0.0.1:{http}/Configuration.json", urlA = $"http://127.0.0.1:{http}/A/Configuration.json",
                urlB = $"http://127.0.0.1:{http}/B/Configuration.json";
            // UrlA and UrlB are added as fallbacks on the same http port, each under its own path,
            // so the log tells the three apart.
            EditJson(config, c => { c["UrlA"] = urlA; c["UrlB"] = urlB; });

            Assert.True(program.WaitForText("Canvas/AlertReconnect", "重新连接"), program.Show() + program.Log);
            // Failed urls are taken in order from the request.error log lines.
            var tried = Regex.Matches(program.Log, @"request\.error:.*,url:(\S+)").Select(m => m.Groups[1].Value);
            // The order shows url, A, B, then a second round that stops after A before the
            // reconnect alert: five attempts in all.
            Assert.Equal(new[] { url, urlA, urlB, url, urlA }, tried);
            Assert.Contains("LoginButton  [Button not interactable]", program.Show("Canvas/LoginPanel"));

            // the update server comes back; the retry button checks again
            string www = Repo.TempFolder("www");
            // The server folder is rebuilt from the stub's www and pointed at the same ports the
            // program already uses.
            Repo.CopyFolder(Path.Combine(Repo.Root, "stubs", "AmblyopiaServer", "www"), www);
            Repo.PointConfigurationAt(Path.Combine(www, "Configuration.json"), port, http);
            using var server = new ServerStandIn(www, port, http);
            program.Run("click Canvas/AlertReconnect/SureButton");
            program.WaitForLogin();
            Assert.Contains("GET /Configuration.json 200", server.Log);
        }

        [Fact]
        public void OlderCachedSettingsGiveWayToTheBuiltInOnesAndTheApkVersionFileIsRewritten()
        {
            using var server = ServerStandIn.Start();
            // Two cases: cached settings 6300 with 01.00.63, older than the built-in ones, which
            // win; and 6500 with 01.00.65, newer, which are kept.
            foreach (var (cachedVersion, cachedApp, expected) in new[] { (6300, "01.00.63", "01.00.64"), (6500, "01.00.65", "01.00.65") })
            {
                using var program = new ProgramSession(server);
                string appData = Directory.CreateDirectory(GlobalController.Instance.BaseDataPath).FullName;
                string builtIn = File.ReadAllText(Path.Combine(program.Data, "StreamingAssets", "Configuration.json"));
                // The cached file is a copy of the built-in one with only Version and AppVersion
                // changed, so nothing else differs between them.
                File.WriteAllText(Path.Combine(appData, "Configuration.json"), builtIn);
                EditJson(Path.Combine(appData, "Configuration.json"), c => { c["Version"] = cachedVersion; c["Config"]["AppVersion"] = cachedApp; });
                // A version file naming an older APK, leftover bundles (one in a subfolder) and an
                // empty version list are planted before start.
                File.WriteAllText(Path.Combine(appData, "apk_default_version.json"), "{\"Version\":\"01.00.63\"}");
                Directory.CreateDirectory(UpdateFolder(program));
                File.WriteAllText(Path.Combine(UpdateFolder(program), "Old.bytes"), "old");
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(UpdateFolder(program), "ui")).FullName, "OldUi.bytes"), "old");
                File.WriteAllText(Path.Combine(UpdateFolder(program), "buildInVersions.bundle"), "");

                program.WaitForLogin();
                Assert.Contains($"VersionText  [Text \"版本号：{expected}\"]", program.Show("Canvas/LoginPanel"));
                // ConfigVersion ends as the larger of the cached version and 6400: 6400 in the
                // first case, 6500 in the second.
                Assert.Equal(Math.Max(cachedVersion, 6400).ToString(), Amblyopia.Tool.ConfigVersion);
                // the APK is newer than the cached version file: the old bundles go, the version file gets the APK's version
                Assert.Equal(new[] { "buildInVersions.bundle" }, Directory.GetFiles(UpdateFolder(program), "*", SearchOption.AllDirectories).Select(Path.GetFileName));
                Assert.Equal("01.00.64", (string)JObject.Parse(File.ReadAllText(Path.Combine(appData, "apk_default_version.json")))["Version"]);
            }
        }

        [Fact]
        public void TxtToolReadsBackTheVersionDataItWroteAndLetsTheFileGo()
        {
            string file = Path.Combine(Repo.TempFolder("txt"), "version.txt");
            // SetData takes version, build version, url and settings text in that order, matching
            // the tuple read back below.
            JALRERA.Tools.TxtTool.GetInstance.WriteTxt(file, new JALRERA.Tools.VersionData().SetData("01.00.65", 65, "http://127.0.0.1/", "{}"));
            JALRERA.Tools.TxtTool.GetInstance.ReadTxt(file, out JALRERA.Tools.VersionData read);
            Assert.Equal(("01.00.65", 65, "http://127.0.0.1/", "{}"), (read.version, read.buildVersion, read.url, read.NetVersionConfig));
            // Opening with FileShare.None succeeds only if neither the write nor the read left a
            // handle open on the file.
            File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void LoadingSceneShowsProgressThenTheSceneAndLoadsABundleSceneForHotFixCode()
        {
            using var server = ServerStandIn.Start();
            using var program = new ProgramSession(server);
            program.Login("user01", "111111");
            // Both lines come from the loading scene's log during the login.
            Assert.Contains("Progress:0.9", program.Log);
            Assert.Contains("complete!", program.Log);
            // A positive angle shows the home scene has been running after the load.
            Assert.True(HomeController.Instance.RotateAngle > 0);

            // a scene in a bundle of the built-in folder, loaded as hot-fix code does through GlobalController_Binding
            File.WriteAllText(Path.Combine(program.Data, "StreamingAssets", "TrainGame.unity"),
                "{ \"objects\": [ {\"path\": \"Canvas/Title\", \"fields\": {\"Text.text\": \"训练游戏\"}} ] }");
            // A fresh ILRuntime domain with the CLR bindings registered lets the two-argument
            // method be found by name, as hot-fix scripts would call it.
            var domain = new ILRuntime.Runtime.Enviorment.AppDomain();
            CLRBindingUtils.Initialize(domain);
            var method = domain.GetType(typeof(GlobalController)).GetMethod("LoadSceneWithLoadingExtension", 2);
            AsyncOperation loaded = null;
            // The null instance makes this a static call; the callback stores the finished
            // operation.
            domain.Invoke(method, null, "TrainGame.unity", (Action<AsyncOperation>)(op => loaded = op));
            Assert.True(program.WaitUntil(() => loaded != null), program.Log);
            // The order shows the loading scene ran again between home and the bundle scene, which
            // is named without its .unity extension.
            Assert.Equal(new[] { "StartScene", "LoadingScene", "HomeScene", "LoadingScene", "TrainGame" }, program.Scenes);
            Assert.Contains("Title  [Text \"训练游戏\"]", program.Show("Canvas"));
        }

        [Fact]
        public void ResManagerLoadsAssetsAtOnceAndAsynchronouslyThroughLibxAndTheLruLoader()
        {
            using var server = ServerWithUpdate(("ResNotice.txt", "updated"));
            using var program = new ProgramSession(server);
            // Built-in copies are written after the session starts: ResNotice exists in both
            // places, ResHelp only in the built-in folder.
            File.WriteAllText(Path.Combine(program.Data, "StreamingAssets", "ResNotice.txt"), "built-in");
            File.WriteAllText(Path.Combine(program.Data, "StreamingAssets", "ResHelp.txt"), "help");
            Assert.True(program.WaitForText(Panel, "StartUpdateButton  [Button interactable]"));
            program.Run("click " + Panel + "/StartUpdateButton");
            program.WaitForLogin();

            // the updated file comes before the built-in one; a file only built in is found there
            Assert.Equal("updated", ResManager.Res.LoadAssetSync<TextAsset>("ResNotice.txt").text);
            Assert.Equal("help", ((TextAsset)ResManager.Res.LoadAssetSync("ResHelp.txt", typeof(TextAsset))).text);
            // A prefab path without an extension loads through the LRU loader.
            Assert.NotNull(ResManager.Res.LoadCacheLruAssetSync<GameObject>("Prefabs/Account/AccountInfoDialog"));
            Assert.False(ResManager.Res.ContainsAsset("ResMissing.txt"));

            string async = null, lru = null;
            ResManager.Res.LoadAssetAsync("ResNotice.txt", typeof(TextAsset), asset => async = ((TextAsset)asset).text);
            ResManager.Res.LoadCacheLruAssetAsync("ResHelp.txt", typeof(TextAsset), asset => lru = ((TextAsset)asset).text);
            // Straight after the calls the async callback has not run, so the results only arrive
            // on later frames.
            Assert.Null(async);
            // Both loaders must call back; the LRU one also finds a file that is only built in.
            Assert.True(program.WaitUntil(() => async != null && lru != null));
            Assert.Equal(("updated", "help"), (async, lru));
        }
    }
}
