using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace TORLATIX.WinCan
{
    /// <summary>Tables of a database kept in memory: handed in ready (PresetDataTable) or read whole on first use.</summary>
    public abstract class TableCache
    {
        private readonly Dictionary<string, DataTable> m_tables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);

        protected abstract DbConnection Connection { get; }

        /// <summary>Takes every table of the set as cached (by table name).</summary>
        public void PresetDataTable(DataSet tables)
        {
            if (tables == null) return;
            foreach (DataTable t in tables.Tables) PresetDataTable(t);
        }

        public void PresetDataTable(DataTable table)
        {
            if (table != null && !string.IsNullOrEmpty(table.TableName)) m_tables[table.TableName] = table;
        }

        /// <summary>The cached table; read from the database when it is not cached yet (an empty table when the database has none).</summary>
        public DataTable GetDataTable(string name)
        {
            DataTable table;
            if (m_tables.TryGetValue(name, out table)) return table;
            table = new DataTable(name);
            DbConnection con = Connection;
            if (con != null)
            {
                bool wasOpen = con.State == ConnectionState.Open;
                try
                {
                    if (!wasOpen) con.Open();
                    using (DbCommand cmd = con.CreateCommand())
                    {
                        cmd.CommandText = "SELECT * FROM [" + name.Replace("]", "]]") + "]";
                        using (DbDataReader reader = cmd.ExecuteReader()) table.Load(reader);
                    }
                }
                catch (DbException)
                {
                    // no such table: it stays empty
                }
                finally
                {
                    if (!wasOpen) con.Close();
                }
            }
            m_tables[name] = table;
            return table;
        }

        /// <summary>True when the table has a column of that name.</summary>
        public bool FieldExists(string table, string field)
        {
            if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(field)) return false;
            return GetDataTable(table).Columns.Contains(field);
        }

        protected static T Field<T>(DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column) || row.IsNull(column)) return default(T);
            object v = row[column];
            Type t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (t == typeof(Guid)) return (T)(object)(v is Guid ? (Guid)v : new Guid(Convert.ToString(v)));
            return (T)Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
