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

        /// <summary>The list classes of the profile's catalog.</summary>
        public List<ListClass> ListClasses()
        {
            TORLATIX.WinCan.Database.Database db = Catalog?.Database;
            if (db == null) return new List<ListClass>();
            return db.Entity.LC.ToList().Select(lc => new ListClass(db, lc)).ToList();
        }
    }
}
