/*
 * Checks the System.Data.SqlServerCe classes on a throwaway database: dialect translation, typed
 * parameter round trips, TableDirect, the schema collection, transactions, concurrent reader and
 * writer, and refusal of bad files. Each test instance owns one temp file with a random name. Open
 * creates the database and table T on first use, so every test starts empty. Dispose removes the
 * file together with any -wal and -shm side files.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using Xunit;

namespace Tests.SqlServerCe
{
    // The SQL Server Compact classes over a SQLite file: types kept, dialect translated, errors as SQL CE gives them.
    public class SqlCeDialectTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own database file; the
        /// file itself is only created by CreateDatabase inside Open.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "sqlce-" + Guid.NewGuid().ToString("N") + ".sdf");
        private string Cs { get { return "Data Source=" + file; } }

        public void Dispose()
        {
            // Also deletes SQLite's write-ahead log and shared-memory files if any were made, so
            // nothing is left in the temp folder.
            foreach (var f in new[] { file, file + "-wal", file + "-shm" })
                if (File.Exists(f)) File.Delete(f);
        }

        private SqlCeConnection Open()
        {
            // Only the first call creates the database and table T. Later calls, such as the
            // second connection in the reader test, open the same file.
            if (!File.Exists(file))
            {
                new SqlCeEngine(Cs).CreateDatabase();
                using (var c = new SqlCeConnection(Cs))
                {
                    c.Open();
                    // T has one column per type the round-trip test checks: guid key, datetime,
                    // bit, int and nvarchar.
                    new SqlCeCommand("CREATE TABLE [T] (PK uniqueidentifier NOT NULL PRIMARY KEY, D datetime, B bit, N int, S nvarchar(20))", c).ExecuteNonQuery();
                }
            }
            // The caller owns the returned open connection and must dispose it.
            var con = new SqlCeConnection(Cs);
            con.Open();
            return con;
        }

        private static object Scalar(SqlCeConnection c, string sql)
        {
            // The scalar comes back boxed, so the tests compare it with an int or a string, or
            // cast it.
            return new SqlCeCommand(sql, c).ExecuteScalar();
        }

        private static void Insert(SqlCeConnection c, Guid pk, DateTime d, bool b, int n, string s)
        {
            var cmd = new SqlCeCommand("INSERT INTO [T] (PK, D, B, N, S) VALUES (@pk, @d, @b, @n, @s)", c);
            cmd.Parameters.AddWithValue("@pk", pk);
            cmd.Parameters.AddWithValue("@d", d);
            cmd.Parameters.AddWithValue("@b", b);
            cmd.Parameters.AddWithValue("@n", n);
            cmd.Parameters.AddWithValue("@s", s);
            // Each insert must report exactly one affected row.
            Assert.Equal(1, cmd.ExecuteNonQuery());
        }

        [Fact]
        public void TranslateLeavesQuotedTextAndRewritesTop()
        {
            // The text inside the quotes is kept and only its N prefix is dropped. TOP (3) outside
            // the quotes becomes a trailing LIMIT 3, while the TOP 5 and GETDATE() inside the
            // literal are left alone.
            Assert.Equal("SELECT a FROM t WHERE s = 'TOP 5 GETDATE()' ORDER BY a LIMIT 3",
                SqlCeCommand.Translate("SELECT TOP (3) a FROM t WHERE s = N'TOP 5 GETDATE()' ORDER BY a"));
            // A DELETE without FROM gets FROM inserted, even when the table name runs straight
            // into WHERE with no space.
            Assert.Equal("DELETE FROM [DBParams]WHERE ParKey = 0", SqlCeCommand.Translate("DELETE [DBParams]WHERE ParKey = 0"));
            // A statement that already has FROM comes back unchanged, double space included.
            Assert.Equal("DELETE  FROM [T]", SqlCeCommand.Translate("DELETE  FROM [T]"));
        }

        [Fact]
        public void ParametersRoundTripInTheirTypes()
        {
            var pk = Guid.NewGuid();
            // The milliseconds part checks that datetimes keep sub-second precision through
            // storage.
            var when = new DateTime(2021, 3, 4, 5, 6, 7, 890);
            using (var c = Open())
            {
                // The value contains a single quote, so it only survives intact if it is passed as
                // a parameter.
                Insert(c, pk, when, true, 7, "x'y");
                var cmd = new SqlCeCommand("SELECT PK, D, B, N, S FROM [T] WHERE PK = @pk", c);
                cmd.Parameters.AddWithValue("@pk", pk);
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    // GetValue must return Guid, DateTime, bool and int objects, so Assert.Equal
                    // compares typed values and not stored text or numbers.
                    Assert.Equal(pk, r.GetValue(0));
                    Assert.Equal(when, r.GetValue(1));
                    Assert.Equal(true, r.GetValue(2));
                    Assert.Equal(7, r.GetValue(3));
                    Assert.Equal("x'y", r.GetString(4));
                }
            }
        }

        [Fact]
        public void SqlServerCompactDialectRuns()
        {
            using (var c = Open())
            {
                Insert(c, Guid.NewGuid(), new DateTime(2020, 1, 2, 3, 4, 5), false, 1, "a");
                Insert(c, Guid.NewGuid(), new DateTime(2020, 1, 3), true, 2, "b");
                // Ordering by N descending puts the row with N = 2 first, and its S is "b".
                Assert.Equal("b", Scalar(c, "SELECT TOP 1 S FROM [T] ORDER BY N DESC"));
                // Both rows lie before now and have a one-letter, non-empty S, so the count is 2.
                // This exercises GETDATE, ISNULL with an N literal, and LEN.
                Assert.Equal(2, Scalar(c, "SELECT COUNT(*) FROM [T] WHERE D < GETDATE() AND ISNULL(S, N'') <> N'' AND LEN(S) = 1"));
                // Style 104 reads the string as day.month.year, so it matches only the first row's
                // exact datetime and the count is 1.
                Assert.Equal(1, Scalar(c, "SELECT COUNT(*) FROM [T] WHERE D = CONVERT(datetime, '02.01.2020 03:04:05', 104)"));
                // The two rows fall on consecutive days, so DATEDIFF in days gives 1.
                Assert.Equal(1, Scalar(c, "SELECT DATEDIFF(day, MIN(D), MAX(D)) FROM [T]"));
                // One month added to the earlier January datetime gives a month part of 2.
                Assert.Equal(2, Scalar(c, "SELECT DATEPART(month, DATEADD(month, 1, MIN(D))) FROM [T]"));
                // MAX over the datetime column must come back as a DateTime, here the later row's
                // midnight value.
                Assert.Equal(new DateTime(2020, 1, 3), (DateTime)Scalar(c, "SELECT MAX(D) FROM [T]"));
                // The FROM-less DELETE runs through translation and removes only the row whose S
                // is "a".
                Assert.Equal(1, new SqlCeCommand("DELETE [T] WHERE S = 'a'", c).ExecuteNonQuery());
            }
        }

        [Fact]
        public void TableDirectLoadsTheTableWithItsColumnTypes()
        {
            using (var c = Open())
            {
                Insert(c, Guid.NewGuid(), DateTime.Today, true, 1, "a");
                var cmd = c.CreateCommand();
                // TableDirect takes a bare table name as CommandText and reads the whole table.
                cmd.CommandType = CommandType.TableDirect;
                cmd.CommandText = "T";
                var t = new DataTable();
                using (var r = cmd.ExecuteReader()) t.Load(r);
                Assert.Equal(1, t.Rows.Count);
                // DataTable.Load takes column types from the reader, so PK must be reported as
                // Guid.
                Assert.Equal(typeof(Guid), t.Columns["PK"].DataType);
                // T is the only table in the file, so it must be the first row of the Tables
                // schema collection.
                Assert.Equal("T", c.GetSchema("Tables").Rows[0]["TABLE_NAME"]);
            }
        }

        [Fact]
        public void RolledBackTransactionLeavesNoRows()
        {
            using (var c = Open())
            {
                using (var tr = c.BeginTransaction())
                {
                    // The command is bound to the transaction, so Rollback must undo this insert.
                    var cmd = new SqlCeCommand("INSERT INTO [T] (PK) VALUES (@pk)", c, tr);
                    cmd.Parameters.AddWithValue("@pk", Guid.NewGuid());
                    cmd.ExecuteNonQuery();
                    tr.Rollback();
                }
                // Counted after the transaction is disposed, on the same connection.
                Assert.Equal(0, Scalar(c, "SELECT COUNT(*) FROM [T]"));
            }
        }

        [Fact]
        public void OpenReaderDoesNotBlockWritesOfAnotherConnection()
        {
            // Both connections use the same file; the second Open finds it and skips creation.
            using (var reading = Open())
            using (var writing = Open())
            {
                Insert(reading, Guid.NewGuid(), DateTime.Today, true, 1, "a");
                using (var r = new SqlCeCommand("SELECT * FROM [T]", reading).ExecuteReader())
                {
                    // While the reader sits on a row, the other connection's transaction must
                    // insert and commit without a lock error.
                    Assert.True(r.Read());
                    using (var tr = writing.BeginTransaction())
                    {
                        var cmd = new SqlCeCommand("INSERT INTO [T] (PK) VALUES (@pk)", writing, tr);
                        cmd.Parameters.AddWithValue("@pk", Guid.NewGuid());
                        cmd.ExecuteNonQuery();
                        tr.Commit();
                    }
                }
                // After the reader closes, the reading connection sees its own row and the row
                // committed by the other connection.
                Assert.Equal(2, Scalar(reading, "SELECT COUNT(*) FROM [T]"));
            }
        }

        [Fact]
        public void MissingOrBrokenFilesAreRefused()
        {
            // The file does not exist yet, so Open must throw rather than create it.
            Assert.Throws<SqlCeException>(() => new SqlCeConnection(Cs).Open());
            // 200 bytes of text are not a database: Verify must report false, and CreateDatabase
            // must refuse because the file already exists.
            File.WriteAllText(file, new string('x', 200));
            Assert.False(new SqlCeEngine(Cs).Verify());
            Assert.Throws<SqlCeException>(() => new SqlCeEngine(Cs).CreateDatabase());
        }
    }
}
