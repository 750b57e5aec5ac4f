using System;
using System.Data.Objects.DataClasses;
using System.Reflection;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>
    /// A business object: one record (entity) of a database together with the database it belongs
    /// to. Columns can be read and written by name; the record's &lt;PFX&gt;_Deleted column marks it deleted.
    /// </summary>
    public abstract partial class BaseObjects
    {
        protected BaseObjects(TORLATIX.WinCan.Database.Database db, EntityObject record)
        {
            Database = db;
            Record = record;
        }

        /// <summary>The entity wrapped by this object.</summary>
        public EntityObject Record { get; protected set; }

        /// <summary>The entity wrapped by this object (read by name by the grids).</summary>
        public EntityObject Instance => Record;

        public TORLATIX.WinCan.Database.Database Database { get; }

        /// <summary>Skip the plausibility rules when the record is saved.</summary>
        public bool BypassValidation { get; set; }

        /// <summary>Keep the sort order as given when the record is saved.</summary>
        public bool BypassSortOrder { get; set; }

        /// <summary>The record's key (&lt;PFX&gt;_PK); empty when there is no record.</summary>
        public virtual Guid PrimaryKey
        {
            get
            {
                if (Record is RecordBase_PK pk) return pk.PrimaryKey;
                object v = Column("PK")?.GetValue(Record, null);
                return v is Guid g ? g : Guid.Empty;
            }
            set
            {
                if (Record is RecordBase_PK pk) pk.PrimaryKey = value;
                else Column("PK")?.SetValue(Record, value, null);
            }
        }

        /// <summary>True when the record is marked deleted; null when it has no deleted column.</summary>
        public bool? Deleted
        {
            get
            {
                PropertyInfo p = Column("Deleted");
                if (p == null) return null;
                object v = p.GetValue(Record, null);
                if (v == null) return false;
                if (v is bool b) return b;
                return true;
            }
        }

        /// <summary>True when the record's &lt;PFX&gt;_Deleted column marks it deleted (a date, or true).</summary>
        internal static bool IsDeletedRecord(object record)
        {
            if (record == null) return false;
            foreach (PropertyInfo p in record.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.Name.EndsWith("_Deleted", StringComparison.Ordinal) || p.Name.StartsWith("V_", StringComparison.Ordinal)) continue;
                object v = p.GetValue(record, null);
                return v != null && !(v is bool b && !b);
            }
            return false;
        }

        /// <summary>Marks the record deleted in its &lt;PFX&gt;_Deleted column (date or flag); false when it has none.</summary>
        internal static bool MarkDeletedRecord(object record)
        {
            foreach (PropertyInfo p in record.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.Name.EndsWith("_Deleted", StringComparison.Ordinal) || p.Name.StartsWith("V_", StringComparison.Ordinal) || !p.CanWrite) continue;
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (t == typeof(DateTime)) p.SetValue(record, DateTime.Now, null);
                else if (t == typeof(bool)) p.SetValue(record, true, null);
                else continue;
                return true;
            }
            return false;
        }

        /// <summary>A column of the record by its full name (OBS_Distance) or by the part after the prefix (Distance, VX_Distance).</summary>
        public object this[string column]
        {
            get
            {
                PropertyInfo p = FindColumn(column);
                return p == null ? null : p.GetValue(Record, null);
            }
            set
            {
                PropertyInfo p = FindColumn(column);
                if (p == null) throw new ArgumentException("No column " + column + " in " + (Record == null ? "null" : Record.GetType().Name), nameof(column));
                p.SetValue(Record, RecordBase.ConvertTo(value, p.PropertyType), null);
            }
        }

        /// <summary>True while the record is not in a database yet (Insert adds it, Update saves a known one).</summary>
        public bool Insertable => Record != null && Record.EntityState == System.Data.EntityState.Detached;

        /// <summary>The object stands for a record.</summary>
        public bool Found => IsFound(this);

        /// <summary>The object stands for a record (false for null); one of a database only once the database holds it (a new one is not found until inserted).</summary>
        public static bool IsFound(BaseObjects obj) => obj != null && obj.Record != null && (obj.Database == null || obj.Record.EntityState != System.Data.EntityState.Detached);

        /// <summary>The object stands for a record that is not deleted (false for null).</summary>
        public static bool IsValid(BaseObjects obj) => obj != null && obj.Record != null && obj.Deleted != true;

        private PropertyInfo FindColumn(string column)
        {
            if (Record == null || string.IsNullOrEmpty(column)) return null;
            // VX_<name> stands for the record's own prefix (the catalog save reads VX_CHANGENAME of every table)
            return TORLATIX.WinCan.Data.EF.RecordBase.ColumnOf(Record.GetType(), column) ?? Column(column.StartsWith("VX_", StringComparison.Ordinal) ? column.Substring(3) : column);
        }

        /// <summary>The record's column named &lt;PFX&gt;_suffix, whatever its prefix.</summary>
        private PropertyInfo Column(string suffix)
        {
            if (Record == null) return null;
            foreach (PropertyInfo p in Record.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                int i = p.Name.IndexOf('_');
                if (i > 0 && !p.Name.StartsWith("V_", StringComparison.Ordinal) && string.Equals(p.Name.Substring(i + 1), suffix, StringComparison.OrdinalIgnoreCase))
                    return p;
            }
            return null;
        }
    }

    /// <summary>obj.IsValid() and obj.IsFound() answer for a null object too, as their callers expect.</summary>
    public static class BaseObjectsExtensions
    {
        public static bool IsFound(this BaseObjects obj) => BaseObjects.IsFound(obj);

        public static bool IsValid(this BaseObjects obj) => BaseObjects.IsValid(obj);
    }
}
