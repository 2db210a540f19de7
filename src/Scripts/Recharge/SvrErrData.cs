namespace Scripts.Recharge
{
    public class SvrErrData
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public int userid { get; set; }
       /// <summary>
       /// 错误原因
       /// </summary>
        public string szReson { get; set; }
    }
}
