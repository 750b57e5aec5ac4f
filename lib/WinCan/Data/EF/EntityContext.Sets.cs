// Entity model (EF4, generated style): the object sets of the context.
using System.Data.Objects;

namespace TORLATIX.WinCan.Data.EF
{
    public partial class EntityContext
    {
        /// <summary>
        /// Backing field for a lazily created set. It stays null until PROJECT is first read, then
        /// holds that ObjectSet for the rest of the context's life.
        /// </summary>
        private ObjectSet<PROJECT> _PROJECT;
        /// <summary>
        /// The ?? makes the assignment run only on the first read. That read calls CreateObjectSet
        /// with the entity set name and stores the result; later reads return the stored instance,
        /// so two reads give reference-equal sets. The property and its type share the name
        /// PROJECT, which C# allows because a generic type argument can only be a type.
        /// </summary>
        public ObjectSet<PROJECT> PROJECT { get { return _PROJECT ?? (_PROJECT = CreateObjectSet<PROJECT>("PROJECT")); } }
        private ObjectSet<SECTION> _SECTION;
        /// <summary>
        /// Every set below repeats this pattern: a field, a getter and an entity set name string.
        /// If the string does not match an entity set in the model, CreateObjectSet fails on first
        /// access, not at compile time.
        /// </summary>
        public ObjectSet<SECTION> SECTION { get { return _SECTION ?? (_SECTION = CreateObjectSet<SECTION>("SECTION")); } }
        private ObjectSet<NODE> _NODE;
        public ObjectSet<NODE> NODE { get { return _NODE ?? (_NODE = CreateObjectSet<NODE>("NODE")); } }
        private ObjectSet<LS> _LS;
        public ObjectSet<LS> LS { get { return _LS ?? (_LS = CreateObjectSet<LS>("LS")); } }
        private ObjectSet<SECINSP> _SECINSP;
        public ObjectSet<SECINSP> SECINSP { get { return _SECINSP ?? (_SECINSP = CreateObjectSet<SECINSP>("SECINSP")); } }
        private ObjectSet<NODINSP> _NODINSP;
        public ObjectSet<NODINSP> NODINSP { get { return _NODINSP ?? (_NODINSP = CreateObjectSet<NODINSP>("NODINSP")); } }
        private ObjectSet<LSINSP> _LSINSP;
        public ObjectSet<LSINSP> LSINSP { get { return _LSINSP ?? (_LSINSP = CreateObjectSet<LSINSP>("LSINSP")); } }
        private ObjectSet<SECOBS> _SECOBS;
        /// <summary>
        /// Getting a set runs no database query. An ObjectSet is an IQueryable, and SQL runs only
        /// when a query built from it is enumerated, e.g. by ToList or First.
        /// </summary>
        public ObjectSet<SECOBS> SECOBS { get { return _SECOBS ?? (_SECOBS = CreateObjectSet<SECOBS>("SECOBS")); } }
        private ObjectSet<NODOBS> _NODOBS;
        public ObjectSet<NODOBS> NODOBS { get { return _NODOBS ?? (_NODOBS = CreateObjectSet<NODOBS>("NODOBS")); } }
        private ObjectSet<LSOBS> _LSOBS;
        public ObjectSet<LSOBS> LSOBS { get { return _LSOBS ?? (_LSOBS = CreateObjectSet<LSOBS>("LSOBS")); } }
        private ObjectSet<SECOBSMM> _SECOBSMM;
        public ObjectSet<SECOBSMM> SECOBSMM { get { return _SECOBSMM ?? (_SECOBSMM = CreateObjectSet<SECOBSMM>("SECOBSMM")); } }
        private ObjectSet<NODOBSMM> _NODOBSMM;
        public ObjectSet<NODOBSMM> NODOBSMM { get { return _NODOBSMM ?? (_NODOBSMM = CreateObjectSet<NODOBSMM>("NODOBSMM")); } }
        private ObjectSet<LSOBSMM> _LSOBSMM;
        public ObjectSet<LSOBSMM> LSOBSMM { get { return _LSOBSMM ?? (_LSOBSMM = CreateObjectSet<LSOBSMM>("LSOBSMM")); } }
        private ObjectSet<SECSTAT> _SECSTAT;
        public ObjectSet<SECSTAT> SECSTAT { get { return _SECSTAT ?? (_SECSTAT = CreateObjectSet<SECSTAT>("SECSTAT")); } }
        private ObjectSet<NODSTAT> _NODSTAT;
        public ObjectSet<NODSTAT> NODSTAT { get { return _NODSTAT ?? (_NODSTAT = CreateObjectSet<NODSTAT>("NODSTAT")); } }
        private ObjectSet<NODPART> _NODPART;
        public ObjectSet<NODPART> NODPART { get { return _NODPART ?? (_NODPART = CreateObjectSet<NODPART>("NODPART")); } }
        private ObjectSet<NODENTRY> _NODENTRY;
        public ObjectSet<NODENTRY> NODENTRY { get { return _NODENTRY ?? (_NODENTRY = CreateObjectSet<NODENTRY>("NODENTRY")); } }
        private ObjectSet<NODBLDG> _NODBLDG;
        public ObjectSet<NODBLDG> NODBLDG { get { return _NODBLDG ?? (_NODBLDG = CreateObjectSet<NODBLDG>("NODBLDG")); } }
        private ObjectSet<JOB> _JOB;
        /// <summary>
        /// AddObject on any of these sets marks a new entity as Added, and DeleteObject marks an
        /// attached one as Deleted. Neither change reaches the database until SaveChanges is called
        /// on this context.
        /// </summary>
        public ObjectSet<JOB> JOB { get { return _JOB ?? (_JOB = CreateObjectSet<JOB>("JOB")); } }
        private ObjectSet<JOBPX> _JOBPX;
        public ObjectSet<JOBPX> JOBPX { get { return _JOBPX ?? (_JOBPX = CreateObjectSet<JOBPX>("JOBPX")); } }
        private ObjectSet<POINT> _POINT;
        public ObjectSet<POINT> POINT { get { return _POINT ?? (_POINT = CreateObjectSet<POINT>("POINT")); } }
        private ObjectSet<USRCOL> _USRCOL;
        public ObjectSet<USRCOL> USRCOL { get { return _USRCOL ?? (_USRCOL = CreateObjectSet<USRCOL>("USRCOL")); } }
        private ObjectSet<USRVER> _USRVER;
        public ObjectSet<USRVER> USRVER { get { return _USRVER ?? (_USRVER = CreateObjectSet<USRVER>("USRVER")); } }
        private ObjectSet<TECHASST> _TECHASST;
        public ObjectSet<TECHASST> TECHASST { get { return _TECHASST ?? (_TECHASST = CreateObjectSet<TECHASST>("TECHASST")); } }
        private ObjectSet<PROJHIST> _PROJHIST;
        public ObjectSet<PROJHIST> PROJHIST { get { return _PROJHIST ?? (_PROJHIST = CreateObjectSet<PROJHIST>("PROJHIST")); } }
        private ObjectSet<OPERATOR> _OPERATOR;
        public ObjectSet<OPERATOR> OPERATOR { get { return _OPERATOR ?? (_OPERATOR = CreateObjectSet<OPERATOR>("OPERATOR")); } }
        private ObjectSet<EQUIPMENT> _EQUIPMENT;
        /// <summary>
        /// Holds EQUIPMENT entities, keyed by EQ_PK. A query on this set has no guaranteed row
        /// order, so results come back sorted only with an explicit OrderBy, for example on
        /// EQ_SortOrder.
        /// </summary>
        public ObjectSet<EQUIPMENT> EQUIPMENT { get { return _EQUIPMENT ?? (_EQUIPMENT = CreateObjectSet<EQUIPMENT>("EQUIPMENT")); } }
        private ObjectSet<PARTICIPANT> _PARTICIPANT;
        public ObjectSet<PARTICIPANT> PARTICIPANT { get { return _PARTICIPANT ?? (_PARTICIPANT = CreateObjectSet<PARTICIPANT>("PARTICIPANT")); } }
        private ObjectSet<CATALOG> _CATALOG;
        public ObjectSet<CATALOG> CATALOG { get { return _CATALOG ?? (_CATALOG = CreateObjectSet<CATALOG>("CATALOG")); } }
        private ObjectSet<COLUMNS> _COLUMNS;
        /// <summary>
        /// Holds COLUMNS entities, keyed by COL_PK, each with a non-nullable COL_Catalog_FK.
        /// Filtering by catalog is a Guid comparison, e.g. COLUMNS.Where(c =&gt; c.COL_Catalog_FK
        /// == id).
        /// </summary>
        public ObjectSet<COLUMNS> COLUMNS { get { return _COLUMNS ?? (_COLUMNS = CreateObjectSet<COLUMNS>("COLUMNS")); } }
        private ObjectSet<SYSTPL> _SYSTPL;
        public ObjectSet<SYSTPL> SYSTPL { get { return _SYSTPL ?? (_SYSTPL = CreateObjectSet<SYSTPL>("SYSTPL")); } }
        private ObjectSet<SYSCOL> _SYSCOL;
        public ObjectSet<SYSCOL> SYSCOL { get { return _SYSCOL ?? (_SYSCOL = CreateObjectSet<SYSCOL>("SYSCOL")); } }
        private ObjectSet<SYSVER> _SYSVER;
        public ObjectSet<SYSVER> SYSVER { get { return _SYSVER ?? (_SYSVER = CreateObjectSet<SYSVER>("SYSVER")); } }
        private ObjectSet<CATDIR> _CATDIR;
        public ObjectSet<CATDIR> CATDIR { get { return _CATDIR ?? (_CATDIR = CreateObjectSet<CATDIR>("CATDIR")); } }
        private ObjectSet<PROJDIR> _PROJDIR;
        public ObjectSet<PROJDIR> PROJDIR { get { return _PROJDIR ?? (_PROJDIR = CreateObjectSet<PROJDIR>("PROJDIR")); } }
        private ObjectSet<PROJUX> _PROJUX;
        public ObjectSet<PROJUX> PROJUX { get { return _PROJUX ?? (_PROJUX = CreateObjectSet<PROJUX>("PROJUX")); } }
        private ObjectSet<VXCOLUMN> _VXCOLUMN;
        public ObjectSet<VXCOLUMN> VXCOLUMN { get { return _VXCOLUMN ?? (_VXCOLUMN = CreateObjectSet<VXCOLUMN>("VXCOLUMN")); } }
        private ObjectSet<TABLEDIR> _TABLEDIR;
        public ObjectSet<TABLEDIR> TABLEDIR { get { return _TABLEDIR ?? (_TABLEDIR = CreateObjectSet<TABLEDIR>("TABLEDIR")); } }
        private ObjectSet<TYPE> _TYPE;
        public ObjectSet<TYPE> TYPE { get { return _TYPE ?? (_TYPE = CreateObjectSet<TYPE>("TYPE")); } }
        private ObjectSet<LIST> _LIST;
        public ObjectSet<LIST> LIST { get { return _LIST ?? (_LIST = CreateObjectSet<LIST>("LIST")); } }
        private ObjectSet<PARAM> _PARAM;
        public ObjectSet<PARAM> PARAM { get { return _PARAM ?? (_PARAM = CreateObjectSet<PARAM>("PARAM")); } }
        private ObjectSet<PARAMX> _PARAMX;
        public ObjectSet<PARAMX> PARAMX { get { return _PARAMX ?? (_PARAMX = CreateObjectSet<PARAMX>("PARAMX")); } }
        private ObjectSet<BASECODE> _BASECODE;
        public ObjectSet<BASECODE> BASECODE { get { return _BASECODE ?? (_BASECODE = CreateObjectSet<BASECODE>("BASECODE")); } }
        private ObjectSet<CHAREXT> _CHAREXT;
        /// <summary>
        /// Holds CHAREXT entities, keyed by CE_PK. CE_BaseCode_REF is a plain nullable Guid, so any
        /// join with another set is written as a key comparison in the query, not followed as a
        /// navigation property.
        /// </summary>
        public ObjectSet<CHAREXT> CHAREXT { get { return _CHAREXT ?? (_CHAREXT = CreateObjectSet<CHAREXT>("CHAREXT")); } }
        private ObjectSet<CLASS> _CLASS;
        /// <summary>
        /// Holds CLASS entities, keyed by CLASS_PK. A lookup by text key, e.g.
        /// CLASS.FirstOrDefault(c =&gt; c.CLASS_Key == k), returns null when nothing matches and
        /// the first row found when several match.
        /// </summary>
        public ObjectSet<CLASS> CLASS { get { return _CLASS ?? (_CLASS = CreateObjectSet<CLASS>("CLASS")); } }
        private ObjectSet<COL> _COL;
        /// <summary>
        /// Holds COL entities, keyed by COLM_PK. This set is separate from COLUMNS above, even
        /// though both types have a COL_Caption property.
        /// </summary>
        public ObjectSet<COL> COL { get { return _COL ?? (_COL = CreateObjectSet<COL>("COL")); } }
        private ObjectSet<LC> _LC;
        public ObjectSet<LC> LC { get { return _LC ?? (_LC = CreateObjectSet<LC>("LC")); } }
        private ObjectSet<PT> _PT;
        public ObjectSet<PT> PT { get { return _PT ?? (_PT = CreateObjectSet<PT>("PT")); } }
        private ObjectSet<CPX> _CPX;
        /// <summary>
        /// Holds CPX entities. Selecting rows that have a profile means testing
        /// CPX_Profile_REF.HasValue or comparing it with null explicitly.
        /// </summary>
        public ObjectSet<CPX> CPX { get { return _CPX ?? (_CPX = CreateObjectSet<CPX>("CPX")); } }
        private ObjectSet<CT> _CT;
        /// <summary>
        /// CT and DAT entities hold only their keys, so reading from these two sets yields key
        /// values and nothing else.
        /// </summary>
        public ObjectSet<CT> CT { get { return _CT ?? (_CT = CreateObjectSet<CT>("CT")); } }
        private ObjectSet<DAT> _DAT;
        public ObjectSet<DAT> DAT { get { return _DAT ?? (_DAT = CreateObjectSet<DAT>("DAT")); } }
        private ObjectSet<USER> _USER;
        public ObjectSet<USER> USER { get { return _USER ?? (_USER = CreateObjectSet<USER>("USER")); } }
        private ObjectSet<USERGROUP> _USERGROUP;
        public ObjectSet<USERGROUP> USERGROUP { get { return _USERGROUP ?? (_USERGROUP = CreateObjectSet<USERGROUP>("USERGROUP")); } }
        private ObjectSet<UGRIGHTS> _UGRIGHTS;
        public ObjectSet<UGRIGHTS> UGRIGHTS { get { return _UGRIGHTS ?? (_UGRIGHTS = CreateObjectSet<UGRIGHTS>("UGRIGHTS")); } }
        private ObjectSet<MANDATOR> _MANDATOR;
        public ObjectSet<MANDATOR> MANDATOR { get { return _MANDATOR ?? (_MANDATOR = CreateObjectSet<MANDATOR>("MANDATOR")); } }
        private ObjectSet<METADIR> _METADIR;
        public ObjectSet<METADIR> METADIR { get { return _METADIR ?? (_METADIR = CreateObjectSet<METADIR>("METADIR")); } }
        private ObjectSet<METAUX> _METAUX;
        public ObjectSet<METAUX> METAUX { get { return _METAUX ?? (_METAUX = CreateObjectSet<METAUX>("METAUX")); } }
        private ObjectSet<PROGVIEW> _PROGVIEW;
        public ObjectSet<PROGVIEW> PROGVIEW { get { return _PROGVIEW ?? (_PROGVIEW = CreateObjectSet<PROGVIEW>("PROGVIEW")); } }
        private ObjectSet<CATUX> _CATUX;
        /// <summary>
        /// Each CATUX row carries two non-nullable Guid keys, so matching a user and directory pair
        /// compares both, e.g. CUX_User_FK == u &amp;&amp; CUX_CatalogDir_FK == d.
        /// </summary>
        public ObjectSet<CATUX> CATUX { get { return _CATUX ?? (_CATUX = CreateObjectSet<CATUX>("CATUX")); } }
        private ObjectSet<METAVER> _METAVER;
        public ObjectSet<METAVER> METAVER { get { return _METAVER ?? (_METAVER = CreateObjectSet<METAVER>("METAVER")); } }
        private ObjectSet<CATVER> _CATVER;
        /// <summary>
        /// Holds CATVER entities. VER_Version is text, so ordering by it in a query sorts under the
        /// database's collation, not by numeric version.
        /// </summary>
        public ObjectSet<CATVER> CATVER { get { return _CATVER ?? (_CATVER = CreateObjectSet<CATVER>("CATVER")); } }
        private ObjectSet<CATPRO> _CATPRO;
        /// <summary>
        /// Holds CATPRO entities. PRO_IsStart is bool?, so a query for start rows compares it with
        /// true, and rows holding null match neither true nor false.
        /// </summary>
        public ObjectSet<CATPRO> CATPRO { get { return _CATPRO ?? (_CATPRO = CreateObjectSet<CATPRO>("CATPRO")); } }
        private ObjectSet<CATTRASH> _CATTRASH;
        /// <summary>
        /// Holds CATTRASH entities, whose TRA_Table string and TRA_Record_REF Guid are not tied to
        /// any set by the model.
        /// </summary>
        public ObjectSet<CATTRASH> CATTRASH { get { return _CATTRASH ?? (_CATTRASH = CreateObjectSet<CATTRASH>("CATTRASH")); } }
        private ObjectSet<GEOOBJ> _GEOOBJ;
        public ObjectSet<GEOOBJ> GEOOBJ { get { return _GEOOBJ ?? (_GEOOBJ = CreateObjectSet<GEOOBJ>("GEOOBJ")); } }
        private ObjectSet<GEOOBJX> _GEOOBJX;
        public ObjectSet<GEOOBJX> GEOOBJX { get { return _GEOOBJX ?? (_GEOOBJX = CreateObjectSet<GEOOBJX>("GEOOBJX")); } }
        private ObjectSet<LOCATION> _LOCATION;
        public ObjectSet<LOCATION> LOCATION { get { return _LOCATION ?? (_LOCATION = CreateObjectSet<LOCATION>("LOCATION")); } }
        private ObjectSet<SECPX> _SECPX;
        public ObjectSet<SECPX> SECPX { get { return _SECPX ?? (_SECPX = CreateObjectSet<SECPX>("SECPX")); } }
        private ObjectSet<NODPX> _NODPX;
        public ObjectSet<NODPX> NODPX { get { return _NODPX ?? (_NODPX = CreateObjectSet<NODPX>("NODPX")); } }
        private ObjectSet<DOCU> _DOCU;
        /// <summary>
        /// Holds DOCU entities, keyed by DOC_PK; file name and path come back as separate columns.
        /// </summary>
        public ObjectSet<DOCU> DOCU { get { return _DOCU ?? (_DOCU = CreateObjectSet<DOCU>("DOCU")); } }
        private ObjectSet<SECHIST> _SECHIST;
        public ObjectSet<SECHIST> SECHIST { get { return _SECHIST ?? (_SECHIST = CreateObjectSet<SECHIST>("SECHIST")); } }
        private ObjectSet<NODHIST> _NODHIST;
        public ObjectSet<NODHIST> NODHIST { get { return _NODHIST ?? (_NODHIST = CreateObjectSet<NODHIST>("NODHIST")); } }
        private ObjectSet<USRLIST> _USRLIST;
        public ObjectSet<USRLIST> USRLIST { get { return _USRLIST ?? (_USRLIST = CreateObjectSet<USRLIST>("USRLIST")); } }
        private ObjectSet<SYSLIST> _SYSLIST;
        public ObjectSet<SYSLIST> SYSLIST { get { return _SYSLIST ?? (_SYSLIST = CreateObjectSet<SYSLIST>("SYSLIST")); } }
        private ObjectSet<PROJDIRD> _PROJDIRD;
        public ObjectSet<PROJDIRD> PROJDIRD { get { return _PROJDIRD ?? (_PROJDIRD = CreateObjectSet<PROJDIRD>("PROJDIRD")); } }
        private ObjectSet<SECMES> _SECMES;
        /// <summary>
        /// By default, queries started from any of these sets use MergeOption.AppendOnly and track
        /// each loaded entity in this context, so a long-lived context keeps every row it has
        /// loaded. Setting MergeOption to NoTracking on a set turns tracking off for queries built
        /// from it.
        /// </summary>
        public ObjectSet<SECMES> SECMES { get { return _SECMES ?? (_SECMES = CreateObjectSet<SECMES>("SECMES")); } }
        private ObjectSet<SECMESPNT> _SECMESPNT;
        public ObjectSet<SECMESPNT> SECMESPNT { get { return _SECMESPNT ?? (_SECMESPNT = CreateObjectSet<SECMESPNT>("SECMESPNT")); } }
    }
}
