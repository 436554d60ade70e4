// Stand-in for Tizen.Data.Tdbc: DriverManager loads a driver assembly by name and opens tdbc:// URIs with it; Sql keeps its bound values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Tizen.Data.Tdbc
{
    public interface IDriver
    {
        IConnection CreateConnection(Uri uri);
    }

    public interface IConnection : IDisposable
    {
        IStatement CreateStatement();
    }

    public interface IStatement : IDisposable
    {
        int Execute(Sql sql);
        IEnumerable<IRecord> ExecuteQuery(Sql sql);
    }

    public interface IRecord
    {
        string GetString(int index);
        int GetInt(int index);
        double GetDouble(int index);
        byte[] GetData(int index);
        bool GetBool(int index);
        char GetChar(int index);
        char[] GetChars(int index);
        DateTime GetDate(int index);
        DateTime GetDateTime(int index);
        decimal GetDecimal(int index);
        float GetFloat(int index);
        short GetInt16(int index);
        long GetInt64(int index);
        TimeSpan GetTime(int index);
        string GetName(int index);
    }

    public class Sql
    {
        public Sql(string command)
        {
            Command = command;
        }

        public string Command { get; }

        public IDictionary<string, object> Bindings { get; } = new Dictionary<string, object>();

        public Sql Bind(string name, object value)
        {
            Bindings[name] = value;
            return this;
        }
    }

    public static class DriverManager
    {
        private static readonly Dictionary<string, IDriver> Drivers = new Dictionary<string, IDriver>();

        public static void RegisterDriver(string driverName)
        {
            lock (Drivers)
            {
                if (Drivers.ContainsKey(driverName))
                    return;
                Type type = Assembly.Load(new AssemblyName(driverName)).GetTypes()
                    .FirstOrDefault(t => typeof(IDriver).IsAssignableFrom(t) && !t.IsAbstract)
                    ?? throw new ArgumentException("no Tdbc driver in " + driverName);
                Drivers[driverName] = (IDriver)Activator.CreateInstance(type);
            }
        }

        public static IConnection GetConnection(Uri uri)
        {
            if (uri == null || uri.Scheme != "tdbc")
                throw new ArgumentException("not a tdbc URI: " + uri);
            lock (Drivers)
            {
                if (Drivers.Count == 0)
                    throw new InvalidOperationException("no Tdbc driver registered");
                return Drivers.Values.First().CreateConnection(uri);
            }
        }
    }
}
