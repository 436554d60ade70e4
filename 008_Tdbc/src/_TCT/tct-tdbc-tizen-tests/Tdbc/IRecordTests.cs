/*
 * Tests the typed getters of IRecord against a one-row SQLite table through the Tdbc driver API.
 * Before each test, setup registers the SQLite driver, opens a connection and a statement, creates
 * the table and inserts one row with named parameters. Teardown drops the table and disposes both
 * objects, so every test starts from the same fresh row. Each test runs SELECT * and reads the
 * first record by column ordinal: 0 name, 1 num, 2 val, 3 data, 4 bool_data. The P1 tests check
 * the values read back, and the P2 tests expect NotImplementedException from the other getters,
 * all called on ordinal 3.
 */
using System;
using System.Linq;
using NUnit.Framework;
using NUnit.Framework.TUnit;
using Tizen.Data.Tdbc;

namespace Tizen.Data.Tdbc.Tests
{
    /// <summary>
    /// NUnit runs Init before and Destroy after every test method, so these fields hold per-test
    /// state rather than state carried between tests.
    /// </summary>
    [TestFixture]
    [Description("Tizen.Data.Tdbc.Record test")]
    public class IRecordTests
    {
        /// <summary>
        /// Connection opened in Init for the current test and disposed in Destroy.
        /// </summary>
        private IConnection  _conn;
        /// <summary>
        /// Statement made from the connection; it runs the DDL and insert in setup, the SELECT in
        /// each test and the DROP in teardown.
        /// </summary>
        private IStatement   _stmt;

