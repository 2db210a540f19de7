/*
 * A singleton whose dateTime reads the device's local clock on every access.
 */
using System;

/// <summary>
/// 当前时间(本机时间)
/// </summary>
public class ServerTime
{
    public static ServerTime Instance { get; } = new ServerTime();

    public DateTime dateTime => DateTime.Now;
}
