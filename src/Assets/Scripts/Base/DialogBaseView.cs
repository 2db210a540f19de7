/// <summary>
/// 弹窗界面的基类（由 Amblyopia.Tool.LoadDialog 加载，关闭时 Hide，再次打开时 Show）
/// </summary>
public class DialogBaseView : BaseView
{
}
