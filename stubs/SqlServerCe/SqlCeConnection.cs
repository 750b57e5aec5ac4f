// Replaces System.Data.SqlServerCe.SqlCeConnection (SQL Server Compact): the .sdf file named by the
// connection string is a SQLite file, opened through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection, ICloneable
    {
        static SqlCeConnection() { SqlCeProviderFactory.Register(); }

        private string connectionString = "";
        private SqliteConnection inner;

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        internal SqliteConnection Inner { get { return inner; } }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                if (State != ConnectionState.Closed) throw new InvalidOperationException("The connection is open.");
                connectionString = value ?? "";
            }
        }

        public override string DataSource { get { return FilePath(connectionString); } }
        public override string Database { get { return DataSource; } }
        /// <summary>
        /// This stub always returns this fixed value, whatever file is open; SQL Server Compact
        /// reports the version of the engine that is loaded.
        /// </summary>
        public override string ServerVersion { get { return "4.0.8876.1"; } }
        public override ConnectionState State { get { return inner == null ? ConnectionState.Closed : inner.State; } }
        protected override DbProviderFactory DbProviderFactory { get { return SqlCeProviderFactory.Instance; } }

        // The file named by "Data Source" (also "DataSource", "File Name"), with |DataDirectory| and backslashes resolved.
        internal static string FilePath(string connectionString)
        {
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString ?? "" };
            object v = null;
            foreach (var key in new[] { "Data Source", "DataSource", "File Name", "data source" })
                if (b.TryGetValue(key, out v)) break;
            string path = v as string ?? "";
            if (path.Contains("|DataDirectory|"))
            {
                string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
                path = path.Replace("|DataDirectory|", dir.TrimEnd('\\', '/') + Path.DirectorySeparatorChar);
            }
            if (Path.DirectorySeparatorChar == '/') path = path.Replace('\\', '/');
            return path;
        }

        // Write-ahead log: readers on one connection don't block writers on another, as in SQL Server Compact.
        internal static string SqliteConnectionString(string path)
        {
            return "Data Source=" + path + ";Version=3;BinaryGUID=False;Journal Mode=WAL";
        }

        public override void Open()
        {
            if (State == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            string path = FilePath(connectionString);
            if (path == "" || !File.Exists(path))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]", 25046);
            try { inner = OpenSqlite(SqliteConnectionString(path)); }
            catch (SqliteException)
            {
                // A file that can't take the write-ahead log (read-only) opens in its own journal mode.
                try { inner = OpenSqlite(SqliteConnectionString(path).Replace("Journal Mode=WAL", "Journal Mode=Default")); }
                catch (SqliteException e) { throw new SqlCeException(e.Message, 25017, e); }
            }
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        private static SqliteConnection OpenSqlite(string cs)
        {
            var c = new SqliteConnection(cs);
            try { c.Open(); return c; }
            catch { c.Dispose(); throw; }
        }

        public override void Close()
        {
            if (inner == null) return;
            inner.Close();
            inner.Dispose();
            inner = null;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        public new SqlCeTransaction BeginTransaction() { return (SqlCeTransaction)BeginDbTransaction(IsolationLevel.ReadCommitted); }
        public new SqlCeTransaction BeginTransaction(IsolationLevel level) { return (SqlCeTransaction)BeginDbTransaction(level); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (inner == null) throw new InvalidOperationException("The connection is not open.");
            // The requested isolation level is ignored in this stub and the SQLite transaction
            // keeps its own locking, while SQL Server Compact applies the level it is given.
            return new SqlCeTransaction(this, inner.BeginTransaction());
        }

        public new SqlCeCommand CreateCommand() { return new SqlCeCommand(null, this); }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        public object Clone() { return new SqlCeConnection(connectionString); }

        public override DataTable GetSchema() { return GetSchema("MetaDataCollections"); }
        public override DataTable GetSchema(string collectionName) { return GetSchema(collectionName, new string[0]); }

        // "Tables" lists the user tables as SQL Server Compact does (TABLE_NAME, TABLE_TYPE = "TABLE"); "Columns" and
        // "ColumnsAndProperties" their columns.
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            if (inner == null) throw new InvalidOperationException("The connection is not open.");
            string restriction = restrictionValues != null && restrictionValues.Length > 2 ? restrictionValues[2] : null;
            switch ((collectionName ?? "").ToUpperInvariant())
            {
                case "TABLES":
                {
                    var t = new DataTable("Tables");
                    foreach (var c in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE", "TABLE_GUID", "DESCRIPTION", "TABLE_PROPID", "DATE_CREATED", "DATE_MODIFIED" })
                        t.Columns.Add(c, typeof(string));
                    foreach (string name in TableNames())
                        if (restriction == null || string.Equals(restriction, name, StringComparison.OrdinalIgnoreCase))
                            t.Rows.Add(null, null, name, "TABLE", null, null, null, null, null);
                    return t;
                }
                case "COLUMNS":
                case "COLUMNSANDPROPERTIES":
                {
                    var t = new DataTable("Columns");
                    t.Columns.Add("TABLE_NAME", typeof(string));
                    t.Columns.Add("COLUMN_NAME", typeof(string));
                    t.Columns.Add("ORDINAL_POSITION", typeof(int));
                    t.Columns.Add("DATA_TYPE", typeof(string));
                    t.Columns.Add("IS_NULLABLE", typeof(string));
                    foreach (string table in TableNames())
                    {
                        if (restriction != null && !string.Equals(restriction, table, StringComparison.OrdinalIgnoreCase)) continue;
                        using (var cmd = inner.CreateCommand())
                        {
                            cmd.CommandText = "PRAGMA table_info([" + table + "])";
                            using (var r = cmd.ExecuteReader())
                                while (r.Read())
                                    t.Rows.Add(table, r.GetString(1), Convert.ToInt32(r.GetValue(0)) + 1, Convert.ToString(r.GetValue(2)), Convert.ToInt32(r.GetValue(3)) != 0 ? "NO" : "YES");
                        }
                    }
                    return t;
                }
                default:
                    return inner.GetSchema(collectionName, restrictionValues);
            }
        }

        private string[] TableNames()
        {
            var names = new System.Collections.Generic.List<string>();
            using (var cmd = inner.CreateCommand())
            {
                cmd.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%' ORDER BY name";
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) names.Add(r.GetString(0));
            }
            return names.ToArray();
        }
    }
}
