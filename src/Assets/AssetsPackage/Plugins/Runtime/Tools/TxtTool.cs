/*
 * Reads and writes text config files: JSON for ITxtData types such as VersionData, and a CRC32
 * manifest made of a header line followed by path|size|crc32 lines. The local manifest is read
 * from disk asynchronously and the downloaded one from a string. Both turn each entry into a
 * FileCrc32Data, report per-line progress and collect entries into a dictionary keyed by path.
 * That dictionary is never returned; it arrives only as the payload of the matching completion
 * event on E_Event.sNotifier, so listeners must be registered before a read starts.
 */
using System.IO;
using System.Text;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using JALRERA.Event;
using Task = System.Threading.Tasks.Task;

namespace JALRERA.Tools
{
    /// <summary>
    /// 版本数据
    /// </summary>
    public struct VersionData : ITxtData
    {
        /// <summary>
        /// JsonProperty lets Json.NET assign these private setters while deserializing.
        /// </summary>
        [JsonProperty] public string version { get; private set; }
        [JsonProperty] public int buildVersion { get; private set; }
        [JsonProperty] public string url { get; private set; }
        [JsonProperty] public string NetVersionConfig { get; private set; }

        /// <summary>
        /// Parses one JSON line and copies its four fields onto this value. ReadTxt calls this once
        /// per line, so the last line wins. The returned object is the parsed copy boxed as
        /// ITxtData, not this value.
        /// </summary>
        public ITxtData SetData(string content)
        {
            UnityEngine.Debug.Log($"VersionData {content}");
            var data = JsonConvert.DeserializeObject<VersionData>(content);
            version = data.version;
            buildVersion = data.buildVersion;
            url = data.url;
            NetVersionConfig = data.NetVersionConfig;
            return data;
        }

        public VersionData SetData(string version, int buildVersion, string url, string NetVersionConfig)
        {
            this.version = version;
            this.buildVersion = buildVersion;
            this.url = url;
            this.NetVersionConfig = NetVersionConfig;
            return this;
        }
    }

    /// <summary>
    /// 文件的CRC32数据结构
    /// </summary>
    public struct FileCrc32Data
    {
        public string pathName { get; private set; }
        public long size { get; private set; }
        public string crc32 { get; private set; }

        /// <summary>
        /// Parses one manifest entry, e.g. "a/b.bundle|1024|9f3c" gives pathName a/b.bundle, size
        /// 1024 and crc32 9f3c. A line with fewer than three fields throws
        /// IndexOutOfRangeException.
        /// </summary>
        public FileCrc32Data(string content)
        {
            // Removing newlines, carriage returns and tabs lets CRLF text and lines split on '\n'
            // parse; tabs inside a path are dropped too.
            content = content.Replace("\n", "").Replace("\r", "").Replace("\t", "");
            string[] items = content.Split('|');
            pathName = items[0];
            // A non-numeric size is logged here, and the long.Parse below then throws
            // FormatException, which reaches the reader that called this.
            if (long.TryParse(items[1], out long tempSize))
                size = tempSize;
            else
                UnityEngine.Debug.Log($"数据错误items[1]:{items[1]},content:{content}");
            size = long.Parse(items[1]);
            crc32 = items[2];
        }

        /// <summary>
        /// Entries are equal only when path, size and CRC all match; != is the exact negation.
        /// </summary>
        public static bool operator ==(FileCrc32Data x, FileCrc32Data y)
        {
            return x.crc32 == y.crc32 && x.pathName == y.pathName && x.size == y.size;
        }

        public static bool operator !=(FileCrc32Data x, FileCrc32Data y)
        {
            return x.crc32 != y.crc32 || x.pathName != y.pathName || x.size != y.size;
        }

        /// <summary>
        /// Produces the same pipe-separated form that the constructor parses.
        /// </summary>
        public override string ToString()
        {
            return $"{pathName}|{size}|{crc32}";
        }
    }

    public class TxtTool
    {
        private static TxtTool minstance;

        /// <summary>
        /// Creates the shared instance on first access; TxtTool keeps no other state.
        /// </summary>
        public static TxtTool GetInstance
        {
            get
            {
                if (minstance == null)
                {
                    minstance = new TxtTool();
                }

                return minstance;
            }
        }

        /// <summary>
        /// 写入配置文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="t"></param>
        /// <typeparam name="T"></typeparam>
        public void WriteTxt<T>(string path, T t) where T : ITxtData
        {
            // FileMode.Create replaces any existing file. Failures are logged and swallowed, so
            // the caller cannot tell that a write failed.
            try
            {
                using Stream fs = new FileStream(path, FileMode.Create);
                byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(t));
                fs.Write(data, 0, data.Length);
                fs.Flush();
                fs.Close();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("写配置文件错误" + e);
            }
        }


        public void WriteTxt(string path, string content)
        {
            try
            {
                using Stream fs = new FileStream(path, FileMode.Create);
                byte[] data = Encoding.UTF8.GetBytes(content);
                fs.Write(data, 0, data.Length);
                fs.Flush();
                fs.Close();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("写配置文件错误" + e);
            }
        }

