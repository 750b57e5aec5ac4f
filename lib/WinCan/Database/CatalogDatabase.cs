/*
 * Opens a project's catalog database through the shared Database base with the schema name
 * "Catalog". It also creates a new one by handing the connection info and folder to
 * UserDatabase.CreateDatabase.
 */
using System;
using TORLATIX.Data;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Database
{
    /// <summary>A catalog database: observation codes and their characterisations, parameters and lists.</summary>
    public partial class CatalogDatabase : Database
    {
        public CatalogDatabase(DataConnector connector) : this(connector, false) { }

        public CatalogDatabase(DataConnector connector, bool createIfMissing) : base(connector, createIfMissing) { }

        protected override string SchemaName { get { return "Catalog"; } }

        public static object Create(int option, ConnectionInfo info, string folder)
        {
            return UserDatabase.CreateDatabase(info, folder, "Catalog");
        }
    }
}
