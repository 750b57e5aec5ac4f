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

        /// <summary>True when the record is new (to be inserted), false when it is stored already (to be updated).</summary>
        public bool Insertable => Record != null && Record.EntityState == System.Data.EntityState.Detached;
    }

    public partial class NodeStatistics : BaseObjects
    {
        public NodeStatistics(DB db, NODSTAT record) : base(db, record) { }
        public NODSTAT Data => (NODSTAT)Record;

        /// <summary>True when the record is new (to be inserted), false when it is stored already (to be updated).</summary>
        public bool Insertable => Record != null && Record.EntityState == System.Data.EntityState.Detached;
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

        /// <summary>The main table of the view (PV_Table_REF), or null when it names none.</summary>
        public TableDir DefaultTableDir()
        {
            if (Data == null || !Data.PV_Table_REF.HasValue || Database == null) return null;
            Guid pk = Data.PV_Table_REF.Value;
            TABLEDIR t = System.Linq.Enumerable.FirstOrDefault(System.Linq.Queryable.Where(Database.Entity.TABLEDIR, x => x.TDIR_PK == pk));
            return t == null ? null : new TableDir(Database, t);
        }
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

namespace TORLATIX.WinCan.Business
{
    /// <summary>A table of the data model, as listed in the system database.</summary>
    public partial class TableDir : BaseObjects
    {
        public TableDir(DB db, TABLEDIR record) : base(db, record) { }
        public TABLEDIR Data => (TABLEDIR)Record;
    }
}

namespace TORLATIX.WinCan.Business
{
    /// <summary>A measurement series (e.g. inclination) of a section inspection.</summary>
    public partial class SecMes : BaseObjects
    {
        public SecMes(DB db, SECMES record) : base(db, record) { }
        public SECMES Data => (SECMES)Record;

        /// <summary>A new point of the series with the number given (not yet inserted).</summary>
        public SecMesPoint NewMesPoint(int number)
        {
            return new SecMesPoint(Database, new SECMESPNT { MP_PK = Guid.NewGuid(), MP_Measurement_FK = Data.MES_PK, MP_No = number });
        }
    }

    /// <summary>One point of a measurement series.</summary>
    public partial class SecMesPoint : BaseObjects
    {
        public SecMesPoint(DB db, SECMESPNT record) : base(db, record) { }
        public SECMESPNT Data => (SECMESPNT)Record;
    }

    public partial class SecInspection
    {
        /// <summary>A new section inspection (not yet in a database) with its key and survey template.</summary>
        public SecInspection(string key, string template, object option)
            : base(null, new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = key })
        {
            Guid tpl;
            if (Guid.TryParse(template, out tpl)) Data.INS_Template_REF = tpl;
        }

        /// <summary>The documents (files) attached to the inspection, filtered by a SQL condition.</summary>
        public DOCU[] DOCUMENTS(string where, string orderBy, int skip, int take)
        {
            return TORLATIX.WinCan.Database.Database.QueryChildren<DOCU>(Database, "DOC_Record_REF", Data.INS_PK, where, orderBy);
        }

        /// <summary>The inspection's observations that match a SQL condition (all when it is empty), ordered by a SQL ORDER BY list.</summary>
        public SECOBS[] SECOBS(string where) { return SECOBS(where, null); }

        public SECOBS[] SECOBS(string where, string orderBy)
        {
            if (string.IsNullOrWhiteSpace(where) && string.IsNullOrWhiteSpace(orderBy)) return SECOBS();
            return TORLATIX.WinCan.Database.Database.QueryChildren<SECOBS>(Database, "OBS_Inspection_FK", Data.INS_PK, where, orderBy ?? "OBS_SortOrder");
        }

        /// <summary>A new measurement series of this inspection (not yet inserted).</summary>
        public SecMes NewSecMes(string key, string type, DateTime date)
        {
            return new SecMes(Database, new SECMES { MES_PK = Guid.NewGuid(), MES_Inspection_FK = Data.INS_PK, MES_Key = key, MES_Type = type, MES_Date = date });
        }
    }
}

namespace TORLATIX.WinCan.Business
{
    public partial class NodeInspection
    {
        /// <summary>The inspection's observations that match a SQL condition (all when it is empty).</summary>
        public NODOBS[] NODOBS(string where)
        {
            if (string.IsNullOrWhiteSpace(where)) return NODOBS();
            return TORLATIX.WinCan.Database.Database.QueryChildren<NODOBS>(Database, "OBS_Inspection_FK", Data.INS_PK, where, "OBS_SortOrder");
        }
    }
}

namespace TORLATIX.WinCan.Business
{
    public partial class Job
    {
        /// <summary>A new job (not yet in a database): key and sort order from the job number, sections surveyed with the template given.</summary>
        public Job(string number, string sectionTemplate)
            : base(null, new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = number, JOB_Number = number, JOB_SortOrder = int.Parse(number) })
        {
            Guid tpl;
            if (Guid.TryParse(sectionTemplate, out tpl)) Data.JOB_DefSectionTpl_REF = tpl;
        }
    }

    public partial class SecObservation
    {
        /// <summary>A new observation (not yet in a database) at a distance with an observation code.</summary>
        public SecObservation(decimal distance, string code)
            : base(null, new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Distance = distance, OBS_OpCode = code })
        {
        }
    }
}

namespace TORLATIX.WinCan.Business
{
    public partial class _Location
    {
        /// <summary>A new location (not yet in a database): system, street, city and zip code, with its template.</summary>
        public _Location(string key, string system, string street, string city, string zip, string template)
            : base(null, new LOCATION { LOC_PK = Guid.NewGuid(), LOC_Key = key, LOC_System = system, LOC_Street = street, LOC_City = city, LOC_Zip = zip })
        {
            Guid tpl;
            if (Guid.TryParse(template, out tpl)) Data.LOC_Template_REF = tpl;
        }
    }
}
