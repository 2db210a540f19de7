namespace Scripts.NetWork
{
    /// <summary>
    /// 服务器返回的协议号（客户端与服务器共用）
    /// </summary>
    public enum ServerProtoPacketConfig
    {
        /// <summary>医生列表</summary>
        DoctityDoctorInfoResp = 22011,
        /// <summary>诊疗信息</summary>
        DoctityClinicResp = 22021,
        /// <summary>用户训练类型列表</summary>
        DoctityUserTrainCliendResp = 22031,
        /// <summary>用户游戏列表</summary>
        DoctityUserGameListCliendResp = 22041,
        /// <summary>是否有openid</summary>
        DoctitywechatnumResp = 22051,
        /// <summary>关注动画播放结果</summary>
        DoctityAnimResp = 22061,
        /// <summary>上传显示器参数成功</summary>
        DoctityEyesResp = 22071,
        /// <summary>用户显示器参数</summary>
        DoctityEyesGetResp = 22081,
    }
}
