/*
 * Disposes the value when it is not null and returns default, so the caller can clear its
 * reference in one assignment.
 */
using System;

namespace AllCommon.Scripts.Ext
{
    public static class DisposeExt
    {
        /// <summary>
        /// 释放对象, 返回默认值以便置空: client = client.TryDispose();
        /// </summary>
        public static T TryDispose<T>(this T obj) where T : IDisposable
        {
            obj?.Dispose();
            return default;
        }
    }
}
