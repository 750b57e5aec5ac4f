using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Database
{
    /// <summary>The project database: sections, nodes, laterals, their inspections and observations, jobs.</summary>
    public partial class UserDatabase : Database
    {
        /// <summary>Password of project databases made by the program (file databases carry none).</summary>
        public const string DefaultPassword = "";

        public UserDatabase(DataConnector connector) : this(connector, false) { }

        public UserDatabase(DataConnector connector, bool createIfMissing) : base(connector, createIfMissing) { }

        protected override string SchemaName { get { return "Project"; } }

        /// <summary>Creates a new project database file in the folder given (file databases) and points the info at it.</summary>
        public static object Create(int option, ConnectionInfo info, string folder)
        {
            return CreateDatabase(info, folder, "Project");
        }

        internal static bool CreateDatabase(ConnectionInfo info, string folder, string schema)
        {
            if (info.IsFileDatabase)
            {
                if (!string.IsNullOrEmpty(folder)) info.ServerOrPath = folder;
                if (info.DatabaseType != DatabaseType.SQLite) info.DatabaseType = DatabaseType.SQLCE;
            }
            string dataFolder = info.IsFileDatabase ? System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(info.FilePath)) : info.ServerOrPath;
            return CreateFile(info, schema,
                new KeyValuePair<string, object>("@origin", Guid.NewGuid()),
                new KeyValuePair<string, object>("@now", DateTime.Now),
                new KeyValuePair<string, object>("@program", TORLATIX.WinCan.Common.Application.ProgramID),
                new KeyValuePair<string, object>("@folder", dataFolder));
        }
    }
}
