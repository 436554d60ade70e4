using System;
using System.IO;

namespace Tizen.Data.Tdbc.Tests.TdbcUtils
{
    // 008's helper: where a test database file lives (beside the tests, which a fresh build lays anew).
    internal static class DBPathGenerator
    {
        /// <summary>
        /// Resolved from the test binaries, not the working directory, so the path holds wherever
        /// the runner starts.
        /// </summary>
        internal static string GetTestDatabasePath(string name) => Path.Combine(AppContext.BaseDirectory, name);
    }
}
