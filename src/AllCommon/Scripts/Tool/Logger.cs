/*
 * Static wrappers over Unity's Debug console calls. Overloads taking params run string.Format
 * first and forward to the single-string overload. The Log_ colour methods wrap the text in a
 * rich-text color tag and pass it to Log.
 */
using System;
using UnityEngine;

namespace AllCommon.Scripts.Tool
{
    public class Logger
    {
        public static void LogError(string info, params object[] args)
        {
            // Braces in info are read as format placeholders. A placeholder index past args.Length
            // makes string.Format throw FormatException, so nothing is logged.
            info = string.Format(info, args);
            LogError(info);
        }

        public static void LogError(string info)
        {
            Debug.LogError(info);
        }

        public static void LogError(object info)
        {
            Debug.LogError(info);
        }

        public static void LogException(Exception e)
        {
            Debug.LogError(e.ToString());
        }

        public static void LogWarning(string info, params object[] args)
        {
            info = string.Format(info, args);
            LogWarning(info);
        }

        public static void LogWarning(string info)
        {
            Debug.LogWarning(info);
        }

        public static void Log(string info)
        {
            Debug.Log(info);
        }

        public static void Log_Red(string info, params object[] args)
        {
            info = string.Format(info, args);
            Log_Red(info);
        }

        public static void Log_Red(string info)
        {
            // For input "hit" the console receives "<color=red>hit</color>". Braces inside info
            // are not reparsed, because info is the argument here, not the format.
            Log(string.Format("<color=red>{0}</color>", info));
        }

        public static void Log_Yellow(string info)
        {
            Log(string.Format("<color=yellow>{0}</color>", info));
        }

        public static void Log_Green(string info)
        {
            Log(string.Format("<color=green>{0}</color>", info));
        }

        public static void Log_Blue(string info)
        {
            Log(string.Format("<color=#3EB4F2>{0}</color>", info));
        }
    }
}
