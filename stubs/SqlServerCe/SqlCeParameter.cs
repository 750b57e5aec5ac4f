// Replaces System.Data.SqlServerCe.SqlCeParameter and SqlCeParameterCollection (SQL Server Compact): the values are
// bound to the SQLite statement by SqlCeCommand.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter, ICloneable
    {
        private string name = "";
        private object value;
        private DbType dbType = DbType.String;
        private bool typeSet;

        public SqlCeParameter() { }
        public SqlCeParameter(string name, object value) { ParameterName = name; Value = value; }
        public SqlCeParameter(string name, SqlDbType type) { ParameterName = name; SqlDbType = type; }
        public SqlCeParameter(string name, SqlDbType type, int size) : this(name, type) { Size = size; }
        public SqlCeParameter(string name, SqlDbType type, int size, string sourceColumn) : this(name, type, size) { SourceColumn = sourceColumn; }

        public override DbType DbType
        {
            get { return typeSet || value == null ? dbType : Infer(value); }
            set { dbType = value; typeSet = true; }
        }

        /// <summary>
        /// SqlDbType has no store of its own and is kept only through DbType. A type that has no
        /// DbType of its own reads back as another type: Money and SmallMoney read back as Decimal,
        /// Image, Binary and Timestamp as VarBinary, and Date or SmallDateTime as DateTime. Types
        /// the setter does not list, such as NText or NChar, read back as NVarChar. The SQL Server
        /// Compact class returns the SqlDbType that was set.
        /// </summary>
        public SqlDbType SqlDbType
        {
            get
            {
                switch (DbType)
                {
                    case DbType.Guid: return SqlDbType.UniqueIdentifier;
                    case DbType.Int32: return SqlDbType.Int;
                    case DbType.Int64: return SqlDbType.BigInt;
                    case DbType.Int16: return SqlDbType.SmallInt;
                    case DbType.Byte: return SqlDbType.TinyInt;
                    case DbType.Boolean: return SqlDbType.Bit;
                    case DbType.DateTime: return SqlDbType.DateTime;
                    case DbType.Double: return SqlDbType.Float;
                    case DbType.Single: return SqlDbType.Real;
                    case DbType.Decimal: return SqlDbType.Decimal;
                    case DbType.Binary: return SqlDbType.VarBinary;
                    default: return SqlDbType.NVarChar;
                }
            }
            set
            {
                switch (value)
                {
                    case SqlDbType.UniqueIdentifier: DbType = DbType.Guid; break;
                    case SqlDbType.Int: DbType = DbType.Int32; break;
                    case SqlDbType.BigInt: DbType = DbType.Int64; break;
                    case SqlDbType.SmallInt: DbType = DbType.Int16; break;
                    case SqlDbType.TinyInt: DbType = DbType.Byte; break;
                    case SqlDbType.Bit: DbType = DbType.Boolean; break;
                    case SqlDbType.DateTime: case SqlDbType.SmallDateTime: case SqlDbType.Date: case SqlDbType.DateTime2: DbType = DbType.DateTime; break;
                    case SqlDbType.Float: DbType = DbType.Double; break;
                    case SqlDbType.Real: DbType = DbType.Single; break;
                    case SqlDbType.Decimal: case SqlDbType.Money: case SqlDbType.SmallMoney: DbType = DbType.Decimal; break;
                    case SqlDbType.Image: case SqlDbType.VarBinary: case SqlDbType.Binary: case SqlDbType.Timestamp: DbType = DbType.Binary; break;
                    default: DbType = DbType.String; break;
                }
            }
        }

        private static DbType Infer(object v)
        {
            switch (Type.GetTypeCode(v.GetType()))
            {
                case TypeCode.Boolean: return DbType.Boolean;
                case TypeCode.Byte: return DbType.Byte;
                case TypeCode.Int16: return DbType.Int16;
                case TypeCode.Int32: return DbType.Int32;
                case TypeCode.Int64: return DbType.Int64;
                case TypeCode.Single: return DbType.Single;
                case TypeCode.Double: return DbType.Double;
                case TypeCode.Decimal: return DbType.Decimal;
                case TypeCode.DateTime: return DbType.DateTime;
            }
            if (v is Guid) return DbType.Guid;
            if (v is byte[]) return DbType.Binary;
            return DbType.String;
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get { return name; } set { name = value ?? ""; } }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get { return value; } set { this.value = value; } }
        public new byte Precision { get; set; }
        public new byte Scale { get; set; }
        public override void ResetDbType() { typeSet = false; dbType = DbType.String; }

        public object Clone()
        {
            return new SqlCeParameter
            {
                name = name, value = value, dbType = dbType, typeSet = typeSet, Direction = Direction, IsNullable = IsNullable,
                Size = Size, SourceColumn = SourceColumn, SourceColumnNullMapping = SourceColumnNullMapping, SourceVersion = SourceVersion,
                Precision = Precision, Scale = Scale
            };
        }

        public override string ToString() { return name; }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> items = new List<SqlCeParameter>();

        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return items; } }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }

        public new SqlCeParameter this[int index] { get { return items[index]; } set { items[index] = value; } }
        public new SqlCeParameter this[string name] { get { return items[IndexOfChecked(name)]; } set { items[IndexOfChecked(name)] = value; } }

        public SqlCeParameter Add(SqlCeParameter p) { items.Add(p); return p; }
        public SqlCeParameter Add(string name, object value) { return Add(new SqlCeParameter(name, value)); }
        public SqlCeParameter Add(string name, SqlDbType type) { return Add(new SqlCeParameter(name, type)); }
        public SqlCeParameter Add(string name, SqlDbType type, int size) { return Add(new SqlCeParameter(name, type, size)); }
        public SqlCeParameter AddWithValue(string name, object value) { return Add(new SqlCeParameter(name, value ?? DBNull.Value)); }

        public override int Add(object value) { items.Add((SqlCeParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object o in values) Add(o); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value as SqlCeParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf(value as SqlCeParameter); }
        public override int IndexOf(string parameterName)
        {
            string n = (parameterName ?? "").TrimStart('@');
            return items.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), n, StringComparison.OrdinalIgnoreCase));
        }
        public override void Insert(int index, object value) { items.Insert(index, (SqlCeParameter)value); }
        public override void Remove(object value) { items.Remove(value as SqlCeParameter); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOfChecked(parameterName)); }

        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOfChecked(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (SqlCeParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOfChecked(parameterName)] = (SqlCeParameter)value; }

        private int IndexOfChecked(string name)
        {
            int i = IndexOf(name);
            if (i < 0) throw new IndexOutOfRangeException("No parameter named " + name + ".");
            return i;
        }
    }
}
