using System;
using TORLATIX.Data;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Database
{
    /// <summary>The system database: users, project and catalog directories, templates and their columns.</summary>
    public partial class SystemDatabase : Database
    {
        public SystemDatabase(DataConnector connector) : this(connector, false) { }

        public SystemDatabase(DataConnector connector, bool createIfMissing) : base(connector, createIfMissing) { }

        protected override string SchemaName { get { return "System"; } }

        public static object Create(int option, ConnectionInfo info, string folder)
        {
            bool done = UserDatabase.CreateDatabase(info, folder, "System");
            if (done && info.IsFileDatabase)
            {
                // The catalog of observation codes that the system data names lies beside the system database.
                ConnectionInfo catalog = new ConnectionInfo(info) { DatabaseName = "Catalog.sdf" };
                catalog.ServerOrPath = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(info.FilePath));
                if (!System.IO.File.Exists(catalog.FilePath)) CatalogDatabase.Create(option, catalog, catalog.ServerOrPath);
            }
            return done;
        }
    }
}
