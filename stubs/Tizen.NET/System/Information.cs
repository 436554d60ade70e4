// Stand-in for Tizen.System.Information: answers from information.ini shipped beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace Tizen.System
{
    public static class Information
    {
        private static Dictionary<string, string> _values;

        /// <summary>
        /// Reads information.ini once, instead of the device values that Tizen's Information
        /// returns.
        /// </summary>
        public static bool TryGetValue<T>(string key, out T value)
        {
            if (_values == null)
            {
                var values = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "information.ini")))
                {
                    int eq = line.IndexOf('=');
                    if (!line.StartsWith("#") && eq > 0)
                        values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
                _values = values;
            }
            if (_values.TryGetValue(key, out string text))
            {
                value = (T)Convert.ChangeType(text, typeof(T), global::System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            value = default(T);
            return false;
        }
    }
}
