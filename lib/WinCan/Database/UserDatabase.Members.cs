/*
 * Gives a user database its project-level access: finding and writing the project record, locating
 * and opening the project's meta database, listing and finding records, wrapping entity records
 * into business objects, creating new records and building identifier lists for the document
 * centre. The meta database is held in m_metaDatabase. It is opened lazily from the location
 * stored on the project record (MetaConnectionInfo, AttachMetaDb) or directly by SetMetaDbInfo,
 * and it is disposed together with this database. Nearly every finder and Cast goes through Wrap,
 * which maps a null record to null. New records are inserted only when insert is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Text;
using TORLATIX.Data;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Database
{
    using Project = TORLATIX.WinCan.Business.Project;

    public partial class UserDatabase
    {
        /// <summary>
        /// Owned by this database: an instance that gets replaced is disposed, and so is the last
        /// one when this database is disposed.
        /// </summary>
        private MetaDatabase m_metaDatabase;

        /// <summary>The meta database of the project (opened by AttachMetaDb or SetMetaDbInfo).</summary>
        public MetaDatabase MetaDatabase
        {
            // Can still return null, because AttachMetaDb leaves the field empty when the project
            // record names no meta database.
            get
            {
                if (m_metaDatabase == null) AttachMetaDb();
                return m_metaDatabase;
            }
            // Assigning the instance already held changes nothing; any other value disposes the
            // old one first. Assigning null closes it, and the next get reopens it from the
            // project record.
            set
            {
                if (m_metaDatabase != null && m_metaDatabase != value) m_metaDatabase.Dispose();
                m_metaDatabase = value;
            }
        }

        #region project

        /// <summary>The project of this database (the first one not deleted).</summary>
        public Project CurrentProject()
        {
            // Projects added to the context but not yet saved are checked first, since the stored
            // query does not see them; this way a record just added by SetProject is already
            // current. Among stored projects, the earliest PRJ_Date that is not deleted wins.
            PROJECT p = AddedProjects().FirstOrDefault(x => x.PRJ_Deleted == null)
                        ?? Entity.PROJECT.Where(x => x.PRJ_Deleted == null).OrderBy(x => x.PRJ_Date).FirstOrDefault();
            return p == null ? null : new Project(this, p);
        }

        /// <summary>The first project stored in this database, deleted or not.</summary>
        public Project FirstProject()
        {
            // Same order as CurrentProject, but deleted projects count too.
            PROJECT p = AddedProjects().FirstOrDefault() ?? Entity.PROJECT.OrderBy(x => x.PRJ_Date).FirstOrDefault();
            return p == null ? null : new Project(this, p);
        }

        /// <summary>Projects added to the context and not yet committed.</summary>
        private IEnumerable<PROJECT> AddedProjects()
        {
            // Reads the Added entries of the ObjectStateManager, so only objects added through
            // this context and not yet saved appear.
            return Entity.ObjectStateManager.GetObjectStateEntries(System.Data.EntityState.Added).Select(e => e.Entity).OfType<PROJECT>();
        }

        /// <summary>Creates (or rewrites) the project record of this database.</summary>
        public Project SetProject(Guid pk, string name, string description, string country, string language, int status, int projectClass,
                                  string path, string memo, string version, string userName, Guid systemOrigin, Guid metaOrigin)
        {
            // Matches on the key alone, so an existing project is rewritten in place and keeps its
            // original PRJ_Date, and with it its place in the ordering used by CurrentProject.
            PROJECT p = Entity.PROJECT.FirstOrDefault(x => x.PRJ_PK == pk);
            if (p == null)
            {
                p = new PROJECT { PRJ_PK = pk, PRJ_Date = DateTime.Now };
                // The record is only added to the context; until the context's changes are saved,
                // CurrentProject finds it through AddedProjects.
                Entity.PROJECT.AddObject(p);
            }
            p.PRJ_Key = name;
            p.PRJ_Description = description;
            p.PRJ_Country = country;
            p.PRJ_Language = language;
            p.PRJ_Status = status;
            p.PRJ_Path = path;
            p.PRJ_Memo = memo;
            p.PRJ_Version = version;
            SetState("SetProject", null, 1);
            return new Project(this, p);
        }

        /// <summary>Records where the project's meta database lives and opens it.</summary>
        public void SetMetaDbInfo(DataConnector metaConnector, object option)
        {
            // The project is looked up before the null check; with a null connector neither the
            // project record nor the open meta database changes.
            Project project = CurrentProject() ?? FirstProject();
            if (metaConnector == null) return;
            ConnectionInfo info = metaConnector.InformationEx;
            if (project != null)
            {
                // The location is written onto the project record so that MetaConnectionInfo can
                // rebuild it later. With no project, the meta database is still opened, but its
                // location is not kept.
                project.Data.PRJ_MetaDatabase = info.DatabaseName;
                project.Data.PRJ_MetaServerOrPath = info.ServerOrPath;
                project.Data.PRJ_MetaDatabaseType = info.DatabaseTypeText;
            }
            // Any meta database already open is disposed. It is replaced by one on a new connector
            // built from the given connector's info, not by the given connector itself.
            if (m_metaDatabase != null) m_metaDatabase.Dispose();
            m_metaDatabase = new MetaDatabase(new DataConnector(info));
        }

        /// <summary>The connection info of the project's meta database, from the project record.</summary>
        public ConnectionInfo MetaConnectionInfo()
        {
            Project project = CurrentProject() ?? FirstProject();
            if (project == null || string.IsNullOrEmpty(project.Data.PRJ_MetaDatabase)) return null;
            // Starts from a copy of this database's connection info, so any setting the project
            // record does not hold comes from the user database's own connection. The type is
            // overridden only when one is recorded; the server or path and the name always are.
            ConnectionInfo info = new ConnectionInfo(Connector.InformationEx);
            if (!string.IsNullOrEmpty(project.Data.PRJ_MetaDatabaseType)) info.DatabaseTypeText = project.Data.PRJ_MetaDatabaseType;
            info.ServerOrPath = project.Data.PRJ_MetaServerOrPath;
            info.DatabaseName = project.Data.PRJ_MetaDatabase;
            return info;
        }

        /// <summary>Opens the meta database named by the project record; answers its version (null when there is none).</summary>
        public MetaVers AttachMetaDb()
        {
            // A meta database that is already open is kept as it is, even if the project record
            // now names another one.
            if (m_metaDatabase == null)
            {
                ConnectionInfo info = MetaConnectionInfo();
                // With no recorded meta database, the field stays null and so does the answer.
                if (info == null) return null;
                m_metaDatabase = new MetaDatabase(new DataConnector(info));
            }
            return m_metaDatabase.Version();
        }

        public UserVers Version()
        {
            // Takes the newest version row by VER_Date; the result is null for an empty table.
            USRVER v = Query<USRVER>(null, "VER_Date DESC", 0, 1).FirstOrDefault();
            return v == null ? null : new UserVers(this, v);
        }

        /// <summary>The identifier of this database, given when it was created.</summary>
        public Guid OriginGUID()
        {
            // Takes the earliest VER_Date row's key; the result is Guid.Empty when there are no
            // rows.
            USRVER v = Query<USRVER>(null, "VER_Date", 0, 1).FirstOrDefault();
            return v == null ? Guid.Empty : v.VER_PK;
        }

        #endregion

        #region lists

        /// <summary>
        /// These are thin typed wrappers over Query: where and orderBy pass through as given, and
        /// the overloads with skip and take return one page.
        /// </summary>
        public SECTION[] SECTIONS(string where, string orderBy) { return Query<SECTION>(where, orderBy); }
        public SECTION[] SECTIONS(string where, string orderBy, int skip, int take) { return Query<SECTION>(where, orderBy, skip, take); }
        public NODE[] NODES(string where, string orderBy, int skip, int take) { return Query<NODE>(where, orderBy, skip, take); }
        public SECINSP[] SECINSPS(string where, string orderBy) { return Query<SECINSP>(where, orderBy); }
        public SECINSP[] SECINSPS(string where, string orderBy, int skip, int take) { return Query<SECINSP>(where, orderBy, skip, take); }
        public NODOBS[] NODOBSS(string where, string orderBy, int skip, int take) { return Query<NODOBS>(where, orderBy, skip, take); }
        public JOB[] JOBS(string where, string orderBy, int skip, int take) { return Query<JOB>(where, orderBy, skip, take); }
        public SECSTAT[] SECSTATS(string where, string orderBy, int skip, int take) { return Query<SECSTAT>(where, orderBy, skip, take); }
        public NODSTAT[] NODSTATS(string where, string orderBy, int skip, int take) { return Query<NODSTAT>(where, orderBy, skip, take); }

        /// <summary>Nodes for the navigator: key and identifier of each node not deleted, filtered by a SQL condition.</summary>
        public IEnumerable<TORLATIX.WinCan.UI.NavigatorObjects> NODENavigatorShortList() { return NODENavigatorShortList(null); }

        public IEnumerable<TORLATIX.WinCan.UI.NavigatorObjects> NODENavigatorShortList(string where)
        {
            string condition = Condition(where);
            // Deleted nodes are always left out. The caller's condition is put in parentheses so
            // that an OR inside it cannot get past that filter: "A OR B" becomes "[OBJ_Deleted] IS
            // NULL AND (A OR B)". An empty condition adds nothing, and results are sorted by
            // OBJ_Key.
            return Query<NODE>("[OBJ_Deleted] IS NULL" + (string.IsNullOrEmpty(condition) ? "" : " AND (" + condition + ")"), "OBJ_Key")
                .Select(n => new TORLATIX.WinCan.UI.NavigatorObjects(n.OBJ_PK, n.OBJ_Key));
        }

        /// <summary>Nodes that have an inspection matching the condition.</summary>
        public IEnumerable<TORLATIX.WinCan.UI.NavigatorObjects> NODENavigatorShortListByInspection(string where)
        {
            string condition = Condition(where);
            // A node inspected several times appears once in the set. The result keeps the key
            // order and drops deleted nodes, even when they were inspected.
            HashSet<Guid> nodes = new HashSet<Guid>(Query<NODINSP>(condition, null).Select(i => i.INS_Node_FK));
            return NODENavigatorShortList(null).Where(n => nodes.Contains(n.Value));
        }

        /// <summary>Nodes inspected in a job that has a participant matching the condition.</summary>
        public IEnumerable<TORLATIX.WinCan.UI.NavigatorObjects> NODENavigatorShortListByParticipant(string where)
        {
            // Collects the jobs that have a participant matching the condition.
            HashSet<Guid> jobs = new HashSet<Guid>(Query<JOBPX>(Condition(where), null).Select(p => p.JPX_Job_FK));
            // All node inspections are read and then tested in memory against the job set.
            // Inspections with no job never match.
            HashSet<Guid> nodes = new HashSet<Guid>(Entity.NODINSP.ToList().Where(i => i.INS_Job_FK.HasValue && jobs.Contains(i.INS_Job_FK.Value)).Select(i => i.INS_Node_FK));
            return NODENavigatorShortList(null).Where(n => nodes.Contains(n.Value));
        }

        #endregion

        #region find

        /// <summary>
        /// Each finder returns null when no record holds the value in the named column.
        /// </summary>
        public Section FindSectionByKey(string key) { return Wrap<Section>(FindBy<SECTION>("OBJ_Key", key)); }
        public Section FindSectionByPK(Guid pk) { return Wrap<Section>(FindBy<SECTION>("OBJ_PK", pk)); }
        public Node FindNodeByKey(string key) { return Wrap<Node>(FindBy<NODE>("OBJ_Key", key)); }
        public Node FindNodeByPK(Guid pk) { return Wrap<Node>(FindBy<NODE>("OBJ_PK", pk)); }
        public SecInspection FindSecInspectionByPK(Guid pk) { return Wrap<SecInspection>(FindBy<SECINSP>("INS_PK", pk)); }
        public NodeInspection FindNodeInspectionByPK(Guid pk) { return Wrap<NodeInspection>(FindBy<NODINSP>("INS_PK", pk)); }
        public LsInspection FindLsInspectionByPK(Guid pk) { return Wrap<LsInspection>(FindBy<LSINSP>("INS_PK", pk)); }
        public SecObservation FindSecObservationByPK(Guid pk) { return Wrap<SecObservation>(FindBy<SECOBS>("OBS_PK", pk)); }
        public NodeObservation FindNodeObservationByPK(Guid pk) { return Wrap<NodeObservation>(FindBy<NODOBS>("OBS_PK", pk)); }
        public Job FindJobByPK(Guid pk) { return Wrap<Job>(FindBy<JOB>("JOB_PK", pk)); }
        /// <summary>A participant (client, contractor, ...) of the project's meta database (or of this database).</summary>
        public Participant FindParticipantByPK(Guid pk)
        {
            // Uses the open meta database if there is one. Otherwise the MetaDatabase property
            // opens it when the project record names one, and this database is used when it does
            // not.
            Database db = m_metaDatabase ?? (MetaConnectionInfo() != null ? (Database)MetaDatabase : this);
            // A participant missing from the meta database is also looked for in this database;
            // the wrapper is bound to db in either case.
            PARTICIPANT p = db.Entity.PARTICIPANT.FirstOrDefault(x => x.P_PK == pk) ?? (db == this ? null : Entity.PARTICIPANT.FirstOrDefault(x => x.P_PK == pk));
            return p == null ? null : new Participant(db, p);
        }

        /// <summary>The project's column of a template and program view bound to a table and column, or null.</summary>
        public UserColumn FindUserColumnByTemplateAndProgViewAndBinding(Guid template, Guid progView, Guid? table, string column)
        {
            // Template, view and column are filtered in the store. The nullable table is compared
            // afterwards in memory, where C# null equality lets a null table match columns that
            // have no bound table.
            USRCOL c = Entity.USRCOL.Where(x => x.COL_Template_FK == template && x.COL_ProgView_FK == progView && x.COL_Bound_Column == column).ToList()
                .FirstOrDefault(x => x.COL_Bound_TableDir_REF == table);
            return Wrap<UserColumn>(c);
        }

        /// <summary>A new project column of a template and program view, bound to a table and column.</summary>
        public UserColumn NewUserColumn(Guid template, Guid progView, Guid? table, string column, string caption, bool insert)
        {
            // Max over int? ignores null sort orders and returns null when there are no columns,
            // which becomes 0, so the first column gets 1. With sort orders 3, null and 7, the new
            // column gets 8.
            int next = Entity.USRCOL.Where(x => x.COL_Template_FK == template && x.COL_ProgView_FK == progView).Select(x => x.COL_SortOrder).ToList().Max() ?? 0;
            UserColumn c = new UserColumn(this, new USRCOL { COL_PK = Guid.NewGuid(), COL_Template_FK = template, COL_ProgView_FK = progView, COL_Bound_TableDir_REF = table, COL_Bound_Column = column, COL_Caption = caption, COL_SortOrder = next + 1 });
            if (insert) Insert(c);
            return c;
        }

        /// <summary>Copies entries of system lists into the project (entries already there are kept).</summary>
        public void CopyUserList(IEnumerable<SYSLIST> entries)
        {
            // Null input copies nothing.
            if (entries == null) return;
            foreach (SYSLIST e in entries)
            {
                Guid pk = e.LI_PK;
                // The check runs against stored rows by LI_PK, so an existing entry keeps its own
                // key and text. New entries are only added to the context.
                if (Entity.USRLIST.Any(u => u.LI_PK == pk)) continue;
                Entity.USRLIST.AddObject(new USRLIST { LI_PK = e.LI_PK, LI_Key = e.LI_Key, LI_Text = e.LI_Text, LI_List = e.LI_List });
            }
        }

        /// <summary>
        /// A null record gives null. Otherwise the argument's static type is EntityObject, so none
        /// of the typed Cast overloads below applies here, and the result of the Cast that is
        /// chosen is cast to T.
        /// </summary>
        private T Wrap<T>(EntityObject record) where T : BaseObjects { return record == null ? null : (T)Cast(record); }

        #endregion

        #region cast

        public Section Cast(SECTION record) { return Wrap<Section>(record); }
        public Node Cast(NODE record) { return Wrap<Node>(record); }
        // No inspection selected: an empty inspection (Data null), whose answers are "unknown".
        public SecInspection Cast(SECINSP record) { return record == null ? new SecInspection(this, null) : Wrap<SecInspection>(record); }
        /// <summary>
        /// As with section inspections, a null record gives an empty wrapper and never null.
        /// </summary>
        public NodeInspection Cast(NODINSP record) { return record == null ? new NodeInspection(this, null) : Wrap<NodeInspection>(record); }
        public LsInspection Cast(LSINSP record) { return record == null ? new LsInspection(this, null) : Wrap<LsInspection>(record); }
        public SecObservation Cast(SECOBS record) { return Wrap<SecObservation>(record); }
        public NodeObservation Cast(NODOBS record) { return Wrap<NodeObservation>(record); }
        public SecObservation Cast(SecInspection inspection, SECOBS record) { return Wrap<SecObservation>(record); }
        public NodeObservation Cast(NodeInspection inspection, NODOBS record) { return Wrap<NodeObservation>(record); }
        public Job Cast(JOB record) { return Wrap<Job>(record); }
        public JobPX Cast(JOBPX record) { return Wrap<JobPX>(record); }
        public Project Cast(PROJECT record) { return Wrap<Project>(record); }
        public _Point Cast(POINT record) { return Wrap<_Point>(record); }
        public SecStatistics Cast(SECSTAT record) { return Wrap<SecStatistics>(record); }
        public NodeStatistics Cast(NODSTAT record) { return Wrap<NodeStatistics>(record); }
        public UserColumn Cast(USRCOL record) { return Wrap<UserColumn>(record); }
        public GeoObject Cast(GEOOBJ record) { return Wrap<GeoObject>(record); }
        public NodePart Cast(NODPART record) { return Wrap<NodePart>(record); }

        #endregion

        #region new records

        private Guid ProjectPK()
        {
            // Returns Guid.Empty when the database has no live project; new sections and nodes
            // then carry Guid.Empty as their project key.
            Project p = CurrentProject();
            return p == null ? Guid.Empty : p.Data.PRJ_PK;
        }

        /// <summary>A new section of the project with the key given; inserted at once when insert is set.</summary>
        public Section NewSection(string key, string template, bool insert)
        {
            // The project key is read through CurrentProject on every call, so a project that was
            // added but not yet saved is used too.
            Section s = new Section(this, new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = key, OBJ_Project_FK = ProjectPK() });
            if (insert) Insert(s);
            return s;
        }

        public Node NewNode(string key, string template, bool insert)
        {
            Node n = new Node(this, new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = key, OBJ_Project_FK = ProjectPK() });
            if (insert) Insert(n);
            return n;
        }

        public Job NewJob(string name, string number, bool insert)
        {
            // JOB_Date is set to the local time when the job is created.
            Job j = new Job(this, new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = name, JOB_Number = number, JOB_Date = DateTime.Now });
            if (insert) Insert(j);
            return j;
        }

        /// <summary>The statistics record given, or a new one when it is null.</summary>
        public SecStatistics NewSecStatistics(SECSTAT record)
        {
            // Never inserts anything; a new record gets only a fresh key.
            return new SecStatistics(this, record ?? new SECSTAT { STA_PK = Guid.NewGuid() });
        }

        public NodeStatistics NewNodeStatistics(NODSTAT record)
        {
            return new NodeStatistics(this, record ?? new NODSTAT { STA_PK = Guid.NewGuid() });
        }

        /// <summary>A participant of a section inspection.</summary>
        public SecPX NewSecPX(Guid table, Guid record, Guid participant, int? type, bool insert)
        {
            // The participant is tied to its record by a table reference plus the record's key,
            // not by a typed foreign key.
            SecPX px = new SecPX(this, new SECPX { OPX_PK = Guid.NewGuid(), OPX_TableDir_REF = table, OPX_Record_REF = record, OPX_Participant_REF = participant, OPX_Type = type });
            if (insert) Insert(px);
            return px;
        }

        public NodePX NewNodePX(Guid table, Guid record, Guid participant, int? type, bool insert)
        {
            NodePX px = new NodePX(this, new NODPX { OPX_PK = Guid.NewGuid(), OPX_TableDir_REF = table, OPX_Record_REF = record, OPX_Participant_REF = participant, OPX_Type = type });
            if (insert) Insert(px);
            return px;
        }

        #endregion

        #region document centre

        /// <summary>Identifiers of the records given (and the current one), one per line, for the document centre.</summary>
        public string GetDocCenterIdListSEC(IEnumerable records, object current) { return DocCenterIds(records, current); }
        public string GetDocCenterIdListNOD(IEnumerable records, object current) { return DocCenterIds(records, current); }
        public string GetDocCenterIdListLAT(IEnumerable records, object current) { return DocCenterIds(records, current); }

        /// <summary>
        /// Accepts records, or business objects whose Record is a RecordBase_PK; any other item is
        /// skipped.
        /// </summary>
        private static string DocCenterIds(IEnumerable records, object current)
        {
            List<Guid> ids = new List<Guid>();
            Action<object> add = o =>
            {
                RecordBase_PK r = o as RecordBase_PK ?? (o is BaseObjects ? ((BaseObjects)o).Record as RecordBase_PK : null);
                if (r != null && !ids.Contains(r.PrimaryKey)) ids.Add(r.PrimaryKey);
            };
            // The current item comes first, and a duplicate keeps its first position: current A
            // with records B, A gives A, then B.
            if (current != null) add(current);
            if (records != null) foreach (object o in records) add(o);
            StringBuilder sb = new StringBuilder();
            // Items are joined with no separator, each Guid written in its default hyphenated
            // form.
            foreach (Guid g in ids) sb.Append("<Item Id=\"").Append(g).Append("\"/>");
            return sb.ToString();
        }

        #endregion

        public override void Dispose()
        {
            // Disposes the meta database before the base and clears the field, so a later get
            // reopens it rather than handing back a closed instance.
            if (m_metaDatabase != null)
            {
                m_metaDatabase.Dispose();
                m_metaDatabase = null;
            }
            base.Dispose();
        }
    }
}
