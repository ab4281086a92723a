/*
 * Declares a static debug log: Log, LogWarning and LogError taking a message, Open, Close and
 * Change, and an OnGUI hook, with private eType levels, an eSequence of CLOSE and OPEN, and
 * LogData pairing a level with its text. Every method body is empty, so each call returns at once
 * without effect.
 */
using System;
using UnityEngine;

namespace nsCommon
{
    public static class ComDebugLog
    {
        private struct LogData
        {
            public ComDebugLog.eType Type;
            public string Message;

            public LogData(ComDebugLog.eType type, string message)
            {
                Type = type;
                this.Message = message;
            }
        }

        private enum eSequence
        {
            CLOSE,
            OPEN
        }

        private enum eType
        {
            LOG,
            WARNING,
            ERROR
        }

        private const int MESSAGE_MAX = 33;

        static ComDebugLog()
        {
        }

        public static void OnGUI()
        {
        }

        private static void OnGUILog(int windowId)
        {
        }

        public static void Log(string message)
        {
        }

        public static void LogWarning(string message)
        {
        }

        public static void LogError(string message)
        {
        }

        public static void Open()
        {
        }

        public static void Close()
        {
        }

        public static void Change()
        {
        }

        private static void Add(ComDebugLog.eType type, string message)
        {
        }
    }

}
