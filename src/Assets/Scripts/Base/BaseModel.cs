/// <summary>
/// 所有Model的基类：Init 时组装服务器回包的 NetAction 列表（AddCallBack），
/// 再通过 NetHelper.Instance.RegisterCallBacks 注册（RegisterCallBack）
/// </summary>
public class BaseModel
{
    public virtual void Init()
    {
        AddCallBack();
        RegisterCallBack();
    }

    public virtual void AddCallBack()
    {
    }

    public virtual void RegisterCallBack()
    {
    }

    public virtual void UnRegisterCallBack()
    {
    }
}
