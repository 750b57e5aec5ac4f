/*
 * Gives the system database its typed reads and writes: list queries, lookups by key or primary
 * key that wrap entity records in business objects, factories for new records, and the
 * registration of project and meta databases. Most reads go through the base class's Query, FindBy
 * and Cast, while the Entity context is used directly where filtering needs navigation data or
 * conditions checked in memory. Factories give each record a fresh GUID and insert it only when
 * asked, so a caller may build an object first and save it later. Registration upserts a directory
 * row keyed by the registered database's own identifier and then reports through SetState.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Database
{
    using Project = TORLATIX.WinCan.Business.Project;

    public partial class SystemDatabase
    {
        #region lists

        /// <summary>
        /// Each list forwards the caller's condition, order and paging to Query; the overloads
        /// taking only a condition call the two-argument Query with a null order.
        /// </summary>
        public SYSTPL[] SYSTPLS(string where, string orderBy, int skip, int take) { return Query<SYSTPL>(where, orderBy, skip, take); }
        public CATDIR[] CATDIRS(string where) { return Query<CATDIR>(where, null); }
        public CATDIR[] CATDIRS(string where, string orderBy, int skip, int take) { return Query<CATDIR>(where, orderBy, skip, take); }
        public TABLEDIR[] TABLEDIRS(string where, string orderBy, int skip, int take) { return Query<TABLEDIR>(where, orderBy, skip, take); }
        public VXCOLUMN[] VXCOLUMNS(string where, string orderBy, int skip, int take) { return Query<VXCOLUMN>(where, orderBy, skip, take); }
        public PROJDIR[] PROJDIRS(string where, string orderBy, int skip, int take) { return Query<PROJDIR>(where, orderBy, skip, take); }
        public PROGVIEW[] PROGVIEWS(string where, string orderBy, int skip, int take) { return Query<PROGVIEW>(where, orderBy, skip, take); }
        public CATUX[] CATUXS(string where) { return Query<CATUX>(where, null); }
        public SYSCOL[] SYSCOLS(string where, string orderBy, int skip, int take) { return Query<SYSCOL>(where, orderBy, skip, take); }
        public SYSLIST[] SYSLISTS(string where, string orderBy, int skip, int take) { return Query<SYSLIST>(where, orderBy, skip, take); }

        /// <summary>Templates for the navigator (key and identifier), filtered by a SQL condition; emptyText names the only entry of an empty list.</summary>
        public IEnumerable<TORLATIX.WinCan.UI.NavigatorObjects> SYSTPLNavigatorShortList(string where, string emptyText, int skip, int take)
        {
            // The caller's condition is wrapped in parentheses so an OR inside it cannot escape
            // the deletion filter: "A OR B" becomes "[TPL_Deleted] IS NULL AND (A OR B)", and an
            // empty condition leaves the filter alone.
            string condition = Condition(where);
            List<TORLATIX.WinCan.UI.NavigatorObjects> list = Query<SYSTPL>("[TPL_Deleted] IS NULL" + (string.IsNullOrEmpty(condition) ? "" : " AND (" + condition + ")"), "TPL_Key", skip, take)
                .Select(t => new TORLATIX.WinCan.UI.NavigatorObjects(t.TPL_PK, t.TPL_Key)).ToList();
            // The placeholder is added after paging, so a page past the end also yields it; its
            // Guid.Empty key lets callers tell it from a real template.
            if (list.Count == 0 && emptyText != null) list.Add(new TORLATIX.WinCan.UI.NavigatorObjects(Guid.Empty, emptyText));
            return list;
        }

        /// <summary>The project directories the user may open: those he is linked to and those visible to all.</summary>
        public PROJDIR[] PROJDIRSByUser(User user)
        {
            // Without a user the key is Guid.Empty, so only global directories and links stored
            // with an empty user key match.
            Guid userPk = user == null ? Guid.Empty : user.PrimaryKey;
            HashSet<Guid> linked = new HashSet<Guid>(Entity.PROJUX.Where(x => x.PUX_User_FK == userPk).Select(x => x.PUX_ProjectDir_FK));
            // The whole PROJDIR table is read and then filtered in memory against the link set; a
            // null PDIR_GlobalVisible counts as not visible.
            PROJDIR[] dirs = Entity.PROJDIR.ToList().Where(d => linked.Contains(d.PDIR_PK) || d.PDIR_GlobalVisible == true).ToArray();
            // Every returned directory carries its descriptions; only collections not loaded yet
            // are fetched.
            foreach (PROJDIR d in dirs) if (!d.PROJDIR_Descriptions.IsLoaded) d.PROJDIR_Descriptions.Load();
            return dirs;
        }

        /// <summary>
        /// The project's columns of a template and program view; when the project has none yet they are made from the
        /// template's system columns (and inserted into the project database when insert is set).
        /// </summary>
        public IEnumerable<USRCOL> GetWorkingTemplate(Guid template, Guid progView, UserDatabase userDatabase, bool insert)
        {
            // the project's columns, stored or added and not yet saved (CopyTemplateToUser without commit)
            List<USRCOL> cols = userDatabase.Entity.USRCOL.Where(c => c.COL_Template_FK == template && c.COL_ProgView_FK == progView).ToList()
                .Union(userDatabase.Entity.ObjectStateManager.GetObjectStateEntries(System.Data.EntityState.Added).Select(e => e.Entity).OfType<USRCOL>()
                    .Where(c => c.COL_Template_FK == template && c.COL_ProgView_FK == progView)).OrderBy(c => c.COL_SortOrder).ToList();
            // Any stored or pending column stops the build, so system columns are copied only when
            // the project has none for this template and view; the list comes back ordered by
            // COL_SortOrder.
            if (cols.Count > 0) return cols;
            foreach (SYSCOL sc in Entity.SYSCOL.Where(c => c.COL_Template_FK == template).OrderBy(c => c.COL_SortOrder).ToList())
            {
                // A system column without a program view applies to every view; one bound to
                // another view is skipped.
                if (sc.COL_ProgView_FK.HasValue && sc.COL_ProgView_FK.Value != progView) continue;
                // The new column keeps the system column's binding, caption and order, points back
                // to it through COL_BasedOn_REF and starts unmodified.
                USRCOL uc = new USRCOL
                {
                    COL_PK = Guid.NewGuid(), COL_Template_FK = template, COL_ProgView_FK = progView, COL_BasedOn_REF = sc.COL_PK,
                    COL_Bound_TableDir_REF = sc.COL_Bound_TableDir_REF, COL_Bound_Column = sc.COL_Bound_Column, COL_Caption = sc.COL_Caption, COL_SortOrder = sc.COL_SortOrder, COL_Modified = false,
                };
                // Without insert the columns are returned but not added to the project database,
                // so a later call builds them again with new keys.
                if (insert) userDatabase.InsertRecord(uc);
                cols.Add(uc);
            }
            return cols;
        }

        /// <summary>Entries of the type list of a group (e.g. "LANGUAGE"); the first argument narrows to a sub group when one is stored.</summary>
        public TYPE[] TYPES(string subGroup, string group, int skip, int take)
        {
            // All types are read ordered by code and filtered in memory, so skip and take count
            // matching entries only: skip -2 acts as 0 and take 0 returns every match.
            return Query<TYPE>(null, "TYP_Code", 0, 0)
                .Where(t => Same(t.TYP_Group, group) || Same(t.TYP_Group, subGroup))
                .Skip(Math.Max(0, skip)).Take(take > 0 ? take : int.MaxValue).ToArray();
        }

        /// <summary>
        /// Compares trimmed and case-insensitive, so " language" matches "LANGUAGE"; a null on
        /// either side never matches, which makes a null sub group select by group alone.
        /// </summary>
        private static bool Same(string a, string b)
        {
            return a != null && b != null && a.Trim().Equals(b.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The base types of catalogs known to the system (distinct CDIR_BaseType values).</summary>
        public string[] CatalogBaseTypes() { return CatalogBaseTypes(null, null, 0, 0, false); }

        public string[] CatalogBaseTypes(string where, string orderBy, int skip, int take, bool withEmpty)
        {
            // Paging applies to catalog rows before Distinct, so take 10 may give fewer than ten
            // types when catalogs share one; withEmpty keeps null and empty base types as well.
            IEnumerable<string> types = Query<CATDIR>(where, orderBy, skip, take).Select(c => c.CDIR_BaseType).Where(t => withEmpty || !string.IsNullOrEmpty(t)).Distinct();
            return types.ToArray();
        }

        /// <summary>Entries of a type list as items for a combo (value TYP_Code, text TYP_Text); optionally with an empty entry first.</summary>
        public List<AdvancedItem> CreateTypeSource(string group, bool withEmpty) { return CreateTypeSource(group, withEmpty, null); }

        public List<AdvancedItem> CreateTypeSource(string group, bool withEmpty, string language)
        {
            List<AdvancedItem> items = new List<AdvancedItem>();
            // The empty entry comes first, with an empty text and a null value.
            if (withEmpty) items.Add(new AdvancedItem(new[] { string.Empty }, null, -1));
            // The language argument is used as the sub group of TYPES; an entry without text shows
            // its code.
            foreach (TYPE t in TYPES(language, group, 0, 0))
                items.Add(new AdvancedItem(new[] { t.TYP_Text ?? t.TYP_Code }, t.TYP_Code, -1));
            return items;
        }

        #endregion

        #region find and cast

        /// <summary>
        /// Each lookup asks FindBy for the row whose named column equals the value; Wrap turns a
        /// null row into a null result.
        /// </summary>
        public ProjectDir FindProjectDirByPK(Guid pk) { return Wrap<ProjectDir>(FindBy<PROJDIR>("PDIR_PK", pk)); }
        public ProjectDir FindProjectDirByKey(string key) { return Wrap<ProjectDir>(FindBy<PROJDIR>("PDIR_Key", key)); }
        public SysTemplate FindSysTemplateByPK(Guid pk) { return Wrap<SysTemplate>(FindBy<SYSTPL>("TPL_PK", pk)); }
        public CatalogDir FindCatalogDirByPK(Guid pk) { return Wrap<CatalogDir>(FindBy<CATDIR>("CDIR_PK", pk)); }
        public MetaDir FindMetaDirByPK(Guid pk) { return Wrap<MetaDir>(FindBy<METADIR>("MDIR_PK", pk)); }
        public MetaDir FindMetaDirByKey(string key) { return Wrap<MetaDir>(FindBy<METADIR>("MDIR_Key", key)); }
        public User FindUserByKey(string key) { return Wrap<User>(FindBy<USER>("USER_Key", key)); }
        public SysColumn FindSysColumnByPK(Guid pk) { return Wrap<SysColumn>(FindBy<SYSCOL>("COL_PK", pk)); }
        public ProgView FindProgViewByPK(Guid pk) { return Wrap<ProgView>(FindBy<PROGVIEW>("PV_PK", pk)); }

        /// <summary>The template's system column of a program view bound to a table and column, or null.</summary>
        public SysColumn FindSysColumnByTemplateAndProgViewAndBinding(Guid template, Guid progView, Guid? table, string column)
        {
            // Only template and column are filtered in the database; view and table are checked in
            // memory, where a column without a view matches any view and a null table matches only
            // a column with no bound table. The first match wins when several qualify.
            SYSCOL c = Entity.SYSCOL.Where(x => x.COL_Template_FK == template && x.COL_Bound_Column == column).ToList()
                .FirstOrDefault(x => (!x.COL_ProgView_FK.HasValue || x.COL_ProgView_FK == progView) && x.COL_Bound_TableDir_REF == table);
            return Wrap<SysColumn>(c);
        }

        /// <summary>A new system column of a template and program view, bound to a table and column.</summary>
        public SysColumn NewSysColumn(Guid template, Guid progView, Guid? table, string column, string caption, bool insert)
        {
            // Max over nullable sort orders skips nulls and gives null for a template without
            // columns, so its first column gets order 1; existing orders 3 and 7 give 8.
            int next = Entity.SYSCOL.Where(x => x.COL_Template_FK == template).Select(x => x.COL_SortOrder).ToList().Max() ?? 0;
            SysColumn c = new SysColumn(this, new SYSCOL { COL_PK = Guid.NewGuid(), COL_Template_FK = template, COL_ProgView_FK = progView, COL_Bound_TableDir_REF = table, COL_Bound_Column = column, COL_Caption = caption, COL_SortOrder = next + 1 });
            if (insert) Insert(c);
            return c;
        }

        /// <summary>
        /// These casts wrap a record already read; a null record gives null.
        /// </summary>
        public CatalogDir Cast(CATDIR record) { return Wrap<CatalogDir>(record); }
        public ProjectDir Cast(PROJDIR record) { return Wrap<ProjectDir>(record); }
        public SysTemplate Cast(SYSTPL record) { return Wrap<SysTemplate>(record); }
        public ProgView Cast(PROGVIEW record) { return Wrap<ProgView>(record); }
        public SysColumn Cast(SYSCOL record) { return Wrap<SysColumn>(record); }

        /// <summary>
        /// Because the record is typed EntityObject, none of the typed Cast overloads above
        /// applies; an overload taking EntityObject is called and its result cast to the wanted
        /// wrapper type.
        /// </summary>
        private T Wrap<T>(System.Data.Objects.DataClasses.EntityObject record) where T : BaseObjects { return record == null ? null : (T)Cast(record); }

        #endregion

        #region new records

        /// <summary>
        /// Each factory gives its record a new GUID key and calls Insert only when insert is set;
        /// otherwise the object is returned unsaved.
        /// </summary>
        public Mandator NewMandator(string key, bool insert)
        {
            Mandator m = new Mandator(this, new MANDATOR { MAN_PK = Guid.NewGuid(), MAN_Key = key });
            if (insert) Insert(m);
            return m;
        }

        public UserGroup NewUserGroup(string key, int level, string description, bool insert)
        {
            UserGroup g = new UserGroup(this, new USERGROUP { UG_PK = Guid.NewGuid(), UG_Key = key, UG_Level = level, UG_Description = description });
            if (insert) Insert(g);
            return g;
        }

        /// <summary>Gives a user access to a project.</summary>
        public ProjectUX NewProjectUX(Guid project, Guid user, bool insert)
        {
            ProjectUX px = new ProjectUX(this, new PROJUX { PUX_PK = Guid.NewGuid(), PUX_ProjectDir_FK = project, PUX_User_FK = user });
            if (insert) Insert(px);
            return px;
        }

        /// <summary>A catalog directory entry (origin, file, version, description, language, name).</summary>
        public CatalogDir NewCatalogDir(string origin, string fileName, string version, string description, string language, string name, bool insert)
        {
            // The origin is stored as CDIR_Country and the name as CDIR_Key; the creation date is
            // the local time of the call.
            CatalogDir d = new CatalogDir(this, new CATDIR
            {
                CDIR_PK = Guid.NewGuid(), CDIR_Key = name, CDIR_Database = fileName, CDIR_Version = version,
                CDIR_Description = description, CDIR_Language = language, CDIR_Country = origin, CDIR_CreationDate = DateTime.Now,
            });
            if (insert) Insert(d);
            return d;
        }

        #endregion

        #region registration

        /// <summary>Registers a project database: a project directory entry keyed by the project's own identifier.</summary>
        public ProjectDir RegisterUserDb(ConnectionInfo info, string description)
        {
            Guid pk;
            string key;
            // The project database is opened only to read its first project and then disposed:
            // that project's GUID and key become the directory's key and name, or a new GUID and
            // the database name when it holds no project.
            using (UserDatabase udb = new UserDatabase(new DataConnector(info)))
            {
                Project p = udb.FirstProject();
                pk = p == null ? Guid.NewGuid() : p.Data.PRJ_PK;
                key = p == null ? info.DatabaseName : p.Data.PRJ_Key;
            }
            // A project still open on the database it had before (its files were moved) is closed, so that it is
            // opened again on the connection registered here.
            WCProject open = WCProject.GetProject(pk);
            ConnectionInfo was = open?.UserDatabase?.Connector.Information;
            // Full paths are compared case-insensitive, so "C:\Data\p.sdf" and "c:\data\P.SDF"
            // count as the same file and the open project stays open.
            if (was != null && !string.Equals(FilePath(was), FilePath(info), StringComparison.OrdinalIgnoreCase)) open.Close();
            // Registering the same project again updates its existing row instead of adding a
            // second one.
            PROJDIR dir = Entity.PROJDIR.FirstOrDefault(d => d.PDIR_PK == pk);
            if (dir == null)
            {
                dir = new PROJDIR { PDIR_PK = pk };
                Entity.PROJDIR.AddObject(dir);
            }
            dir.PDIR_Key = key;
            dir.PDIR_Status = 0;
            // The setters must come in SetConnection's value order: type, server or path,
            // database, user, password, service, options.
            SetConnection(info, v => dir.PDIR_DatabaseType = v, v => dir.PDIR_ServerOrPath = v, v => dir.PDIR_Database = v, v => dir.PDIR_User = v, v => dir.PDIR_Password = v, v => dir.PDIR_Service = v, v => dir.PDIR_DatabaseOption = v);
            dir.PDIR_Authentication = (int)info.Authentication;
            dir.PDIR_Encrypted = info.Encrypted;
            // the project list shows a project by its description in the current language: a new one is described by its key
            string locale = TORLATIX.Core.Config.LANGUAGE;
            // Both the directory's description collection and the PROJDIRD table are checked, so a
            // description in the current language is not added twice.
            if (!dir.PROJDIR_Descriptions.Any(d => d.PDIRD_Locale == locale) && !Entity.PROJDIRD.Any(d => d.PDIRD_ProjectDir_FK == pk && d.PDIRD_Locale == locale))
                Entity.PROJDIRD.AddObject(new PROJDIRD { PDIRD_PK = Guid.NewGuid(), PDIRD_ProjectDir_FK = pk, PDIRD_Locale = locale, PDIRD_Desc = key });
            SetState("RegisterUserDb", null, 1);
            return new ProjectDir(this, dir);
        }

        /// <summary>Registers a meta database, keyed by the meta database's own identifier.</summary>
        public void RegisterMetaDb(ConnectionInfo info, string description)
        {
            Guid pk;
            // The meta database is opened only to read its origin GUID; an empty one is replaced
            // by a new GUID.
            using (MetaDatabase mdb = new MetaDatabase(new DataConnector(info))) pk = mdb.OriginGUID();
            if (pk == Guid.Empty) pk = Guid.NewGuid();
            METADIR dir = Entity.METADIR.FirstOrDefault(d => d.MDIR_PK == pk);
            if (dir == null)
            {
                // MDIR_GUID_REF is set only when the row is first created; key, description and
                // connection are overwritten on each registration.
                dir = new METADIR { MDIR_PK = pk, MDIR_GUID_REF = pk };
                Entity.METADIR.AddObject(dir);
            }
            dir.MDIR_Key = info.DatabaseName;
            dir.MDIR_Description = description;
            SetConnection(info, v => dir.MDIR_DatabaseType = v, v => dir.MDIR_ServerOrPath = v, v => dir.MDIR_Database = v, v => dir.MDIR_User = v, v => dir.MDIR_Password = v, v => dir.MDIR_Service = v, v => dir.MDIR_DatabaseOption = v);
            dir.MDIR_Authentication = (int)info.Authentication;
            dir.MDIR_Encrypted = info.Encrypted;
            SetState("RegisterMetaDb", null, 1);
        }

        /// <summary>
        /// Server or path and database name are combined and made absolute, so relative and
        /// absolute spellings of one file compare equal; a missing part counts as empty.
        /// </summary>
        private static string FilePath(ConnectionInfo info) => System.IO.Path.GetFullPath(System.IO.Path.Combine(info.ServerOrPath ?? "", info.DatabaseName ?? ""));

        private static void SetConnection(ConnectionInfo info, params Action<string>[] setters)
        {
            // Setters are matched to these values by position, so at most seven are used and each
            // receives the value at its own index.
            string[] values = { info.DatabaseTypeText, info.ServerOrPath, info.DatabaseName, info.UserName, info.Password, info.Service, info.Options };
            for (int i = 0; i < setters.Length; i++) setters[i](values[i]);
        }

        #endregion

        public SysVers Version()
        {
            // Sorting by VER_Date descending and taking one row yields the newest version entry,
            // or null when the table is empty.
            SYSVER v = Query<SYSVER>(null, "VER_Date DESC", 0, 1).FirstOrDefault();
            return v == null ? null : new SysVers(this, v);
        }

        /// <summary>The identifier of this database, given when it was created.</summary>
        public Guid OriginGUID()
        {
            // The oldest version row by ascending VER_Date is taken as the creation entry; an
            // empty table gives Guid.Empty.
            SYSVER v = Query<SYSVER>(null, "VER_Date", 0, 1).FirstOrDefault();
            return v == null ? Guid.Empty : v.VER_PK;
        }

        /// <summary>Copies every table of another system database into this one (rows already here are kept).</summary>
        public void CopyFrom(DataConnector source, SystemDatabase sourceDatabase)
        {
            // Errors are not thrown: success and failure both go to SetState, a failure with its
            // exception, so the caller learns of it only through that state.
            try
            {
                CopyTables(source, Connector, ReadScript("System"));
                SetState("CopyFrom", null);
            }
            catch (Exception ex)
            {
                SetState("CopyFrom", ex);
            }
        }
    }
}
