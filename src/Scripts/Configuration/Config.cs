namespace Setting
{
    /// <summary>
    /// const values are copied into calling code at compile time, so any assembly using them must
    /// be rebuilt after a change.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 服务器地址
        /// </summary>
        public const string Ip = "203.0.113.10";

        /// <summary>
        /// 服务器端口
        /// </summary>
        public const int Port = 8009;
    }
}
