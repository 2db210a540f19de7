/*
 * Keeps one version config in a static field and exposes it as a static Assets.VersionConfig
 * property through an extension block.
 */
using Scripts.Configuration;

namespace libx
{
    /// <summary>
    /// libx.Assets.VersionConfig: 当前使用的版本配置(UpdateScreen 设置, NetClient 读取服务器地址)
    /// </summary>
    public static class AssetsVersionConfig
    {
        private static VersionConfig versionConfig;

        extension(Assets)
        {
            public static VersionConfig VersionConfig { get { return versionConfig; } set { versionConfig = value; } }
        }
    }
}
