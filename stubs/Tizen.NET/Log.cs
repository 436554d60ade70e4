// Stand-in for Tizen.Log (dlog): prints "<L>/<tag>: <message>" on standard output.
using System;
using System.Runtime.CompilerServices;

namespace Tizen
{
    public static class Log
    {
        /// <summary>
        /// The caller's file, function and line are ignored here, whereas Tizen.Log passes them to
        /// dlog along with the message.
        /// </summary>
        public static void Verbose(string tag, string message, [CallerFilePath] string file = "", [CallerMemberName] string func = "", [CallerLineNumber] int line = 0) => Print('V', tag, message);
        public static void Debug(string tag, string message, [CallerFilePath] string file = "", [CallerMemberName] string func = "", [CallerLineNumber] int line = 0) => Print('D', tag, message);
        public static void Info(string tag, string message, [CallerFilePath] string file = "", [CallerMemberName] string func = "", [CallerLineNumber] int line = 0) => Print('I', tag, message);
        public static void Warn(string tag, string message, [CallerFilePath] string file = "", [CallerMemberName] string func = "", [CallerLineNumber] int line = 0) => Print('W', tag, message);
        public static void Error(string tag, string message, [CallerFilePath] string file = "", [CallerMemberName] string func = "", [CallerLineNumber] int line = 0) => Print('E', tag, message);
        public static void Fatal(string tag, string message, [CallerFilePath] string file = "", [CallerMemberName] string func = "", [CallerLineNumber] int line = 0) => Print('F', tag, message);

        private static void Print(char level, string tag, string message) => Console.WriteLine(level + "/" + tag + ": " + message);
    }
}
