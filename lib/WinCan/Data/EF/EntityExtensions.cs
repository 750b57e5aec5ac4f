using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Reflection;

namespace TORLATIX.WinCan.Data.EF
{
    /// <summary>Helpers on entity collections, object sets and the rows of tables made from them.</summary>
    public static class EntityExtensions
    {
        /// <summary>The first record of the (loaded) collection that matches, or null.</summary>
        public static T Find<T>(this EntityCollection<T> records, Predicate<T> match) where T : class, IEntityWithRelationships
        {
            foreach (T r in records) if (match(r)) return r;
            return null;
        }

        /// <summary>The first record of the table that matches (read from the database), or null.</summary>
        public static T Find<T>(this ObjectSet<T> records, Predicate<T> match) where T : class
        {
            foreach (T r in records) if (match(r)) return r;
            return null;
        }

        /// <summary>A table with one column per public property of the items (their values; null as DBNull).</summary>
        public static DataTable CopyEntityObjectToDataTable<T>(this IEnumerable<T> items)
        {
            DataTable table = new DataTable(typeof(T).Name);
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0 && IsColumnType(p.PropertyType)).ToArray();
            foreach (PropertyInfo p in props)
                table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            foreach (T item in items)
            {
                DataRow row = table.NewRow();
                foreach (PropertyInfo p in props) row[p.Name] = p.GetValue(item, null) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }

        private static bool IsColumnType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(Guid) || t == typeof(byte[]);
        }

        /// <summary>The value of a column as T; default(T) when the column is missing or empty.</summary>
        public static T RField<T>(this DataRow row, string column)
        {
            if (row == null || !row.Table.Columns.Contains(column) || row.IsNull(column)) return default(T);
            return (T)RecordBase.ConvertTo(row[column], typeof(T));
        }
    
        /// <summary>
        /// Copies records into a table of a data set (made when missing): every property whose name starts with one of
        /// the prefixes becomes a column of the same name (added when missing).
        /// </summary>
        public static DataTable FillDataTableFromEntityObject<T>(this IEnumerable<T> records, DataSet dataSet, string tableName, string[] prefixes) where T : EntityObject
        {
            DataTable table = dataSet.Tables.Contains(tableName) ? dataSet.Tables[tableName] : dataSet.Tables.Add(tableName);
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0 && IsColumnType(p.PropertyType)
                            && (prefixes == null || prefixes.Length == 0 || prefixes.Any(x => p.Name.StartsWith(x, StringComparison.OrdinalIgnoreCase)))).ToArray();
            foreach (PropertyInfo p in props)
                if (!table.Columns.Contains(p.Name)) table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            if (records == null) return table;
            foreach (T r in records)
            {
                DataRow row = table.NewRow();
                foreach (PropertyInfo p in props) row[p.Name] = p.GetValue(r, null) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
