namespace AllCommon.Scripts.Event
{
    /// <summary>
    /// 事件参数
    /// </summary>
    public class EventArguments
    {
    }

    /// <summary>
    /// 事件处理
    /// </summary>
    public delegate void Eventhandler(EventArguments e);

    /// <summary>
    /// 事件派发者(热更层继承)
    /// </summary>
    public class Notifier
    {
    }
}
