using System;
using TORLATIX.Data;
using TORLATIX.WinCan.Data.EF;
using DB = TORLATIX.WinCan.Database.Database;

namespace TORLATIX.WinCan.Business
{
    /// <summary>Version row of the system database.</summary>
    public partial class SysVers : BaseObjects
    {
        public SysVers(DB db, SYSVER record) : base(db, record) { }
        public SYSVER Data => (SYSVER)Record;
        public string Text => Data == null ? string.Empty : Data.VER_Version;
    }

    /// <summary>Version row of a project database.</summary>
    public partial class UserVers : BaseObjects
    {
        public UserVers(DB db, USRVER record) : base(db, record) { }
        public USRVER Data => (USRVER)Record;
        public string Text => Data == null ? string.Empty : Data.VER_Version;
    }

    /// <summary>Version row of a meta database.</summary>
    public partial class MetaVers : BaseObjects
    {
        public MetaVers(DB db, METAVER record) : base(db, record) { }
        public METAVER Data => (METAVER)Record;
        public string Text => Data == null ? string.Empty : Data.VER_Version;
    }

    /// <summary>Version row of a catalog database.</summary>
    public partial class CatVers : BaseObjects
    {
        public CatVers() : base(null, new CATVER { VER_PK = Guid.NewGuid() }) { }
        public CatVers(DB db, CATVER record) : base(db, record) { }
        public CATVER Data => (CATVER)Record;
        public string Text => Data == null ? string.Empty : Data.VER_Version;
    }

    public partial class SecStatistics : BaseObjects
    {
        public SecStatistics(DB db, SECSTAT record) : base(db, record) { }
        public SECSTAT Data => (SECSTAT)Record;
    }

    public partial class NodeStatistics : BaseObjects
    {
        public NodeStatistics(DB db, NODSTAT record) : base(db, record) { }
        public NODSTAT Data => (NODSTAT)Record;
    }

    /// <summary>A participant of a section inspection.</summary>
    public partial class SecPX : BaseObjects
    {
        public SecPX(DB db, SECPX record) : base(db, record) { }
        public SECPX Data => (SECPX)Record;
    }

    /// <summary>A participant of a node inspection.</summary>
    public partial class NodePX : BaseObjects
    {
        public NodePX(DB db, NODPX record) : base(db, record) { }
        public NODPX Data => (NODPX)Record;
    }

    public partial class LsInspection : BaseObjects
    {
        public LsInspection(DB db, LSINSP record) : base(db, record) { }
        public LSINSP Data => (LSINSP)Record;
    }

    public partial class Mandator : BaseObjects
    {
        public Mandator(DB db, MANDATOR record) : base(db, record) { }
        public MANDATOR Data => (MANDATOR)Record;
    }

    public partial class UserGroup : BaseObjects
    {
        public UserGroup(DB db, USERGROUP record) : base(db, record) { }
        public USERGROUP Data => (USERGROUP)Record;

        /// <summary>A new user of this group (not yet inserted).</summary>
        public User NewUser(string key, string password, string description, bool active)
        {
            return new User(Database, new USER { USER_PK = Guid.NewGuid(), USER_Key = key, USER_Password = password, USER_Group_FK = Data.UG_PK });
        }

        /// <summary>A new right of this group (not yet inserted): all actions allowed until changed.</summary>
        public UGRights NewUGRights(string key, string description, bool allow)
        {
            return new UGRights(Database, new UGRIGHTS
            {
                UGR_PK = Guid.NewGuid(), UGR_UserGroup_FK = Data.UG_PK, UGR_Key = key, UGR_Description = description,
                UGR_AllowAdd = allow, UGR_AllowDelete = allow, UGR_AllowEdit = allow, UGR_AllowView = allow,
            });
        }
    }

    public partial class UGRights : BaseObjects
    {
        public UGRights(DB db, UGRIGHTS record) : base(db, record) { }
        public UGRIGHTS Data => (UGRIGHTS)Record;
    }

    public partial class ProjectUX : BaseObjects
    {
        public ProjectUX(DB db, PROJUX record) : base(db, record) { }
        public PROJUX Data => (PROJUX)Record;
    }

    public partial class MetaUX : BaseObjects
    {
        public MetaUX(DB db, METAUX record) : base(db, record) { }
        public METAUX Data => (METAUX)Record;
    }

    /// <summary>A catalog registered in the system database, with where its database lives.</summary>
    public partial class CatalogDir : BaseObjects
    {
        public CatalogDir(DB db, CATDIR record) : base(db, record) { }
        public CATDIR Data => (CATDIR)Record;

        /// <summary>The connection info of the catalog database.</summary>
        public ConnectionInfo GetConnection()
        {
            ConnectionInfo info = new ConnectionInfo(DatabaseType.SQLCE);
            info.DatabaseTypeText = Data.CDIR_DatabaseType;
            info.ServerOrPath = Data.CDIR_ServerOrPath;
            info.DatabaseName = Data.CDIR_Database;
            info.UserName = Data.CDIR_User;
            info.Password = Data.CDIR_Password;
            info.Service = Data.CDIR_Service;
            info.Options = Data.CDIR_DatabaseOption;
            info.Encrypted = Data.CDIR_Encrypted ?? false;
            if (Data.CDIR_Authentication.HasValue) info.Authentication = (AuthenticationType)Data.CDIR_Authentication.Value;
            return info;
        }
    }

    /// <summary>A survey template of the system database.</summary>
    public partial class SysTemplate : BaseObjects
    {
        public SysTemplate(DB db, SYSTPL record) : base(db, record) { }
        public SYSTPL Data => (SYSTPL)Record;
    }

    /// <summary>A view of the program (grid layout family) of the system database.</summary>
    public partial class ProgView : BaseObjects
    {
        public ProgView(DB db, PROGVIEW record) : base(db, record) { }
        public PROGVIEW Data => (PROGVIEW)Record;
    }
}

namespace TORLATIX.WinCan.Business
{
    /// <summary>A piece of equipment (camera, crawler) of the meta database.</summary>
    public partial class Equipment : BaseObjects
    {
        public Equipment(DB db, EQUIPMENT record) : base(db, record) { }
        public EQUIPMENT Data => (EQUIPMENT)Record;
    }
}

namespace TORLATIX.WinCan.Business
{
    /// <summary>Link of a catalog to a catalog profile.</summary>
    public partial class CpX : BaseObjects
    {
        public CpX() : base(null, new CPX { CPX_PK = Guid.NewGuid() }) { }
        public CpX(DB db, CPX record) : base(db, record) { }
        public CPX Data => (CPX)Record;
    }
}

namespace TORLATIX.WinCan.Business
{
    /// <summary>A participant of the project (client, contractor, manager ...).</summary>
    public partial class Participant : BaseObjects
    {
        public Participant(DB db, PARTICIPANT record) : base(db, record) { }
        public PARTICIPANT Data => (PARTICIPANT)Record;
    }
}
