// Stand-in for Tizen.Data.Tdbc.Driver.Sqlite: opens the file named by the URI path (after the host) with Microsoft.Data.Sqlite; records hold the rows read.
using System;
using System.Collections.Generic;
using System.Web;
using Microsoft.Data.Sqlite;

namespace Tizen.Data.Tdbc.Driver.Sqlite
{
    public class Driver : IDriver
    {
        public IConnection CreateConnection(Uri uri)
        {
            string mode = HttpUtility.ParseQueryString(uri.Query)["mode"];
            var builder = new SqliteConnectionStringBuilder
            {
                DataSource = Uri.UnescapeDataString(uri.AbsolutePath.Substring(1)),
                Mode = mode switch
                {
                    null or "rwc" => SqliteOpenMode.ReadWriteCreate,
                    "rw" => SqliteOpenMode.ReadWrite,
                    "ro" => SqliteOpenMode.ReadOnly,
                    "memory" => SqliteOpenMode.Memory,
                    _ => throw new ArgumentException("unknown mode " + mode),
                },
            };
            var connection = new SqliteConnection(builder.ToString());
            connection.Open();
            return new Connection(connection);
        }
    }

    internal class Connection : IConnection
    {
        private readonly SqliteConnection _connection;

        internal Connection(SqliteConnection connection)
        {
            _connection = connection;
        }

        public IStatement CreateStatement() => new Statement(_connection);

        public void Dispose() => _connection.Dispose();
    }

    internal class Statement : IStatement
    {
        private readonly SqliteConnection _connection;

        internal Statement(SqliteConnection connection)
        {
            _connection = connection;
        }

        public int Execute(Sql sql)
        {
            using SqliteCommand command = Command(sql);
            return command.ExecuteNonQuery();
        }

        public IEnumerable<IRecord> ExecuteQuery(Sql sql)
        {
            var records = new List<IRecord>();
            using SqliteCommand command = Command(sql);
            using SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                var values = new object[reader.FieldCount];
                reader.GetValues(values);
                records.Add(new Record(values));
            }
            return records;
        }

        public void Dispose()
        {
        }

        private SqliteCommand Command(Sql sql)
        {
            SqliteCommand command = _connection.CreateCommand();
            command.CommandText = sql.Command;
            foreach (KeyValuePair<string, object> binding in sql.Bindings)
                command.Parameters.AddWithValue(binding.Key, binding.Value ?? DBNull.Value);
            return command;
        }
    }

    // Reads the values SQLite gives (TEXT, INTEGER, REAL, BLOB); the getters this driver has no column type for are not implemented.
    internal class Record : IRecord
    {
        private readonly object[] _values;

        internal Record(object[] values)
        {
            _values = values;
        }

        public string GetString(int index) => Convert.ToString(_values[index]);
        public int GetInt(int index) => Convert.ToInt32(_values[index]);
        public double GetDouble(int index) => Convert.ToDouble(_values[index]);
        public byte[] GetData(int index) => (byte[])_values[index];
        public bool GetBool(int index) => Convert.ToInt64(_values[index]) != 0;
        public char GetChar(int index) => throw new NotImplementedException();
        public char[] GetChars(int index) => throw new NotImplementedException();
        public DateTime GetDate(int index) => throw new NotImplementedException();
        public DateTime GetDateTime(int index) => throw new NotImplementedException();
        public decimal GetDecimal(int index) => throw new NotImplementedException();
        public float GetFloat(int index) => throw new NotImplementedException();
        public short GetInt16(int index) => throw new NotImplementedException();
        public long GetInt64(int index) => throw new NotImplementedException();
        public TimeSpan GetTime(int index) => throw new NotImplementedException();
        public string GetName(int index) => throw new NotImplementedException();
    }
}