        /// <summary>
        /// FileMode.Append creates the file if it is absent and adds content at the end with no
        /// separator.
        /// </summary>
        public void WriteAppendText(string path, string content)
        {
            try
            {
                using Stream fs = new FileStream(path, FileMode.Append);
                byte[] data = Encoding.UTF8.GetBytes(content);
                fs.Write(data, 0, data.Length);
                fs.Flush();
                fs.Close();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("写配置文件错误" + e);
            }
        }

        /// <summary>
        /// 读取本地配置文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="t"></param>
        /// <typeparam name="T"></typeparam>
        public void ReadTxt<T>(string path, out T t) where T : ITxtData, new()
        {
            // A missing file throws before T is created, and read or parse errors are logged and
            // rethrown, so failures reach the caller.
            if (!File.Exists(path))
                throw new Exception($"路径文件{path}不存在");
            t = new T();
            try
            {
                using StreamReader sr = new StreamReader(path, Encoding.UTF8);
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // Each line goes to SetData and its return value is dropped, so the result is
                    // whatever SetData stores in t.
                    t.SetData(line);
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("读取配置文件错误" + e);
                throw;
            }
        }

        /// <summary>
        /// The returned Task completes after the completion event fires. A missing file, a bad
        /// header or a bad entry shows up as a fault on this Task.
        /// </summary>
        public async Task ReadTxtAsync(string path)
        {
            await ReadTxtForAsync(path);
        }

        private async Task ReadTxtForAsync(string path)
        {
            var dict = new Dictionary<string, FileCrc32Data>();
            // Even when the file is missing, listeners get an empty dictionary before the
            // exception is thrown.
            if (!File.Exists(path))
            {
                E_Event.sNotifier.DispatchAndRemove(E_Event.UPDATE_READ_LOCAL_CONFIG_COMPLETE, dict);
                throw new Exception($"路径文件{path}不存在");
            }

            using (StreamReader reader = File.OpenText(path))
            {
                int curLineIndex = 0;
                int totalLine = 0;
                string line;

                while ((line = await reader.ReadLineAsync()) != null)
                {
                    curLineIndex++;
                    if (curLineIndex == 1)
                    {
                        // The first line is the entry count and serves only as the progress
                        // denominator; a non-numeric count makes int.Parse throw.
                        totalLine = int.Parse(line);
                    }
                    else
                    {
                        var data = new FileCrc32Data(line);
                        E_Event.sNotifier.DispatchCmd(E_Event.UPDATE_READ_LOCAL_CONFIG,
                            new UpdateReadLocalConfigStepData(data.pathName, (curLineIndex * 1f) / totalLine));
                        // If a path repeats, the first entry is kept and later ones are only
                        // logged.
                        if (!dict.ContainsKey(data.pathName))
                            dict.Add(data.pathName, data);
                        else
                            UnityEngine.Debug.LogError("配置文件中存在两个相同文件");
                    }
                }

                E_Event.sNotifier.DispatchAndRemove(E_Event.UPDATE_READ_LOCAL_CONFIG_COMPLETE, dict);
            }
        }

        public void ReadNetConfig(string txt)
        {
            var dict = new Dictionary<string, FileCrc32Data>();
            // Null or blank text produces an empty dictionary on the completion event, not an
            // exception.
            if (string.IsNullOrWhiteSpace(txt))
            {
                UnityEngine.Debug.LogError("网络下载的配置文件没内容");
                E_Event.sNotifier.DispatchAndRemove(E_Event.UPDATE_ANALY_NET_CONFIG_COMPLETE, dict);
                return;
            }

            var lines = txt.Split('\n');
            // Index 0 is the header and is skipped without parsing. The piece count is the
            // denominator: "N\na\nb\nc\n" splits into 5 pieces, so a, b and c report 0.2, 0.4 and
            // 0.6.
            for (int i = 1, length = lines.Length; i < length; i++)
            {
                var line = lines[i];
                // Blank pieces, including the one after a trailing newline, are logged and
                // skipped, and the loop goes on.
                if (string.IsNullOrWhiteSpace(line))
                {
                    UnityEngine.Debug.LogError("网络下载的配置文件出现空白行");
                    continue;
                }

                var data = new FileCrc32Data(line);
                E_Event.sNotifier.DispatchCmd(E_Event.UPDATE_ANALY_NET_CONFIG,
                    new UpdateReadLocalConfigStepData(data.pathName, (i * 1f) / length));
                if (!dict.ContainsKey(data.pathName))
                    dict.Add(data.pathName, data);
                else
                    UnityEngine.Debug.LogError("配置文件中存在两个相同文件");
            }

            E_Event.sNotifier.DispatchAndRemove(E_Event.UPDATE_ANALY_NET_CONFIG_COMPLETE, dict);
        }
    }

    /// <summary>
    /// Progress payload for both manifest readers: content is the entry path and step is the
    /// fraction the reader computed.
    /// </summary>
    public struct UpdateReadLocalConfigStepData
    {
        public string content { get; private set; }
        public float step { get; private set; }

        public UpdateReadLocalConfigStepData(string content, float step)
        {
            this.content = content;
            this.step = step;
        }
    }
}
