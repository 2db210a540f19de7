// The player: plays Unity's part and nothing more. It sets the data folders, points the Unity stand-in at the
// project's src folder (Resources, Scenes, StreamingAssets), loads the start scene, runs the frame loop at the pace
// of the wall clock, and runs the text console on the commands read from standard input (one a line) between frames.
// Debug.Log goes to standard error. It ends on `quit`, at the end of input, or when the program calls Application.Quit.
//
//   dotnet run --project player [-- --scene NAME] [--src DIR] [--data DIR]
//     --scene  start scene descriptor src/Scenes/NAME.json (default StartScene)
//     --src    the project's src folder (default: found upwards from the player and the current folder)
//     --data   the player's data folder holding Data/, persistent/ and cache/ (default: data/ beside player.dll)
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityStandIn;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scene = "StartScene", src = null, data = Path.Combine(AppContext.BaseDirectory, "data");
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--scene": scene = value; i++; break;
                    case "--src": src = value; i++; break;
                    case "--data": data = value; i++; break;
                    default:
                        System.Console.Error.WriteLine("usage: player [--scene NAME] [--src DIR] [--data DIR]");
                        return 2;
                }
            }
            src = src ?? FindSrc(AppContext.BaseDirectory) ?? FindSrc(Directory.GetCurrentDirectory());
            if (src == null || scene == null || data == null)
            {
                System.Console.Error.WriteLine("player: the project's src folder was not found; give --src DIR");
                return 2;
            }

            data = Path.GetFullPath(data);
            Engine.SrcPath = Path.GetFullPath(src);
            Engine.DataPath = Directory.CreateDirectory(Path.Combine(data, "Data")).FullName;
            Engine.PersistentDataPath = Directory.CreateDirectory(Path.Combine(data, "persistent")).FullName;
            Engine.TemporaryCachePath = Directory.CreateDirectory(Path.Combine(data, "cache")).FullName;
            Directory.SetCurrentDirectory(data);

            var lines = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string line;
                while ((line = System.Console.In.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true, Name = "stdin" };

            var console = new TextConsole(System.Console.Out, true);
            try
            {
                Engine.LoadStartScene(scene);
            }
            catch (FileNotFoundException e)
            {
                System.Console.Error.WriteLine("player: " + e.Message + " (" + e.FileName + ")");
                return 1;
            }
            reader.Start();

            while (!console.QuitRequested && !Engine.QuitRequested)
            {
                string line;
                while (!console.QuitRequested && lines.TryTake(out line)) console.Execute(line);
                if (console.QuitRequested || lines.IsCompleted) break;
                Engine.RunFor(Engine.FrameLength, true);
            }

            if (!Engine.QuitRequested)
            {
                Application.Quit();
                Engine.Step();
            }
            System.Console.Out.Flush();
            // Threads the program started (network receivers...) must not keep the process alive.
            Environment.Exit(0);
            return 0;
        }

        static string FindSrc(string start)
        {
            for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                if (File.Exists(Path.Combine(dir.FullName, "src", "Amblyopia.csproj"))) return Path.Combine(dir.FullName, "src");
            return null;
        }
    }
}
