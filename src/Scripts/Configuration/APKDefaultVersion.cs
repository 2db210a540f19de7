/*
 * Holds a default app version string; SetData stores its argument and returns the same instance,
 * so calls can be chained.
 */
using JALRERA.Tools;

namespace Scripts.Configuration
{
    /// <summary>
    /// APK默认版本配置
    /// </summary>
    public class APKDefaultVersion:ITxtData
    {
        public string Version { get; set; }

        public ITxtData SetData(string version)
        {
            this.Version = version;
            return this;
        }
    }
}
