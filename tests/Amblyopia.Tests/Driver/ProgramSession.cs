using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityStandIn;

namespace Amblyopia.Tests.Driver
{
    /// <summary>
    /// The program as the player starts it (the start scene on the Unity stand-in), used through the text console.
    /// Frames run at the pace of the wall clock while waiting for the server, as fast as they can in `wait`.
    /// </summary>
    public sealed class ProgramSession : IDisposable
    {
        /// <summary>
        /// Everything the console prints accumulates here; Run cuts out only what one command
        /// appended.
        /// </summary>
        readonly StringWriter output = new StringWriter();
        readonly StringWriter log = new StringWriter();
        readonly TextWriter syncLog;
        readonly TextWriter error = System.Console.Error;
        readonly string workingDirectory = Directory.GetCurrentDirectory();
        readonly TextConsole console;

        public ServerStandIn Server { get; }

        /// <summary>The scenes the program has shown, in order.</summary>
        public System.Collections.Generic.List<string> Scenes { get; } = new System.Collections.Generic.List<string>();
        public string Data { get; }

        /// <summary>Starts the program against <paramref name="server"/>, or against ports nobody listens on when it is null.</summary>
        public ProgramSession(ServerStandIn server) : this(server, null) { }

        /// <summary>Starts the program again in the data folder <paramref name="data"/> of an earlier session (a new one when null).</summary>
        public ProgramSession(ServerStandIn server, string data)
        {
            Server = server;
            Data = data ?? Repo.TempFolder("player");
            string streamingAssets = Path.Combine(Data, "StreamingAssets");
            Repo.CopyFolder(Path.Combine(Repo.Src, "StreamingAssets"), streamingAssets);
            Repo.PointConfigurationAt(Path.Combine(streamingAssets, "Configuration.json"),
                server?.Port ?? ServerStandIn.FreePort(), server?.HttpPort ?? ServerStandIn.FreePort());

            // The engine and Home's singleton survive between sessions in this process, so both
            // are reset before anything loads.
            Engine.Reset();
            HomeController.Instance.Doctors = null; // what Home's singleton kept from an earlier session of this process
            HomeController.Instance.CurUserTrains.Clear();
            Engine.SrcPath = Repo.Src;
            Engine.StreamingAssetsPath = streamingAssets;
            // All paths and the current directory are in place before the start scene loads.
            Engine.DataPath = Directory.CreateDirectory(Path.Combine(Data, "Data")).FullName;
            Engine.PersistentDataPath = Directory.CreateDirectory(Path.Combine(Data, "persistent")).FullName;
            Engine.TemporaryCachePath = Directory.CreateDirectory(Path.Combine(Data, "cache")).FullName;
            // The current directory is process-wide; Dispose restores it, which is one reason
            // tests take turns.
            Directory.SetCurrentDirectory(Data);
            // The previous writer is kept in `error` and restored in Dispose. The synchronized
            // wrapper lets Log read while others write.
            System.Console.SetError(syncLog = TextWriter.Synchronized(log));
            Engine.LoadStartScene("StartScene");
            console = new TextConsole(output);
            Engine.OnFrame += NoteScene;
            NoteScene();
        }

        void NoteScene()
        {
            // Adds only on a change, so returning to a scene appends it again.
            if (Scenes.Count == 0 || Scenes[Scenes.Count - 1] != Engine.ActiveSceneName) Scenes.Add(Engine.ActiveSceneName);
        }

        /// <summary>Debug.Log lines so far.</summary>
        public string Log { get { lock (syncLog) return log.ToString(); } }  // the synchronized writer locks itself

        /// <summary>Runs one console command and returns what it printed.</summary>
        public string Run(string command)
        {
            var before = output.GetStringBuilder().Length;
            console.Execute(command);
            return output.GetStringBuilder().ToString(before, output.GetStringBuilder().Length - before);
        }

        public string Show(string path = "") => Run(("show " + path).Trim());

        /// <summary>Runs frames at the wall clock's pace until <paramref name="done"/> holds; false on time-out.</summary>
        public bool WaitUntil(Func<bool> done, double seconds = 15)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                // The time-out is wall time. The condition is checked before each frame, so one
                // already true costs no frame.
                if (watch.Elapsed.TotalSeconds > seconds) return false;
                Engine.RunFor(Engine.FrameLength, true);
            }
            return true;
        }

        /// <summary>Waits until `show PATH` prints <paramref name="text"/>.</summary>
        public bool WaitForText(string path, string text, double seconds = 15) => WaitUntil(() => Show(path).Contains(text), seconds);

        /// <summary>Waits until the alert <paramref name="alert"/> (AlertTip, AlertWarn...) shows <paramref name="text"/>, then clicks its sure button.</summary>
        public void Confirm(string alert, string text)
        {
            Xunit.Assert.True(WaitForText("Canvas/" + alert, text), Show("Canvas/" + alert) + Log);
            Run("click Canvas/" + alert + "/SureButton");
        }

        /// <summary>Waits until the start is through the update check and the login button is enabled.</summary>
        public void WaitForLogin()
        {
            if (!WaitForText("Canvas/LoginPanel", "LoginButton  [Button interactable]"))
                throw new TimeoutException("login not enabled\n" + Show() + Log);
        }

        /// <summary>Logs in as a person does and waits for Home.</summary>
        public void Login(string account, string password)
        {
            WaitForLogin();
            Run("type Canvas/LoginPanel/AccountInput " + account);
            Run("type Canvas/LoginPanel/PasswordInput " + password);
            Run("click Canvas/LoginPanel/LoginButton");
            if (!WaitUntil(() => Engine.ActiveSceneName == "HomeScene" && GameObject.Find("Canvas").GetComponent<HomeView>() != null))
                throw new TimeoutException("Home not reached\n" + Show() + Log);
        }

        public void Dispose()
        {
            // Unhooked before Shutdown; Step then runs the shutdown frame before the writer and
            // directory are restored.
            Engine.OnFrame -= NoteScene;
            Engine.Shutdown();
            Engine.Step();
            System.Console.SetError(error);
            Directory.SetCurrentDirectory(workingDirectory);
        }
    }
}
