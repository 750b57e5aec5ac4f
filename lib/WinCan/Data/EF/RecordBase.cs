using System;
using System.Data.Objects.DataClasses;
using System.Reflection;

namespace TORLATIX.WinCan.Data.EF
{
    /// <summary>Base of every record of the entity model: change reporting and access to columns by name.</summary>
    [Serializable]
    public abstract class RecordBase : EntityObject
    {
        protected RelationshipManager Relationships { get { return ((IEntityWithRelationships)this).RelationshipManager; } }

        protected void SetValue<T>(ref T field, T value, string property)
        {
            ReportPropertyChanging(property);
            field = value;
            ReportPropertyChanged(property);
        }

        /// <summary>Value of a column by name (null when the record has no such column).</summary>
        public object GetValue(string column)
        {
            PropertyInfo p = ColumnOf(GetType(), column);
            return p == null ? null : p.GetValue(this, null);
        }

        /// <summary>The column of a record type by name: the exact name first, since a record can carry a column and
        /// another name differing only in case (OMM_Type, OMM_TYPE), then regardless of case.</summary>
        public static PropertyInfo ColumnOf(Type type, string column)
        {
            return type.GetProperty(column) ?? type.GetProperty(column, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        /// <summary>Sets a column by name, converting the value to the column's type. False when there is no such column.</summary>
        public bool SetValue(string column, object value)
        {
            PropertyInfo p = ColumnOf(GetType(), column);
            if (p == null || !p.CanWrite) return false;
            p.SetValue(this, ConvertTo(value, p.PropertyType), null);
            return true;
        }

        public static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull) return null;
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t.IsInstanceOfType(value)) return value;
            if (t == typeof(Guid)) return value is string ? new Guid((string)value) : (object)(Guid)value;
            if (t.IsEnum) return Enum.ToObject(t, value);
            return Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A record keyed by one Guid column (&lt;PFX&gt;_PK).</summary>
    [Serializable]
    public abstract class RecordBase_PK : RecordBase
    {
        public abstract Guid PrimaryKey { get; set; }
    }
}