        [SetUp]
        public void Init()
        {
            try
            {
                LogUtils.Write(LogUtils.DEBUG, LogUtils.TAG, "Preconditions for Tdbc Record TEST");
                // Registers the SQLite driver by name before GetConnection, which is given only a
                // tdbc URI.
                DriverManager.RegisterDriver("Tizen.Data.Tdbc.Driver.Sqlite");
                _conn = DriverManager.GetConnection(new Uri("tdbc://localhost/" + TdbcUtils.DBPathGenerator.GetTestDatabasePath("TSRecord.db") + "?mode=rwc"));
                // With the null-conditional, a null connection leaves _stmt null, and each test's
                // first assertion then reports it.
                _stmt = _conn?.CreateStatement();
                // CREATE TABLE has no IF NOT EXISTS, so it fails if a table is left over; that is
                // why teardown drops it.
                _stmt?.Execute(new Sql("CREATE TABLE TestRecordTable(name TEXT, num INTEGER, val REAL, data BLOB, bool_data INTEGER);"));
                // Each Bind returns the Sql, so the calls chain. The bound values line up with the
                // ordinals the tests read: "Test", 1234, 5.678, a four-byte array, and 1 for the
                // boolean column.
                _stmt.Execute(new Sql("INSERT INTO TestRecordTable(name, num, val, data, bool_data) VALUES (:name, :num, :val, :data, :bool_data);")
                    .Bind(":name", "Test").Bind(":num", 1234).Bind(":val", 5.678).Bind(":data", new byte[] { 9, 1, 2, 3 })
                    .Bind(":bool_data", 1));
            }
            catch (Exception)
            {
                // Any setup exception becomes an assertion failure with a fixed message, and the
                // original exception's details are not reported.
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        /// <summary>
        /// Runs after every test, whether it passed or failed, and resets the shared database file
        /// for the next test.
        /// </summary>
        [TearDown]
        public void Destroy()
        {
            try
            {
                LogUtils.Write(LogUtils.DEBUG, LogUtils.TAG, "Postconditions for each TEST");
                // The table is dropped while the statement is still open, so the next Init can run
                // CREATE TABLE again on the same file.
                _stmt?.Execute(new Sql("DROP TABLE TestRecordTable;"));
                _conn?.Dispose();
                _stmt?.Dispose();
            }
            catch (Exception)
            {
                // A teardown exception is turned into a failure in the same way as in Init.
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        /// <summary>
        /// Pattern shared by every test: select all rows, take the first record, call one getter by
        /// ordinal, and check the result or the exception.
        /// </summary>
        [Test]
        [Category("P1")]
        [Description("Test : Get String From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetString M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MR")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetString_Get()
        {
            try
            {
                // Reports a missing statement as an assertion, not as a NullReferenceException in
                // the query below.
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                // SELECT * returns columns in table-definition order, which is what makes the
                // fixed ordinals valid. FirstOrDefault gives null on an empty result, and the
                // getter call then throws into the catch below.
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // Ordinal 0 is the name column, bound as "Test".
                var ret = record.GetString(0);
                // For strings, == compares contents, and the message shows the actual value when
                // the check fails.
                Assert.IsTrue(ret == "Test", "retString : " + ret);
            }
            catch (Exception e) when (e is not AssertionException)
            {
                // The when filter lets AssertionException pass through with its own message. Any
                // other exception, such as a driver error or a null record, lands here as a
                // generic failure.
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        [Test]
        [Category("P1")]
        [Description("Test : Get Int From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetInt M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MR")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetInt_Get()
        {
            try
            {
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // Ordinal 1 is num, bound as the int 1234.
                var ret = record.GetInt(1);
                Assert.IsTrue(ret == 1234);
            }
            catch (Exception e) when (e is not AssertionException)
            {
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        [Test]
        [Category("P1")]
        [Description("Test : Get Double From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetDouble M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MR")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetDouble_Get()
        {
            try
            {
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // Exact == on a double holds here because the same literal 5.678 was bound, and
                // SQLite REAL stores an 8-byte IEEE double.
                var ret = record.GetDouble(2);
                Assert.IsTrue(ret == 5.678);
            }
            catch (Exception e) when (e is not AssertionException)
            {
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        [Test]
        [Category("P1")]
        [Description("Test : Get Data From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetData M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MR")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetData_Get()
        {
            try
            {
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // Ordinal 3 is the BLOB bound from { 9, 1, 2, 3 }. Only non-null is checked, so
                // the returned bytes and length are not verified.
                var ret = record.GetData(3);
                Assert.IsNotNull(ret);
            }
            catch (Exception e) when (e is not AssertionException)
            {
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        [Test]
        [Category("P1")]
        [Description("Test : Get Bool From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetBool M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MR")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetBool_Get()
        {
            try
            {
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // bool_data stores the integer 1, and the test passes only if GetBool maps it to
                // true.
                var ret = record.GetBool(4);
                Assert.IsTrue(ret, "retData : " + ret);
            }
            catch (Exception e) when (e is not AssertionException)
            {
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        [Test]
        [Category("P2")]
        [Description("Test : Get Char From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetChar M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetChar_Get()
        {
            try
            {
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // This test and the ones after it pass only when the getter throws exactly
                // NotImplementedException. A different exception type, or none at all, makes
                // Assert.Throws fail with an AssertionException.
                Assert.Throws<NotImplementedException>(() => record.GetChar(3));
            }
            catch (Exception e) when (e is not AssertionException)
            {
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        [Test]
        [Category("P2")]
        [Description("Test : Get Chars From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetChars M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetChars_Get()
        {
            try
            {
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // Only the exception type is asserted. The BLOB type of ordinal 3 plays no part in
                // the expected outcome.
                Assert.Throws<NotImplementedException>(() => record.GetChars(3));
            }
            catch (Exception e) when (e is not AssertionException)
            {
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        [Test]
        [Category("P2")]
        [Description("Test : Get Date From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetDate M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetDate_Get()
        {
            try
            {
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // Assert.Throws needs the exact type. If GetDate later returns a value or throws a
                // derived exception, this test fails and must change with it.
                Assert.Throws<NotImplementedException>(() => record.GetDate(3));
            }
            catch (Exception e) when (e is not AssertionException)
            {
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        [Test]
        [Category("P2")]
        [Description("Test : Get DateTime From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetDateTime M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetDateTime_Get()
        {
            try
            {
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // Same check for GetDateTime, on the same BLOB ordinal.
                Assert.Throws<NotImplementedException>(() => record.GetDateTime(3));
            }
            catch (Exception e) when (e is not AssertionException)
            {
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        [Test]
        [Category("P2")]
        [Description("Test : Get Decimal From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetDecimal M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetDecimal_Get()
        {
            try
            {
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // GetDecimal is expected to throw before any conversion of the stored bytes
                // matters.
                Assert.Throws<NotImplementedException>(() => record.GetDecimal(3));
            }
            catch (Exception e) when (e is not AssertionException)
            {
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        [Test]
        [Category("P2")]
        [Description("Test : Get Float From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetFloat M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetFloat_Get()
        {
            try
            {
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // Ordinal 2 holds a REAL, but this call reads ordinal 3, so the expected throw is
                // not tested against a floating-point column.
                Assert.Throws<NotImplementedException>(() => record.GetFloat(3));
            }
            catch (Exception e) when (e is not AssertionException)
            {
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        [Test]
        [Category("P2")]
        [Description("Test : Get Int16 From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetInt16 M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetInt16_Get()
        {
            try
            {
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // GetInt16 is expected to throw here, while GetInt on ordinal 1 returns a value in
                // GetInt_Get.
                Assert.Throws<NotImplementedException>(() => record.GetInt16(3));
            }
            catch (Exception e) when (e is not AssertionException)
            {
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        [Test]
        [Category("P2")]
        [Description("Test : Get Int64 From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetInt64 M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetInt64_Get()
        {
            try
            {
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // GetInt64 is expected to throw, in the same way as GetInt16 above.
                Assert.Throws<NotImplementedException>(() => record.GetInt64(3));
            }
            catch (Exception e) when (e is not AssertionException)
            {
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        [Test]
        [Category("P2")]
        [Description("Test : Get Time From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetTime M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetTime_Get()
        {
            try
            {
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // Same exact-type expectation, for GetTime.
                Assert.Throws<NotImplementedException>(() => record.GetTime(3));
            }
            catch (Exception e) when (e is not AssertionException)
            {
                Assert.True(false, "Unexpected exception is occured");
            }
        }

        [Test]
        [Category("P2")]
        [Description("Test : Get Name From Record for sqlite.")]
        [Property("SPEC", "Tizen.Data.Tdbc.IRecord.GetName M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Alex Tester, alex.tester@mail.example")]
        public void GetName_Get()
        {
            try
            {
                Assert.IsNotNull(_stmt);
                Sql sql = new Sql("SELECT * FROM TestRecordTable;");
                Assert.IsNotNull(sql, "Object should not be null after initializing");
                Assert.IsInstanceOf<Sql>(sql, "sql should be an instance of Tizen.Data.Tdbc.Sql");
                IRecord record = _stmt.ExecuteQuery(sql).FirstOrDefault();

                // GetName takes an ordinal like the value getters and is also expected to throw
                // NotImplementedException, so no column name is compared.
                Assert.Throws<NotImplementedException>(() => record.GetName(3));
            }
            catch (Exception e) when (e is not AssertionException)
            {
                Assert.True(false, "Unexpected exception is occured");
            }
        }
    }
}
