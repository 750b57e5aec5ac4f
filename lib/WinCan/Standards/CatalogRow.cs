using System;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Standards
{
    /// <summary>The catalog's own row (CATALOG record) seen by its key; a Catalog casts to it.</summary>
    public class CatalogRow
    {
        public CatalogRow(Catalog catalog)
        {
            Catalog = catalog;
        }

        public Catalog Catalog { get; }

        public CATALOG Data => Catalog?.Data;

        /// <summary>The catalog's primary key.</summary>
        public Guid Key => Catalog == null ? Guid.Empty : Catalog.PrimaryKey;

        public static explicit operator CatalogRow(Catalog catalog) => catalog == null ? null : new CatalogRow(catalog);
    }
}
