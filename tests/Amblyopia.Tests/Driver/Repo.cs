using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Amblyopia.Tests.Driver
{
    /// <summary>
    /// Where the checkout is, and the test folders made beside the test run.
    /// </summary>
    public static class Repo
    {
        /// <summary>The checkout, as the test project's build recorded it.</summary>
        public static readonly string Root = Path.GetFullPath(typeof(Repo).Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyMetadataAttribute), false)
            .Cast<System.Reflection.AssemblyMetadataAttribute>().First(a => a.Key == "RepoRoot").Value);
        public static string Src => Path.Combine(Root, "src");

        /// <summary>The server stand-in built beside this test run: in stubs/AmblyopiaServer/bin, or in the same artifacts folder.</summary>
        public static string ServerDll
        {
            get
            {
                // The test output is bin/<configuration>/<framework>. The first candidate reuses
                // those two names under the stub's bin; the second is a sibling in a shared
                // artifacts folder. First throws if neither exists.
                var output = new DirectoryInfo(AppContext.BaseDirectory);
                return new[]
                {
                    Path.Combine(Root, "stubs", "AmblyopiaServer", "bin", output.Parent.Name, output.Name, "AmblyopiaServer.dll"),
                    Path.Combine(output.Parent.Parent.FullName, "AmblyopiaServer", output.Name, "AmblyopiaServer.dll"),
                }.First(File.Exists);
            }
        }

        public static string TempFolder(string name)
        {
            // The GUID suffix gives each session and server a fresh folder; nothing here deletes
            // them.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "amblyopia-tests", name + "-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        public static void CopyFolder(string from, string to)
        {
            foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // Overwrites, so a session restarted in an earlier data folder gets fresh
                // StreamingAssets.
                File.Copy(file, target, true);
            }
        }

        /// <summary>Points a Configuration.json at the game server and update server ports of a test.</summary>
        public static void PointConfigurationAt(string file, int port, int httpPort)
        {
            var config = JObject.Parse(File.ReadAllText(file));
            int oldHttp = new Uri((string)config["Url"]).Port;
            config = JObject.Parse(config.ToString().Replace("127.0.0.1:" + oldHttp, "127.0.0.1:" + httpPort));
            // Throws if the file has no Config object.
            config["Config"]["Port"] = port;
            File.WriteAllText(file, config.ToString());
        }
    }
}
