using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Infragistics.Win;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;

namespace TORLATIX.WinCan
{
    /// <summary>Data of a project database kept in memory for grids and lists: template columns and value lists.</summary>
    public class UserCache : TableCache
    {
        private static readonly Dictionary<UserDatabase, UserCache> s_all = new Dictionary<UserDatabase, UserCache>();

        private readonly Dictionary<string, ValueList> m_valueLists = new Dictionary<string, ValueList>(StringComparer.OrdinalIgnoreCase);

        public UserCache(UserDatabase userDatabase, SystemDatabase systemDatabase)
        {
            UserDatabase = userDatabase;
            SystemDatabase = systemDatabase;
        }

        public UserDatabase UserDatabase { get; }

        public SystemDatabase SystemDatabase { get; }

        protected override DbConnection Connection => UserDatabase?.Connector?.Connection;

        /// <summary>The cache of each project database (made on first use).</summary>
        public static Registry All { get; } = new Registry();

        public class Registry
        {
            public UserCache this[UserDatabase db] => GetInstance(db);
        }

        /// <summary>The cache of the project database, made and filled on first use.</summary>
        public static UserCache GetInstance(UserDatabase db)
        {
            if (db == null) return null;
            UserCache cache;
            lock (s_all)
            {
                if (s_all.TryGetValue(db, out cache)) return cache;
            }
            cache = new UserCache(db, Common.Application.Environment.SystemDatabase);
            cache.Fill();
            return cache;
        }

        /// <summary>Makes this the cache of its project database.</summary>
        public void Fill()
        {
            if (UserDatabase == null) return;
            lock (s_all) s_all[UserDatabase] = this;
        }

        /// <summary>The columns of a template of the project.</summary>
        public USRCOL[] GetTemplateUSRCOL(Guid templatePk)
        {
            if (UserDatabase == null) return new USRCOL[0];
            return UserDatabase.Entity.USRCOL.ToList().Where(c => templatePk.Equals(c.GetValue("COL_Template_FK"))).ToArray();
        }

        /// <summary>
        /// The value list of a data source: the types (system database) whose description names the
        /// data source, code as value and text as display text. Empty when there are none.
        /// </summary>
        public ValueList GetValueListItem(string dataSource)
        {
            ValueList list;
            if (dataSource != null && m_valueLists.TryGetValue(dataSource, out list)) return list;
            list = new ValueList();
            SystemDatabase sys = SystemDatabase ?? Common.Application.Environment.SystemDatabase;
            if (sys != null && !string.IsNullOrEmpty(dataSource))
            {
                foreach (TYPE t in sys.Entity.TYPE.Where(t => t.TYP_Description == dataSource).ToList())
                    list.ValueListItems.Add(new ValueListItem { DataValue = t.TYP_Code, DisplayText = string.IsNullOrEmpty(t.TYP_Text) ? t.TYP_Code : t.TYP_Text });
            }
            if (dataSource != null) m_valueLists[dataSource] = list;
            return list;
        }
    }
}
