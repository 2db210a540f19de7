namespace AllCommon.Scripts.Collections
{
    /// <summary>
    /// 消息处理数组(热更层按协议号存放)
    /// </summary>
    public class XArray<T>
    {
    }
}
