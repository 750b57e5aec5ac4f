using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.WinCan.Business;

namespace TORLATIX.WinCan.Standards
{
    /// <summary>A profile of a catalog: the name format and the list classes it offers.</summary>
    public class CatalogProfile
    {
        public CatalogProfile(Catalog catalog, string key, string format)
        {
            Catalog = catalog;
            Key = key;
            Format = format;
        }

        public Catalog Catalog { get; }
        public string Key { get; }
        public string Name => Key;
        public string Format { get; }

        /// <summary>The data dictionary columns of the profile's catalog with the group each belongs to.</summary>
        public List<ProfileColumn> Columns()
        {
            TORLATIX.WinCan.Database.Database db = Catalog?.Database;
            if (db == null) return new List<ProfileColumn>();
            return db.Entity.COL.ToList().Select(c => new ProfileColumn(
                Convert.ToString(c.GetValue("COLM_Key")) ?? "",
                new ColumnGroup(Convert.ToString(c.GetValue("COLM_Group")) ?? ""))).ToList();
        }

        /// <summary>A column of the catalog's data dictionary.</summary>
        public class ProfileColumn
        {
            public ProfileColumn(string key, ColumnGroup group)
            {
                Key = key;
                TheGroup = group;
            }

            public string Key { get; }
            public ColumnGroup TheGroup { get; }
        }

        /// <summary>A group of data dictionary columns.</summary>
        public class ColumnGroup
        {
            public ColumnGroup(string name)
            {
                Name = name;
            }

            public string Name { get; }
        }

        /// <summary>The list classes of the profile's catalog.</summary>
        public List<ListClass> ListClasses()
        {
            TORLATIX.WinCan.Database.Database db = Catalog?.Database;
            if (db == null) return new List<ListClass>();
            return db.Entity.LC.ToList().Select(lc => new ListClass(db, lc)).ToList();
        }
    }
}
