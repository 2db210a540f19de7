namespace Scripts.NetWork
{
    /// <summary>
    /// 服务器返回的命令号（客户端与服务器共用）
    /// </summary>
    public enum NetCmdType
    {
        /// <summary>登录成功，data为UserProfile</summary>
        SUB_LOGIN_CMD_LOGIN_SUC = 20101,
        /// <summary>登录失败，data为{userid, szReson}</summary>
        SUB_LOGIN_CMD_LOGIN_ERR = 20102,
        /// <summary>获取验证码成功</summary>
        SUB_LOGIC_CMD_TELPHONECODE_SUC = 21411,
        /// <summary>获取验证码失败</summary>
        SUB_LOGIC_CMD_TELPHONECODE_ERR = 21412,
        /// <summary>验证验证码成功</summary>
        SUB_LOGIC_CMD_TELPHONECODEVERIFY_SUC = 21421,
        /// <summary>验证验证码失败</summary>
        SUB_LOGIC_CMD_TELPHONECODEVERIFY_ERR = 21422,
    }
}
