using UnityEngine;

/// <summary>
/// 日志工具
/// </summary>
public static class LoggerTool
{
    /// <summary>
    /// 退出前关闭日志
    /// </summary>
    public static void Close()
    {
        // Only writes a log line; nothing is released here.
        Debug.Log("LoggerTool.Close");
    }
}
