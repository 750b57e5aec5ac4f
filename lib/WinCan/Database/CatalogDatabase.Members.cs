/*
 * Adds to CatalogDatabase the names of the catalog data set's tables and columns, typed list
 * queries, lookups by primary key, creation of catalogs, profiles and catalog–profile links,
 * progress messages, and a static clean-up of records marked deleted. The list methods pass their
 * filter, order and paging straight to Query<T>. The FindPK… methods work out the entity type and
 * key column by reflection and call the base class's FindBy. The Find…ByPK methods call FindBy
 * with a fixed key column and wrap the result through Cast. CleanDatabase works from the table
 * definitions in the catalog script rather than from the model.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using TORLATIX.Data;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Database
{
    public partial class CatalogDatabase
    {
        #region names of catalog data set tables and columns

        public const string TABLE_NAME_CAT_DIR = "Catalog";
        public const string TABLE_NAME_CAT_LOG = "CatalogLog";
        public const string TABLE_NAME_CAT_TRASH = "CatalogTrash";
        public const string TABLE_NAME_CAT_COLUMN = "CAT_COLUMN";
        public const string TABLE_NAME_CAT_COLUMN_TYPE = "CAT_COLUMN_TYPE";
        public const string TABLE_NAME_CAT_COLUMN_PARAMETER_TYPE = "CAT_COLUMN_PARAMETER_TYPE";

        public const string COLUMN_NAME_CAT_DIR_GUID = "CDIR_PK";
        public const string COLUMN_NAME_CAT_DIR_DATE = "CDIR_CreationDate";
        public const string COLUMN_NAME_CAT_DIR_DESC = "CDIR_Description";
        public const string COLUMN_NAME_CAT_DIR_FILENAME = "CDIR_Path2File";
        public const string COLUMN_NAME_CAT_DIR_INSTALLED = "CDIR_Installed";
        public const string COLUMN_NAME_CAT_DIR_LANG = "CDIR_Language";
        public const string COLUMN_NAME_CAT_DIR_ORIGIN = "CDIR_Country";
        public const string COLUMN_NAME_CAT_DIR_USED = "CDIR_LastUsed";
        public const string COLUMN_NAME_CAT_DIR_VERS = "CDIR_Version";
        /// <summary>
        /// This is the same column as COLUMN_NAME_CAT_DIR_VERS: both constants give "CDIR_Version".
        /// </summary>
        public const string COLUMN_NAME_CAT_DIR_VERSION = "CDIR_Version";
        public const string COLUMN_NAME_CAT_LOG_GUID_REF = "CAT_LOG_GUID_REF";
        public const string COLUMN_NAME_CAT_COLUMN_CODE = "CAT_COLUMN_CODE";
        public const string COLUMN_NAME_CAT_COLUMN_CONTENT_VALUE = "CAT_COLUMN_CONTENT_VALUE";
        public const string COLUMN_NAME_CAT_COLUMN_GROUP_REF = "CAT_COLUMN_GROUP_REF";
        public const string COLUMN_NAME_CAT_COLUMN_INDEX = "CAT_COLUMN_INDEX";
        public const string COLUMN_NAME_CAT_COLUMN_PARAMETER_TYPE = "CAT_COLUMN_PARAMETER_TYPE";
        public const string COLUMN_NAME_CAT_COLUMN_PARAMETER_TYPE_CODE = "CAT_COLUMN_PARAMETER_TYPE_CODE";
        public const string COLUMN_NAME_CAT_COLUMN_PARAMETER_TYPE_DESCRIPTION = "CAT_COLUMN_PARAMETER_TYPE_DESCRIPTION";
        public const string COLUMN_NAME_CAT_COLUMN_TYPE_CODE = "CAT_COLUMN_TYPE_CODE";
        public const string COLUMN_NAME_CAT_COLUMN_TYPE_GROUP = "CAT_COLUMN_TYPE_GROUP";
        public const string COLUMN_NAME_CAT_COLUMN_UNIT = "CAT_COLUMN_UNIT";
        public const string COLUMN_NAME_CAT_COLUMN_XMLVALUE = "CAT_COLUMN_XMLVALUE";

        #endregion

        #region lists

        /// <summary>
        /// Each list method passes where, orderBy, skip and take straight to Query&lt;T&gt; and
        /// returns its array. For example, skip 20 with take 10 asks for the third page of ten.
        /// </summary>
        public CATALOG[] CATALOGS(string where, string orderBy, int skip, int take) { return Query<CATALOG>(where, orderBy, skip, take); }
        public CATVER[] CATVERS(string where, string orderBy, int skip, int take) { return Query<CATVER>(where, orderBy, skip, take); }
        public CATPRO[] PROFILES(string where, string orderBy, int skip, int take) { return Query<CATPRO>(where, orderBy, skip, take); }
        public BASECODE[] BASECODES(string where, string orderBy, int skip, int take) { return Query<BASECODE>(where, orderBy, skip, take); }
        public CHAREXT[] CHAREXTS(string where, string orderBy, int skip, int take) { return Query<CHAREXT>(where, orderBy, skip, take); }
        public CLASS[] CLASSES(string where, string orderBy, int skip, int take) { return Query<CLASS>(where, orderBy, skip, take); }
        public CT[] CODETYPES(string where, string orderBy, int skip, int take) { return Query<CT>(where, orderBy, skip, take); }
        public COL[] COLUMNS(string where, string orderBy, int skip, int take) { return Query<COL>(where, orderBy, skip, take); }
        public CPX[] CPXS(string where, string orderBy, int skip, int take) { return Query<CPX>(where, orderBy, skip, take); }
        public DAT[] DATAARRAYTYPES(string where, string orderBy, int skip, int take) { return Query<DAT>(where, orderBy, skip, take); }
        public LC[] LISTCLASSES(string where, string orderBy, int skip, int take) { return Query<LC>(where, orderBy, skip, take); }
        public LIST[] LISTITEMS(string where, string orderBy, int skip, int take) { return Query<LIST>(where, orderBy, skip, take); }
        public PARAM[] PARAMS(string where, string orderBy, int skip, int take) { return Query<PARAM>(where, orderBy, skip, take); }
        public PT[] PARAMTYPES(string where, string orderBy, int skip, int take) { return Query<PT>(where, orderBy, skip, take); }
        public PARAMX[] PARAMXS(string where, string orderBy, int skip, int take) { return Query<PARAMX>(where, orderBy, skip, take); }

        #endregion

        /// <summary>The last progress message given by a long operation.</summary>
        public string LastMessage { get; private set; }

        /// <summary>Reports progress of a long operation (kept as LastMessage, written to the trace).</summary>
        public void Message(string text)
        {
            // Only the latest text is kept in LastMessage. Each call also writes it to the trace
            // under the category "CatalogDatabase".
            LastMessage = text;
            System.Diagnostics.Trace.WriteLine(text, "CatalogDatabase");
        }

        /// <summary>Version of the catalog service: here the version of this library.</summary>
        public string ServiceVersion()
        {
            // Returns the version of the assembly that holds CatalogDatabase, as its four-part
            // string.
            return typeof(CatalogDatabase).Assembly.GetName().Version.ToString();
        }

        public CatVers Version()
        {
            // Takes the newest version row, ordered by VER_Date descending with skip 0 and take 1.
            // It returns null when there is no version row.
            CATVER v = Query<CATVER>(null, "VER_Date DESC", 0, 1).FirstOrDefault();
            return v == null ? null : new CatVers(this, v);
        }

        /// <summary>The identifier of this database, given when it was created.</summary>
        public Guid OriginGUID()
        {
            // The oldest version row (VER_Date ascending) is taken as the one written at creation,
            // and its key serves as the database's identifier. It returns Guid.Empty when there is
            // no version row.
            CATVER v = Query<CATVER>(null, "VER_Date", 0, 1).FirstOrDefault();
            return v == null ? Guid.Empty : v.VER_PK;
        }

        #region records by key, as the catalog editor's save finds them (null: not there, or a table the model does not carry)

        /// <summary>
        /// Each finder returns null when the record is missing, or when FindPK finds no fitting
        /// constructor for the type. The words after "By" in a finder's name do not change the
        /// lookup, which always goes by primary key.
        /// </summary>
        public CatVers FindPKCatVersByDataset(Guid pk) { return FindPK<CatVers>(pk); }
        public CatTrash FindPKCatTrashByDescr(Guid pk) { return FindPK<CatTrash>(pk); }
        public TORLATIX.WinCan.Standards.Catalog FindPKCatalogByName(Guid pk) { return FindPK<TORLATIX.WinCan.Standards.Catalog>(pk); }
        public ParamType FindPKParamTypeByDescr(Guid pk) { return FindPK<ParamType>(pk); }
        public CodeType FindPKCodeTypeByName(Guid pk) { return FindPK<CodeType>(pk); }
        public CatPro FindPKCatProByName(Guid pk) { return FindPK<CatPro>(pk); }
        public CpX FindPKCpXByXKeyused(Guid pk) { return FindPK<CpX>(pk); }
        public ColumnType FindPKColumnTypeByDescrEng(Guid pk) { return FindPK<ColumnType>(pk); }
        public DataArrayType FindPKDataArrayTypeByDa_Name(Guid pk) { return FindPK<DataArrayType>(pk); }
        public Class FindPKClassByGlobalNr(Guid pk) { return FindPK<Class>(pk); }
        public BaseCode FindPKCodeByCode(Guid pk) { return FindPK<BaseCode>(pk); }
        public CharExt FindPKCharExtByShortcut(Guid pk) { return FindPK<CharExt>(pk); }
        public TORLATIX.WinCan.Standards.Param FindPKParamByShortcut(Guid pk) { return FindPK<TORLATIX.WinCan.Standards.Param>(pk); }
        public ListClass FindPKListClassByShortcut(Guid pk) { return FindPK<ListClass>(pk); }
        public TORLATIX.WinCan.Standards.ListItem FindPKListItemByListShort(Guid pk) { return FindPK<TORLATIX.WinCan.Standards.ListItem>(pk); }
        public ParamX FindPKParamXByXKeyused(Guid pk) { return FindPK<ParamX>(pk); }
        public Column FindPKColumnByShortcut(Guid pk) { return FindPK<Column>(pk); }
        public ClX FindPKClXByXKeyused(Guid pk) { return FindPK<ClX>(pk); }
        public Rating FindPKRatingByShortcut(Guid pk) { return FindPK<Rating>(pk); }
        public RatingObject FindPKRatingObjectByObjectDescription(Guid pk) { return FindPK<RatingObject>(pk); }
        public RatingOverall FindPKRatingOverallByDescription(Guid pk) { return FindPK<RatingOverall>(pk); }
        public RatingParam FindPKRatingParamByShortcut(Guid pk) { return FindPK<RatingParam>(pk); }
        public CatLog FindPKCatLogByGuid(Guid pk) { return FindPK<CatLog>(pk); }

        /// <summary>The record of a business type (its constructor names the entity) by the key column of its table.</summary>
        private T FindPK<T>(Guid pk) where T : BaseObjects
        {
            // Picks the first public constructor that takes two parameters and whose second
            // parameter is an EntityObject type, for example CatPro's (CatalogDatabase, CATPRO).
            // That second parameter's type names the entity to look up.
            System.Reflection.ConstructorInfo ctor = typeof(T).GetConstructors().FirstOrDefault(c => c.GetParameters().Length == 2
                && typeof(System.Data.Objects.DataClasses.EntityObject).IsAssignableFrom(c.GetParameters()[1].ParameterType));
            if (ctor == null) return null;
            Type entity = ctor.GetParameters()[1].ParameterType;
            // The key column is the property whose EdmScalarProperty has EntityKeyProperty = true;
            // for USER that is USER_PK.
            System.Reflection.PropertyInfo key = entity.GetProperties().FirstOrDefault(p => p.GetCustomAttributes(typeof(System.Data.Objects.DataClasses.EdmScalarPropertyAttribute), false)
                .Cast<System.Data.Objects.DataClasses.EdmScalarPropertyAttribute>().Any(a => a.EntityKeyProperty));
            // FindBy is non-public, so it is looked up by reflection on the base class of the
            // runtime type, made generic over the entity, and called with the key name and value.
            // For example, CatPro leads to FindBy<CATPRO>("PRO_PK", pk), the same call
            // FindCatProByPK makes directly.
            object record = GetType().BaseType.GetMethod("FindBy", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .MakeGenericMethod(entity).Invoke(this, new object[] { key.Name, pk });
            // The record found is wrapped by calling that same constructor with this database and
            // the record.
            return record == null ? null : (T)ctor.Invoke(new[] { this, record });
        }

        #endregion

        /// <summary>
        /// These call FindBy directly, with the key column named in code, and then pass the result
        /// through Wrap.
        /// </summary>
        public TORLATIX.WinCan.Standards.Catalog FindCatalogByPK(Guid pk) { return Wrap<TORLATIX.WinCan.Standards.Catalog>(FindBy<CATALOG>("CTL_PK", pk)); }
        public CatPro FindCatProByPK(Guid pk) { return Wrap<CatPro>(FindBy<CATPRO>("PRO_PK", pk)); }
        public CatTrash FindCatalogTrashByPK(Guid pk) { return Wrap<CatTrash>(FindBy<CATTRASH>("TRA_PK", pk)); }

        /// <summary>The catalog of a base type, country, language, object type and custom type; null when there is none.</summary>
        public TORLATIX.WinCan.Standards.Catalog FindCatalogByCatalog(string baseType, string country, string language, string objectType, string customType)
        {
            // All catalogs are loaded with ToList and compared in memory, so Same applies: null
            // and empty match each other and case is ignored. For example, a null country finds a
            // catalog whose CAT_Country is "", and "de" finds "DE". The first match in list order
            // wins.
            CATALOG c = Entity.CATALOG.ToList().FirstOrDefault(x => Same(x.CAT_BaseType, baseType) && Same(x.CAT_Country, country)
                && Same(x.CAT_Language, language) && Same(x.CAT_ObjectType, objectType) && Same(x.CAT_CustomType, customType));
            return Wrap<TORLATIX.WinCan.Standards.Catalog>(c);
        }

        private static bool Same(string a, string b) { return string.Equals(a ?? string.Empty, b ?? string.Empty, StringComparison.OrdinalIgnoreCase); }

        /// <summary>A new catalog (key given or new), with its base type, country, language, object type and custom type.</summary>
        public TORLATIX.WinCan.Standards.Catalog NewCatalog(Guid? pk, string baseType, string key, string description, string customType, string objectType, bool insert)
        {
            // A null pk gets a fresh Guid. With insert false, the wrapper is returned without
            // being stored, so the caller can insert it later.
            CATALOG c = new CATALOG { CTL_PK = pk ?? Guid.NewGuid(), CTL_Key = key, CTL_Description = description, CAT_BaseType = baseType, CAT_CustomType = customType, CAT_ObjectType = objectType };
            TORLATIX.WinCan.Standards.Catalog cat = new TORLATIX.WinCan.Standards.Catalog(this, c);
            if (insert) Insert(cat);
            return cat;
        }

        /// <summary>A new catalog profile.</summary>
        public CatPro NewCatPro(string key, bool insert)
        {
            CatPro p = new CatPro(this, new CATPRO { PRO_PK = Guid.NewGuid(), PRO_Key = key });
            if (insert) Insert(p);
            return p;
        }

        /// <summary>
        /// Null stays null. Otherwise Cast builds the business object, and the cast to T throws
        /// InvalidCastException if Cast returns another type.
        /// </summary>
        private T Wrap<T>(System.Data.Objects.DataClasses.EntityObject record) where T : BaseObjects { return record == null ? null : (T)Cast(record); }

        /// <summary>Links a catalog to a profile.</summary>
        public CpX NewCpX(Guid catalog, Guid profile, bool active, bool insert)
        {
            // The link gets a new key. The catalog and profile keys are stored as given, without
            // checking that they exist.
            CpX x = new CpX(this, new CPX { CPX_PK = Guid.NewGuid(), CPX_Catalog_REF = catalog, CPX_Profile_REF = profile });
            if (insert) Insert(x);
            return x;
        }

        /// <summary>
        /// Cleans a catalog database: mode 0 removes the records marked deleted, mode 1 takes their deletion marks back.
        /// Answers null when done, else the error text.
        /// </summary>
        public static object CleanDatabase(int mode, ConnectionInfo info)
        {
            try
            {
                using (DataConnector c = new DataConnector(info))
                {
                    c.Open();
                    // Each "CREATE TABLE [name] (…);" block of the catalog script is taken in
                    // turn, and the body match stops at the first semicolon. A missing script is
                    // read as empty and changes nothing.
                    foreach (Match m in Regex.Matches(ReadScript("Catalog") ?? "", @"CREATE TABLE \[(\w+)\] \(([^;]*)\);"))
                    {
                        // Only the first column whose name ends in _Deleted counts; tables without
                        // such a column are left alone.
                        Match del = Regex.Match(m.Groups[2].Value, @"\[(\w+_Deleted)\]");
                        // Any mode other than 1 deletes. For example, a table [CATALOG] with a
                        // column [CTL_Deleted] gives "DELETE FROM [CATALOG] WHERE [CTL_Deleted] IS
                        // NOT NULL", while mode 1 gives "UPDATE [CATALOG] SET [CTL_Deleted] = NULL
                        // WHERE [CTL_Deleted] IS NOT NULL".
                        if (del.Success) Exec(c, (mode == 1 ? "UPDATE [" + m.Groups[1].Value + "] SET [" + del.Groups[1].Value + "] = NULL" : "DELETE FROM [" + m.Groups[1].Value + "]")
                            + " WHERE [" + del.Groups[1].Value + "] IS NOT NULL");
                    }
                    c.Close();
                }
                // Null means every statement ran. The first exception stops the loop, and the
                // statements already executed stay executed.
                return null;
            }
            catch (Exception ex)
            {
                // The answer is the message of the first failure; the using block has already
                // disposed the connector by this point.
                return ex.Message;
            }
        }

        private static void Exec(DataConnector c, string sql)
        {
            // Runs one statement on the connector's connection and disposes the command
            // afterwards.
            using (DbCommand cmd = c.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }
    }
}
