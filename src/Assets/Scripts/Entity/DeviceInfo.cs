/*
 * Bundles five strings, each read and written through a property with no parsing or validation, so
 * version text is stored exactly as supplied.
 */
namespace Scripts.Entity
{
    /// <summary>
    /// 手机配置
    /// </summary>
    class DeviceInfo
    {

        /// <summary>
        /// The class has no access modifier, so it is internal and usable only inside its own
        /// assembly. All five fields start null.
        /// </summary>
        private string platform1;

        private string deviceModel1;

        private string versionInfo1;

        private string configVersion1;

        private string appSubVersion1;

        public string platform
        {
            get { return platform1; }
            set { platform1 = value; }
        }

        public string deviceModel
        {
            get { return deviceModel1; }
            set { deviceModel1 = value; }
        }

        public string versionInfo
        {
            get { return versionInfo1; }
            set { versionInfo1 = value; }
        }

        public string configVersion
        {
            get { return configVersion1; }
            set { configVersion1 = value; }
        }

        public string appSubVersion
        {
            get { return appSubVersion1; }
            set { appSubVersion1 = value; }
        }

    }
}
