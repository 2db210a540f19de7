using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Amblyopia.Tests.Driver
{
    /// <summary>
    /// Where the checkout is, and the test folders made beside the test run.
    /// </summary>
    public static class Repo
    {
        public static readonly string Root = FindRoot();
        public static string Src => Path.Combine(Root, "src");

        /// <summary>The build configuration of this test run (Debug or Release), as its output folder names it.</summary>
        public static string Configuration => new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;

        static string FindRoot()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                if (File.Exists(Path.Combine(dir.FullName, "src", "Amblyopia.csproj"))) return dir.FullName;
            throw new DirectoryNotFoundException("checkout not found above " + AppContext.BaseDirectory);
        }

        public static string TempFolder(string name)
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "amblyopia-tests", name + "-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        public static void CopyFolder(string from, string to)
        {
            foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        /// <summary>Points a Configuration.json at the game server and update server ports of a test.</summary>
        public static void PointConfigurationAt(string file, int port, int httpPort)
        {
            var config = JObject.Parse(File.ReadAllText(file));
            int oldHttp = new Uri((string)config["Url"]).Port;
            config = JObject.Parse(config.ToString().Replace("127.0.0.1:" + oldHttp, "127.0.0.1:" + httpPort));
            config["Config"]["Port"] = port;
            File.WriteAllText(file, config.ToString());
        }
    }
}
