// Stand-in for Unity's UnityEngine.Debug: every message goes to standard error, one line each.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object gate = new object();
        static void Write(string kind, object message)
        {
            // Line breaks are flattened to spaces, unlike Unity's console, which keeps multi-line
            // messages.
            var text = (message == null ? "Null" : message.ToString()).Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
            lock (gate) Console.Error.WriteLine(kind + text);
        }
        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
        public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
    }
}
