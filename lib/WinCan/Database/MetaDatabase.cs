/*
 * Opens a project's meta database through the shared Database base with the schema name "Meta". It
 * also creates a new one by handing the connection info and folder to UserDatabase.CreateDatabase.
 */
using System;
using TORLATIX.Data;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Database
{
    /// <summary>The meta database of a project (its catalogs and templates in use).</summary>
    public partial class MetaDatabase : Database
    {
        public MetaDatabase(DataConnector connector) : this(connector, false) { }

        public MetaDatabase(DataConnector connector, bool createIfMissing) : base(connector, createIfMissing) { }

        protected override string SchemaName { get { return "Meta"; } }

        public static object Create(int option, ConnectionInfo info, string folder)
        {
            return UserDatabase.CreateDatabase(info, folder, "Meta");
        }
    }
}
