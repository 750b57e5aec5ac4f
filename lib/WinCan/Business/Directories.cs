using System;
using TORLATIX.Data;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    internal static class DirectoryConnection
    {
        /// <summary>A connection from the columns a directory record keeps: type, server or folder, database, user, password, service, options.</summary>
        internal static ConnectionInfo Make(string type, string serverOrPath, string database, string user, string password, int? authentication, string service, string options, bool? encrypted)
        {
            ConnectionInfo info = new ConnectionInfo();
            info.DatabaseTypeText = type;
            info.ServerOrPath = serverOrPath;
            info.DatabaseName = database;
            info.UserName = user;
            info.Password = password;
            info.Service = service;
            info.Options = options;
            info.Encrypted = encrypted ?? false;
            if (authentication.HasValue) info.Authentication = (AuthenticationType)authentication.Value;
            return info;
        }
    }

    public partial class ProjectDir
    {
        /// <summary>Where the project's database lives.</summary>
        public ConnectionInfo GetConnection() => Data == null ? null : DirectoryConnection.Make(Data.PDIR_DatabaseType, Data.PDIR_ServerOrPath, Data.PDIR_Database,
            Data.PDIR_User, Data.PDIR_Password, Data.PDIR_Authentication, Data.PDIR_Service, Data.PDIR_DatabaseOption, Data.PDIR_Encrypted);

        /// <summary>Gives the user access to the project (a new link record, to be inserted by the caller).</summary>
        public ProjectUX AddUser(User user)
        {
            PROJUX ux = new PROJUX { PUX_PK = Guid.NewGuid(), PUX_ProjectDir_FK = Data.PDIR_PK, PUX_User_FK = user.PrimaryKey };
            return new ProjectUX(Database, ux);
        }

        /// <summary>Assigns the project to a mandator (kept when the directory has a mandator column).</summary>
        public void SetMandator(Mandator mandator) => Data.SetValue("PDIR_Mandator_REF", mandator?.PrimaryKey);
    }

    public partial class MetaDir
    {
        /// <summary>Where the meta database lives.</summary>
        public ConnectionInfo GetConnection() => Data == null ? null : DirectoryConnection.Make(Data.MDIR_DatabaseType, Data.MDIR_ServerOrPath, Data.MDIR_Database,
            Data.MDIR_User, Data.MDIR_Password, Data.MDIR_Authentication, Data.MDIR_Service, Data.MDIR_DatabaseOption, Data.MDIR_Encrypted);
    }

    public partial class User
    {
        /// <summary>Gives the user access to the meta database (a new link record, to be inserted by the caller).</summary>
        public MetaUX AddMetaDir(MetaDir metaDir)
        {
            METAUX ux = new METAUX { MUX_PK = Guid.NewGuid(), MUX_MetaDir_FK = metaDir.PrimaryKey, MUX_User_FK = PrimaryKey };
            return new MetaUX(Database, ux);
        }
    }

    public partial class Project
    {
        /// <summary>Where the project's meta database lives (PRJ_MetaDatabase in the folder PRJ_MetaServerOrPath).</summary>
        public ConnectionInfo GetMetaConnection() => Data == null ? null : DirectoryConnection.Make(Data.PRJ_MetaDatabaseType, Data.PRJ_MetaServerOrPath, Data.PRJ_MetaDatabase,
            null, null, null, null, null, null);
    }
}
