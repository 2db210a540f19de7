/*
 * Describes version-update settings as a nested object graph. At the top sit a data version number
 * and a primary domain with two backups. A nested Configuration holds the host, port, hotfix
 * bundle code, download URLs, app version strings and a hotfix force flag, plus an Apk block with
 * its own version code, force flag, message and two download URLs. Every member is a plain get/set
 * property whose value is 0 or null until assigned.
 */
using JALRERA.Tools;
using System;

namespace Scripts.Configuration
{
    /// <summary>
    /// 版本更新配置类
    /// </summary>
    public class VersionConfig : ITxtData
    {
        /// <summary>
        /// 数据版本 
        /// </summary>
        private uint version1;
        public uint Version
        {
            get { return version1; }
            set { version1 = value; }
        }

        /// <summary>
        /// 配置域名
        /// </summary>
        private string url1;
        /// <summary>
        /// Url, UrlA and UrlB are independent strings; nothing here chooses between them, so the
        /// caller decides the fallback order.
        /// </summary>
        public string Url
        {
            get { return url1; }
            set { url1 = value; }
        }

        /// <summary>
        /// 备用域名A
        /// </summary>
        private string urlA1;
        public string UrlA
        {
            get { return urlA1; }
            set { urlA1 = value; }
        }

        /// <summary>
        /// 备用域名B
        /// </summary>
        private string urlB1;
        public string UrlB
        {
            get { return urlB1; }
            set { urlB1 = value; }
        }

        /// <summary>
        /// 配置信息
        /// </summary>
        private Configuration config1;
        /// <summary>
        /// Null until assigned, so a caller must check it before reading Config.Apk or any hotfix
        /// field.
        /// </summary>
        public Configuration Config
        {
            get { return config1; }
            set { config1 = value; }
        }

        public ITxtData SetData(string content)
        {
            return this;
        }

        /// <summary>
        /// 热更新配置
        /// </summary>
        public class Configuration
        {
            private string host1;
            public string Host
            {
                get { return host1; }
                set { host1 = value; }
            }
            private int port1;
            public int Port
            {
                get { return port1; }
                set { port1 = value; }
            }

            /// <summary>
            /// Kept as a float, unlike the integer AppVersionCode, so the bundle code can carry a
            /// fractional part.
            /// </summary>
            private float bundleCode;
            public float HotfixBundleCode
            {
                get { return bundleCode; }
                set { bundleCode = value; }
            }

            private string hotfixDownloadUrl1;
            public string HotfixDownloadUrl
            {
                get { return hotfixDownloadUrl1; }
                set { hotfixDownloadUrl1 = value; }
            }

            private string hotfixContentDownloadUrl1;
            public string HotfixContentDownloadUrl
            {
                get { return hotfixContentDownloadUrl1; }
                set { hotfixContentDownloadUrl1 = value; }
            }

            private string appVersion1;

            /// <summary>
            /// AppVersion and AppSubVersion are strings, so ordering them as versions needs
            /// parsing; compared as strings, "1.10" sorts before "1.9".
            /// </summary>
            public string AppVersion
            {

                get { return appVersion1; }
                set { appVersion1 = value; }
            }

            private string appSubVersion1;

            public string AppSubVersion
            {
                get { return appSubVersion1; }
                set { appSubVersion1 = value; }
            }

            private int hotfixForceUpdate;
            /// <summary>
            /// HotfixForceUpdate and Apk.ForceUpdate are separate ints with no documented codes
            /// here, so a forced hotfix does not imply a forced APK update, or the reverse.
            /// </summary>
            public int HotfixForceUpdate
            {
                get { return hotfixForceUpdate; }
                set { hotfixForceUpdate = value; }
            }

            private Apk apk;


            /// <summary>
            /// Null on a new Configuration, so reading Config.Apk.AppVersionCode needs both levels
            /// checked.
            /// </summary>
            public Apk Apk
            {
                get { return apk; }
                set { apk = value; }
            }
        }

        /// <summary>
        /// Apk 升级配置类
        /// </summary>
        public class Apk
        {
            private int appVersionCode;

            /// <summary>
            /// An integer, so unlike AppVersion it compares numerically: 12 &gt; 9 holds, whereas
            /// "12" sorts before "9" as strings.
            /// </summary>
            public int AppVersionCode
            {
                get { return appVersionCode; }
                set { appVersionCode = value; }
            }

            private int forceUpdate;

            public int ForceUpdate
            {
                get { return forceUpdate; }
                set { forceUpdate = value; }
            }

            private string updateMsg;

            public string UpdateMsg
            {
                get { return updateMsg; }
                set { updateMsg = value; }
            }

            private string apkDownloadUrl;

            public string ApkDownloadUrl
            {
                get { return apkDownloadUrl; }
                set { apkDownloadUrl = value; }
            }

            private string apkDownloadUrlBackups;

            /// <summary>
            /// A second download address kept beside ApkDownloadUrl; nothing in this class picks
            /// between them.
            /// </summary>
            public string ApkDownloadUrlBackups
            {
                get { return apkDownloadUrlBackups; }
                set { apkDownloadUrlBackups = value; }
            }
        }

    }
}
