// Replaces System.Data.SqlServerCe.SqlCeCommand (SQL Server Compact): runs the command on the SQLite file through
// Mono.Data.Sqlite, translating the SQL Server Compact dialect of the given text (TOP, GETDATE(), N'..', ...).
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand, ICloneable
    {
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        private string commandText = "";

        // Set by the EF provider: the text is already SQLite, and the reader converts each column to these types.
        internal bool IsStoreSql;
        internal Type[] ResultTypes;

        public SqlCeCommand() { CommandType = CommandType.Text; }
        public SqlCeCommand(string commandText) : this() { CommandText = commandText; }
        public SqlCeCommand(string commandText, SqlCeConnection connection) : this(commandText) { this.connection = connection; }
        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction) : this(commandText, connection) { this.transaction = transaction; }

        public override string CommandText { get { return commandText; } set { commandText = value ?? ""; } }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeConnection Connection { get { return connection; } set { connection = value; } }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (SqlCeConnection)value; } }
        public new SqlCeTransaction Transaction { get { return transaction; } set { transaction = value; } }
        protected override DbTransaction DbTransaction { get { return transaction; } set { transaction = (SqlCeTransaction)value; } }
        public new SqlCeParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        public new SqlCeParameter CreateParameter() { return new SqlCeParameter(); }
        protected override DbParameter CreateDbParameter() { return CreateParameter(); }

        public override void Cancel() { }
        public override void Prepare() { }

        public object Clone()
        {
            var c = new SqlCeCommand(commandText, connection, transaction)
            {
                CommandType = CommandType, CommandTimeout = CommandTimeout, UpdatedRowSource = UpdatedRowSource,
                IsStoreSql = IsStoreSql, ResultTypes = ResultTypes
            };
            foreach (SqlCeParameter p in parameters) c.parameters.Add((SqlCeParameter)p.Clone());
            return c;
        }

        private SqliteCommand Build()
        {
            if (connection == null) throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
            if (connection.State != ConnectionState.Open) throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
            // TableDirect runs as a plain SELECT * over the named table in this stub, while SQL
            // Server Compact opens the base table for direct access.
            string sql = CommandType == CommandType.TableDirect ? "SELECT * FROM [" + commandText.Trim('[', ']', ' ') + "]"
                : IsStoreSql ? commandText : Translate(commandText);
            var cmd = connection.Inner.CreateCommand();
            cmd.CommandText = sql;
            if (transaction != null) cmd.Transaction = transaction.Inner;
            foreach (SqlCeParameter p in parameters)
            {
                if (p.Direction == ParameterDirection.ReturnValue) continue;
                string name = p.ParameterName ?? "";
                if (name.Length == 0 || (name[0] != '@' && name[0] != ':' && name[0] != '$')) name = "@" + name;
                cmd.Parameters.Add(new SqliteParameter(name, StoreValue(p.Value)));
            }
            return cmd;
        }

        // The value as SQLite keeps it: Guids and dates as text in one format, booleans as 1/0.
        internal static object StoreValue(object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is Guid) return ((Guid)v).ToString("D");
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (v is DateTimeOffset) return ((DateTimeOffset)v).DateTime.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (v is TimeSpan) return ((TimeSpan)v).ToString("c", CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? 1L : 0L;
            // Decimals are stored as doubles here, so digits beyond double precision are rounded,
            // unlike the exact numeric type of SQL Server Compact.
            if (v is decimal) return (double)(decimal)v;
            if (v is char) return v.ToString();
            if (v is Enum) return Convert.ToInt64(v, CultureInfo.InvariantCulture);
            return v;
        }

        public override int ExecuteNonQuery()
        {
            using (var cmd = Build())
            {
                // Every SQLite failure surfaces as SqlCeException with the same fixed number 25000
                // in this stub, whereas SQL Server Compact reports a number specific to the error.
                try { return cmd.ExecuteNonQuery(); }
                catch (SqliteException e) { throw new SqlCeException(e.Message, 25000, e); }
            }
        }

        public override object ExecuteScalar()
        {
            using (var r = ExecuteReader())
            {
                if (!r.Read() || r.FieldCount == 0) return null;
                return r.GetValue(0);
            }
        }

        public new SqlCeDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior) { return (SqlCeDataReader)ExecuteDbDataReader(behavior); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var cmd = Build();
            try
            {
                var r = cmd.ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
                return new SqlCeDataReader(r, cmd, ResultTypes, (behavior & CommandBehavior.CloseConnection) != 0 ? connection : null);
            }
            catch (SqliteException e) { cmd.Dispose(); throw new SqlCeException(e.Message, 25000, e); }
        }

        // SQL Server Compact text to SQLite: text inside quotes and brackets stays as it is.
        public static string Translate(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql;
            var sb = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                int q = sql.IndexOfAny(new[] { '\'', '[', '"' }, i);
                if (q < 0) q = sql.Length;
                bool national = q < sql.Length && sql[q] == '\'' && q > i && (sql[q - 1] == 'N' || sql[q - 1] == 'n') && (q == 1 || !IsWordChar(sql[q - 2]));
                string plain = sql.Substring(i, (national ? q - 1 : q) - i);
                sb.Append(TranslatePlain(plain));
                if (q >= sql.Length) break;
                char close = sql[q] == '[' ? ']' : sql[q];
                int end = q + 1;
                while (end < sql.Length)
                {
                    if (sql[end] == close)
                    {
                        if (close != ']' && end + 1 < sql.Length && sql[end + 1] == close) { end += 2; continue; }
                        break;
                    }
                    end++;
                }
                end = Math.Min(end, sql.Length - 1);
                sb.Append(sql, q, end - q + 1);
                i = end + 1;
            }
            string result = sb.ToString();
            // DELETE without FROM (DELETE [T] WHERE ...) gets its FROM.
            result = Regex.Replace(result, @"^(\s*DELETE)(?>\s+)(?!FROM\b)", "$1 FROM ", RegexOptions.IgnoreCase);
            // TOP n of the outer SELECT becomes LIMIT n at the end.
            var top = Regex.Match(result, @"^\s*SELECT\s+(DISTINCT\s+)?TOP\s*\(?\s*(\d+)\s*\)?\s", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                string head = "SELECT " + top.Groups[1].Value;
                string rest = result.Substring(top.Length).TrimEnd().TrimEnd(';');
                result = head + rest + " LIMIT " + top.Groups[2].Value;
            }
            return result;
        }

        private static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '@'; }

        private static readonly Regex[] patterns =
        {
            new Regex(@"\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase),
            new Regex(@"\bGETUTCDATE\s*\(\s*\)", RegexOptions.IgnoreCase),
            new Regex(@"\bNEWID\s*\(\s*\)", RegexOptions.IgnoreCase),
            new Regex(@"\bISNULL\s*\(", RegexOptions.IgnoreCase),
            new Regex(@"\bLEN\s*\(", RegexOptions.IgnoreCase),
            new Regex(@"@@IDENTITY\b", RegexOptions.IgnoreCase),
            new Regex(@"\bdbo\.", RegexOptions.IgnoreCase),
            new Regex(@"\bCONVERT\s*\(\s*([A-Za-z0-9]+)(\s*\(\s*(\d+|max)(\s*,\s*\d+)?\s*\))?\s*,", RegexOptions.IgnoreCase),
            new Regex(@"\b(DATEADD|DATEDIFF|DATEPART)\s*\(\s*([A-Za-z]+)\s*,", RegexOptions.IgnoreCase),
        };
        private static readonly string[] replacements =
        {
            "strftime('%Y-%m-%d %H:%M:%f','now','localtime')",
            "strftime('%Y-%m-%d %H:%M:%f','now')",
            "lower(hex(randomblob(4))||'-'||hex(randomblob(2))||'-4'||substr(hex(randomblob(2)),2)||'-'||substr('89ab',1+(abs(random())%4),1)||substr(hex(randomblob(2)),2)||'-'||hex(randomblob(6)))",
            "IFNULL(",
            "LENGTH(",
            "last_insert_rowid()",
            "",
            "SQLCE_CONVERT('$1', ",
            "SQLCE_$1('$2', ",
        };

        private static string TranslatePlain(string s)
        {
            for (int k = 0; k < patterns.Length; k++) s = patterns[k].Replace(s, replacements[k]);
            return s;
        }
    }
}
