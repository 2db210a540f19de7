/*
 * Pairs a protocol number with a callback that takes a string. A second constructor accepts a uint
 * id and casts it to int.
 */
using System;

namespace Scripts.NetWork
{
    /// <summary>
    /// 协议号与回调的绑定
    /// </summary>
    public class NetAction
    {
        public int Protocol;

        public Action<string> CallBack;

        public NetAction(int netId, Action<string> callback)
        {
            Protocol = netId;
            CallBack = callback;
        }

        public NetAction(uint netId, Action<string> callback) : this((int)netId, callback)
        {
        }
    }
}
