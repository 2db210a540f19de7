// Stand-in for the Unity player loop (no Unity counterpart class): settings, scenes, fixed-length frames
// (Start, FixedUpdate, Update, operations, coroutines, OnFrame hooks, end of frame, deferred destroys).
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Threading;
using UnityEngine;

namespace UnityStandIn
{
    public static class Engine
    {
        static string src, dataPath, persistentDataPath, streamingAssetsPath, temporaryCachePath;
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        /// <summary>Folder that holds Resources/ and Scenes/ (the project's src folder).</summary>
        public static string SrcPath { get { return src; } set { src = value; } }
        public static string DataPath { get { return dataPath ?? src; } set { dataPath = value; } }
        public static string PersistentDataPath { get { return persistentDataPath ?? Path.Combine(Path.GetTempPath(), "AmblyopiaPersistent"); } set { persistentDataPath = value; } }
        public static string StreamingAssetsPath { get { return streamingAssetsPath ?? Path.Combine(src ?? ".", "StreamingAssets"); } set { streamingAssetsPath = value; } }
        public static string TemporaryCachePath { get { return temporaryCachePath ?? Path.Combine(Path.GetTempPath(), "AmblyopiaCache"); } set { temporaryCachePath = value; } }
        /// <summary>Application.version (the player's version string).</summary>
        public static string Version { get; set; } = "1.0.0";
        /// <summary>Length of one frame in seconds (also Time.fixedDeltaTime).</summary>
        public static float FrameLength { get; set; } = 1f / 30f;

        /// <summary>Raised once a frame, after Update and the coroutines (tweens and delayed actions hook here).</summary>
        public static event Action OnFrame;
        /// <summary>Raised for every GameObject and Component (and asset) when it is destroyed.</summary>
        public static event Action<UnityEngine.Object> Destroyed;
        public static bool QuitRequested { get; private set; }

        public static string ActiveSceneName { get; internal set; } = "";
        static readonly Dictionary<string, string> sceneFiles = new Dictionary<string, string>();
        /// <summary>Makes scene NAME load from the descriptor FILE (a scene delivered in a bundle) rather than Scenes/NAME.json.</summary>
        public static void AddSceneFile(string name, string file) { sceneFiles[name] = file; }
        internal static string SceneFile(string name)
        {
            return sceneFiles.TryGetValue(name, out var file) ? file : Path.Combine(SrcPath ?? ".", "Scenes", name + ".json");
        }
        /// <summary>The root objects in play (scene roots, DontDestroyOnLoad roots, root copies), in order; a snapshot.</summary>
        public static GameObject[] Roots { get { return Lifecycle.roots.ToArray(); } }

        /// <summary>Forgets every object, coroutine, operation, loaded asset and the clock (settings and hooks stay).</summary>
        public static void Reset()
        {
            Lifecycle.Reset(); Coroutines.Reset(); Clock.Reset(); Assets.Reset();
            lock (pressed) pressed.Clear();
            Input.Reset(); UnityEngine.SceneManagement.SceneManager.Reset();
            ActiveSceneName = ""; QuitRequested = false; quitSent = false; sceneFiles.Clear();
        }

        /// <summary>Loads a scene descriptor (Scenes/NAME.json) at once, replacing the current scene (Awake/OnEnable run now, Start on the next frame).</summary>
        public static void LoadStartScene(string name)
        {
            Types.RunInitializers(RuntimeInitializeLoadType.BeforeSceneLoad);
            Scenes.Load(name);
            Types.RunInitializers(RuntimeInitializeLoadType.AfterSceneLoad);
        }

        /// <summary>Holds a key down for the next frame (GetKeyDown/GetKey true in it, GetKeyUp true in the one after).</summary>
        public static void PressKey(KeyCode key) { lock (pressed) pressed.Add(key); }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            lock (pressed) { Input.NextFrame(pressed); pressed.Clear(); }
            Clock.Advance(FrameLength);
            Lifecycle.RunStarts();
            Lifecycle.Broadcast("FixedUpdate");
            Lifecycle.Broadcast("Update");
            Coroutines.PollOperations();
            Coroutines.RunFrame();
            var hooks = OnFrame;
            if (hooks != null) foreach (Action h in hooks.GetInvocationList()) Guard(h);
            Lifecycle.Broadcast("LateUpdate");
            Coroutines.RunEndOfFrame();
            Lifecycle.RunDestroys();
            if (QuitRequested && !quitSent) SendQuit();
        }

        /// <summary>Runs frames covering the given time; with keepWallClockPace each frame waits for its moment of real time.</summary>
        public static void RunFor(float seconds, bool keepWallClockPace = false)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameLength));
            var watch = Stopwatch.StartNew();
            for (int i = 1; i <= frames; i++)
            {
                Step();
                if (!keepWallClockPace) continue;
                var wait = TimeSpan.FromSeconds(i * FrameLength) - watch.Elapsed;
                if (wait > TimeSpan.Zero) Thread.Sleep(wait);
            }
        }

        /// <summary>Ends the run as Unity does on quitting: sends OnApplicationQuit (once).</summary>
        public static void Shutdown() { QuitRequested = true; if (!quitSent) SendQuit(); }

        static bool quitSent;
        internal static void RequestQuit() { QuitRequested = true; }
        static void SendQuit()
        {
            quitSent = true;
            Lifecycle.SendToAll("OnApplicationQuit");
        }

        internal static void RaiseDestroyed(UnityEngine.Object o)
        {
            var h = Destroyed;
            if (h != null) try { h(o); } catch (Exception e) { Debug.LogException(e); }
        }

        static void Guard(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }
    }

    internal static class Clock
    {
        internal static double time;
        internal static int frameCount;
        internal static float timeScale = 1, deltaTime;
        internal static void Reset() { time = 0; frameCount = 0; timeScale = 1; deltaTime = 0; }
        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }
}
