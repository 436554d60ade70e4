/*
 * Wraps the platform log so each message goes out under one fixed tag, with the caller's file,
 * member and line filled in at each call site through caller-info attributes.
 */
using System.Runtime.CompilerServices;
using Tizen;

namespace ServicePort
{
    public class Log
    {
        private static string LogTag = "ServicePort";

        /// <summary>
        /// Callers pass only the message and leave the other three parameters at their defaults, so
        /// the log records the calling site rather than this wrapper.
        /// </summary>
        public static void Info(string message, [CallerFilePath] string file = "", [CallerMemberName] string func = "", [CallerLineNumber] int line = 0)
        {
            Tizen.Log.Info(LogTag, message, file, func, line);
        }

        public static void Error(string message, [CallerFilePath] string file = "", [CallerMemberName] string func = "", [CallerLineNumber] int line = 0)
        {
            Tizen.Log.Error(LogTag, message, file, func, line);
        }

        public static void Warn(string message, [CallerFilePath] string file = "", [CallerMemberName] string func = "", [CallerLineNumber] int line = 0)
        {
            Tizen.Log.Warn(LogTag, message, file, func, line);
        }

        public static void Debug(string message, [CallerFilePath] string file = "", [CallerMemberName] string func = "", [CallerLineNumber] int line = 0)
        {
            Tizen.Log.Debug(LogTag, message, file, func, line);
        }
    }
}
