// Replaces System.Data.SqlServerCe.SqlCeDataReader (SQL Server Compact): reads a Mono.Data.Sqlite result and hands
// each value back in the type the column declares (or, for the EF provider, the type the command tree expects).
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner;
        private readonly SqliteCommand command;
        private readonly Type[] types;
        private readonly SqlCeConnection closeWith;

        internal SqlCeDataReader(SqliteDataReader inner, SqliteCommand command, Type[] types, SqlCeConnection closeWith)
        {
            this.inner = inner; this.command = command; this.types = types; this.closeWith = closeWith;
        }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override bool Read() { return inner.Read(); }
        public override bool NextResult() { return inner.NextResult(); }
        public override void Close()
        {
            if (inner.IsClosed) return;
            inner.Close();
            command.Dispose();
            if (closeWith != null) closeWith.Close();
        }
        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }

        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override DataTable GetSchemaTable()
        {
            var t = inner.GetSchemaTable();
            if (t != null && types == null && t.Columns.Contains("DataType"))
                for (int i = 0; i < t.Rows.Count && i < FieldCount; i++)
                    if (Undeclared(i) && (Type)t.Rows[i]["DataType"] == typeof(long)) t.Rows[i]["DataType"] = typeof(int);
            return t;
        }

        // A computed column (COUNT(*), MAX(col), ...) has no declared type in SQLite; SQL Server Compact types it
        // after its column: whole numbers as int, and text in the stored date or Guid format as those.
        private bool Undeclared(int ordinal) { return string.IsNullOrEmpty(inner.GetDataTypeName(ordinal)); }

        private static readonly System.Text.RegularExpressions.Regex storedDate = new System.Text.RegularExpressions.Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d{1,7})?$");
        private static readonly System.Text.RegularExpressions.Regex storedGuid = new System.Text.RegularExpressions.Regex(@"^[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}$");

        private static object Computed(object v)
        {
            if (v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue) return (int)(long)v;
            var s = v as string;
            if (s != null && s.Length >= 19 && s.Length <= 27 && storedDate.IsMatch(s)) return ParseDate(s);
            if (s != null && s.Length == 36 && storedGuid.IsMatch(s)) return Guid.Parse(s);
            return v;
        }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        public override Type GetFieldType(int ordinal)
        {
            if (types != null && ordinal < types.Length && types[ordinal] != null) return types[ordinal];
            var t = inner.GetFieldType(ordinal);
            return t == typeof(long) && types == null && Undeclared(ordinal) ? typeof(int) : t;
        }

        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }

        public override object GetValue(int ordinal)
        {
            if (inner.IsDBNull(ordinal)) return DBNull.Value;
            object v;
            try { v = inner.GetValue(ordinal); }
            catch (FormatException) { v = inner.GetString(ordinal); }
            if (types == null) return Undeclared(ordinal) ? Computed(v) : v;
            Type want = ordinal < types.Length ? types[ordinal] : null;
            return want == null ? v : To(v, want);
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        // Converts what SQLite holds (Int64, Double, String, byte[]) to the type wanted.
        internal static object To(object v, Type t)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(object) || t.IsInstanceOfType(v)) return v;
            if (t == typeof(Guid))
            {
                if (v is byte[] && ((byte[])v).Length == 16) return new Guid((byte[])v);
                return Guid.Parse(v.ToString());
            }
            if (t == typeof(DateTime)) return v is string ? ParseDate((string)v) : Convert.ToDateTime(v, CultureInfo.InvariantCulture);
            if (t == typeof(DateTimeOffset)) return new DateTimeOffset((DateTime)To(v, typeof(DateTime)));
            if (t == typeof(TimeSpan)) return TimeSpan.Parse(v.ToString(), CultureInfo.InvariantCulture);
            if (t == typeof(bool))
            {
                if (v is string) { var s = (string)v; return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase); }
                return Convert.ToInt64(v, CultureInfo.InvariantCulture) != 0;
            }
            if (t == typeof(string))
            {
                if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                if (v is byte[]) return System.Text.Encoding.UTF8.GetString((byte[])v);
                return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
            if (t == typeof(byte[])) return v is string ? System.Text.Encoding.UTF8.GetBytes((string)v) : v;
            if (v is Guid || v is DateTime) v = To(v, typeof(string));
            return Convert.ChangeType(v is bool ? ((bool)v ? 1 : 0) : v, t, CultureInfo.InvariantCulture);
        }

        private static readonly string[] dateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK", "yyyyMMddHHmmss"
        };

        internal static DateTime ParseDate(string s)
        {
            DateTime d;
            if (DateTime.TryParseExact(s, dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            return DateTime.Parse(s, CultureInfo.InvariantCulture);
        }

        private T Get<T>(int ordinal) { return (T)To(GetValue(ordinal), typeof(T)); }

        public override bool GetBoolean(int ordinal) { return Get<bool>(ordinal); }
        public override byte GetByte(int ordinal) { return Get<byte>(ordinal); }
        public override char GetChar(int ordinal) { return GetString(ordinal)[0]; }
        public override DateTime GetDateTime(int ordinal) { return Get<DateTime>(ordinal); }
        public override decimal GetDecimal(int ordinal) { return Get<decimal>(ordinal); }
        public override double GetDouble(int ordinal) { return Get<double>(ordinal); }
        public override float GetFloat(int ordinal) { return Get<float>(ordinal); }
        public override Guid GetGuid(int ordinal) { return Get<Guid>(ordinal); }
        public override short GetInt16(int ordinal) { return Get<short>(ordinal); }
        public override int GetInt32(int ordinal) { return Get<int>(ordinal); }
        public override long GetInt64(int ordinal) { return Get<long>(ordinal); }
        public override string GetString(int ordinal) { return Get<string>(ordinal); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var b = Get<byte[]>(ordinal);
            if (buffer == null) return b.Length;
            int n = (int)Math.Max(0, Math.Min(length, b.Length - dataOffset));
            Array.Copy(b, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            var s = GetString(ordinal);
            if (buffer == null) return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - dataOffset));
            s.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }
    }
}
