/*
 * A contract for objects filled by parsing a text string.
 */
namespace JALRERA.Tools
{
    /// <summary>
    /// 由文本内容填充的数据
    /// </summary>
    public interface ITxtData
    {
        ITxtData SetData(string content);
    }
}
