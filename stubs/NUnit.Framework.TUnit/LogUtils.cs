// Stand-in for the TCT logger NUnit.Framework.TUnit.LogUtils: prints "<level>/<tag>: <message>" on standard output, as Tizen.Log does.
using System;

namespace NUnit.Framework.TUnit
{
    public static class LogUtils
    {
        public const string DEBUG = "D";
        public const string TAG = "TCT";

        public static void Write(string level, string tag, string message) => Console.WriteLine(level + "/" + tag + ": " + message);
    }
}
