using System;
using System.Data.Objects.DataClasses;
using System.Linq;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    internal static class ColumnCopy
    {
        /// <summary>A detached copy of an entity: every scalar property but the key, which gets a new Guid.</summary>
        public static T Clone<T>(T source) where T : EntityObject, new()
        {
            var copy = new T();
            foreach (var p in typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (!(t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(Guid) || t == typeof(byte[]))) continue;
                if (p.Name == "PrimaryKey") continue;
                p.SetValue(copy, p.GetValue(source, null), null);
            }
            var pk = typeof(T).GetProperty("COL_PK");
            if (pk != null) pk.SetValue(copy, Guid.NewGuid(), null);
            return copy;
        }
    }

    /// <summary>A project column of a template (USRCOL).</summary>
    public class UserColumn : BaseObjects
    {
        public UserColumn(TORLATIX.WinCan.Database.Database db, USRCOL record) : base(db, record) { }

        public USRCOL Data => (USRCOL)Record;

        /// <summary>True when the column record exists in the database (not a new one, added or not).</summary>
        public bool Found => IsFound(this) && Record.EntityState != System.Data.EntityState.Detached && Record.EntityState != System.Data.EntityState.Added;

        /// <summary>A new, not yet stored column with the values of this one; template set when given (a Guid).</summary>
        public BaseObjects Copy(object template)
        {
            if (Data == null) return new UserColumn(Database, null);
            USRCOL copy = ColumnCopy.Clone(Data);
            return new UserColumn(Database, copy);
        }

        /// <summary>The value list of the column: the list entries named by its data source.</summary>
        public USRLIST[] GetWorkingList(TORLATIX.WinCan.Database.SystemDatabase systemDatabase)
        {
            if (Data == null || string.IsNullOrEmpty(Data.COL_DataSource)) return new USRLIST[0];
            var db = Database ?? (TORLATIX.WinCan.Database.Database)systemDatabase;
            if (db == null) return new USRLIST[0];
            string source = Data.COL_DataSource;
            return db.Entity.USRLIST.Where(l => l.LI_List == source).ToArray();
        }
    }

    /// <summary>A system column of a template (SYSCOL).</summary>
    public class SysColumn : BaseObjects
    {
        public SysColumn(TORLATIX.WinCan.Database.Database db, SYSCOL record) : base(db, record) { }

        public SYSCOL Data => (SYSCOL)Record;

        /// <summary>True when the column record exists in the database (not a new one, added or not).</summary>
        public bool Found => IsFound(this) && Record.EntityState != System.Data.EntityState.Detached && Record.EntityState != System.Data.EntityState.Added;

        public BaseObjects Copy(object template)
        {
            if (Data == null) return new SysColumn(Database, null);
            SYSCOL copy = ColumnCopy.Clone(Data);
            if (template is Guid) copy.COL_Template_FK = (Guid)template;
            return new SysColumn(Database, copy);
        }
    }
}
