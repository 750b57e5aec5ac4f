/*
 * Holds catalog data as a DataSet whose tables mirror the catalog database. LoadSchema and
 * LoadFromFile read XML files. LoadFromDatabase copies every table of the connected catalog
 * database, copies stored deletion and change columns onto VX_ columns, then prunes everything
 * that does not belong to one catalog. Catalogs, Profiles and Version turn the tables back into
 * typed objects; Catalogs reads the database entity set instead whenever CatalogDatabase is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;

namespace TORLATIX.WinCan.Standards
{
    /// <summary>
    /// A catalog set held as tables in memory: read from the catalog database or from a catalog
    /// file (XML data set), edited by the catalog editor and written back. Schema names its tables
    /// and columns.
    /// </summary>
    public class CatalogBase : DataSet
    {
        /// <summary>
        /// CATALOG_TABLE_NAME, PROFILE_TABLE_NAME and VERSION_TABLE_NAME drive the counts, Catalogs
        /// and Version below. The literals "CATALOG" and "BASECODE" in LoadFromDatabase have the
        /// same text as CATALOG_TABLE_NAME and CODES_TABLE_NAME.
        /// </summary>
        public const string CODES_TABLE_NAME = "BASECODE";
        public const string CLASS_ID_TABLE_NAME = "CLASS";
        public const string COLUMNID_TABLE_NAME = "COL";
        public const string CONNLIST_TABLE_NAME = "CONNLIST";
        public const string CONNLIST_CLASS_TABLE_NAME = "CONNLIST_CLASS";
        public const string DATADICTIONARY_TABLE_NAME = "DATADICTIONARY";
        public const string LIST_TABLE_NAME = "LIST";
        public const string MASK_TABLE_NAME = "MASK";
        public const string NODEPART_TABLE_NAME = "NODEPART";
        public const string PARAMS_TABLE_NAME = "PARAM";
        public const string PARAM_ID_TABLE_NAME = "PARAMX";
        public const string CATALOG_TABLE_NAME = "CATALOG";
        public const string PROFILE_TABLE_NAME = "CATPRO";
        public const string VERSION_TABLE_NAME = "CATVER";

        /// <summary>Names of the tables and columns of catalog sets.</summary>
        public static class Schema
        {
            public static class AccThresholdPerItem
            {
                public const string TableName = "AccThresholdPerItem";
            }

            public static class Answers
            {
                public const string TableName = "Answers";
            }

            public static class Conditions
            {
                public const string TableName = "Conditions";
            }

            public static class ConnectionData
            {
                public const string TableName = "ConnectionData";
            }

            public static class ConnectionTagLog
            {
                public const string TableName = "ConnectionTagLog";
            }

            public static class Connections
            {
                public const string TableName = "Connections";
            }

            public static class DropDown
            {
                public const string TableName = "DropDown";
            }

            public static class GradeProfile
            {
                public const string TableName = "GradeProfile";
            }

            public static class LineData
            {
                public const string TableName = "LineData";
            }

            public static class Localization
            {
                public const string TableName = "Localization";
            }

            public static class LocalizedStrings
            {
                public const string TableName = "LocalizedStrings";
                public const string Modified = "Modified";
            }

            public static class Observation
            {
                public const string TableName = "Observation";
            }

            public static class ObservationCatalog
            {
                public const string TableName = "ObservationCatalog";
                public const string AnswerDescription = "AnswerDescription";
                public const string AnswerDescriptionShort = "AnswerDescriptionShort";
                public const string AnswerNo = "AnswerNo";
                public const string AnswerShortCode = "AnswerShortCode";
                public const string CommentTable = "CommentTable";
                public const string Direction = "Direction";
                public const string ECode = "ECode";
                public const string LogId = "LogId";
                public const string Material = "Material";
                public const string MaterialOld = "MaterialOld";
                public const string OGInfo = "OGInfo";
                public const string OTInfo = "OTInfo";
                public const string PictId = "PictId";
                public const string PictInfo = "PictInfo";
                public const string QuestionId = "QuestionId";
                public const string QuestionInfo = "QuestionInfo";
                public const string QuestionInput = "QuestionInput";
                public const string QuestionNo = "QuestionNo";
                public const string QuestionOrder = "QuestionOrder";
                public const string QuestionOrderNo = "QuestionOrderNo";
                public const string VCode = "VCode";
            }

            public static class ObservationGroups
            {
                public const string TableName = "ObservationGroups";
            }

            public static class ObservationTypes
            {
                public const string TableName = "ObservationTypes";
            }

            public static class ParamInfo
            {
                public const string TableName = "ParamInfo";
            }

            public static class Question
            {
                public const string TableName = "Question";
            }

            public static class Settings
            {
                public const string TableName = "Settings";
                public const string LineBreak = "\n";
                public const string Separator = ";";
            }

            public static class SneltoetsCatalog
            {
                public const string TableName = "SneltoetsCatalog";
            }

            public static class SneltoetsCatalogTranslation
            {
                public const string TableName = "SneltoetsCatalogTranslation";
            }

            public static class SneltoetsReplay
            {
                public const string TableName = "SneltoetsReplay";
            }

            public static class UserActions
            {
                public const string TableName = "UserActions";
            }

            public static class UserLabels
            {
                public const string TableName = "UserLabels";
            }
        }

        public CatalogBase()
        {
            // With constraints off, loading partial data and removing rows during pruning do not
            // raise errors for keys or relations a loaded schema declares.
            EnforceConstraints = false;
        }

        public CatalogDatabase CatalogDatabase { get; set; }

        /// <summary>Connection text of the catalog database the set came from.</summary>
        public string CatalogServer { get; set; }

        /// <summary>Folder of catalog files.</summary>
        public string CatalogPath { get; set; }

        public string MemoPath { get; set; }

        /// <summary>Folder and file of the catalog set schema (XSD).</summary>
        public string SchemaPath { get; set; }
        public string DefaultSchema { get; set; } = "Catalog.xsd";

        /// <summary>Skip rows whose fields are all empty when reading.</summary>
        public bool DisableEmptyRows { get; set; }

        /// <summary>
        /// Answers 0 instead of throwing when the table is absent; ProfileCount does the same for
        /// CATPRO.
        /// </summary>
        public int CatalogCount => Tables.Contains(CATALOG_TABLE_NAME) ? Tables[CATALOG_TABLE_NAME].Rows.Count : 0;

        public int ProfileCount => Tables.Contains(PROFILE_TABLE_NAME) ? Tables[PROFILE_TABLE_NAME].Rows.Count : 0;

        /// <summary>Reads the schema file (SchemaPath\DefaultSchema) when it exists; false otherwise.</summary>
        public bool LoadSchema()
        {
            // Returns false before touching the disk when either part is empty. Errors from
            // ReadXmlSchema itself are not caught.
            if (string.IsNullOrEmpty(SchemaPath) || string.IsNullOrEmpty(DefaultSchema)) return false;
            string file = Path.Combine(SchemaPath, DefaultSchema);
            if (!File.Exists(file)) return false;
            ReadXmlSchema(file);
            return true;
        }

        /// <summary>Reads a catalog file (CatalogPath\id.xml, or the path given) into the set; false when it is missing.</summary>
        public bool LoadFromFile(string id, bool loadPics = false)
        {
            if (string.IsNullOrEmpty(id)) return false;
            // An id that already names an existing file is used as is. Otherwise it is joined to
            // CatalogPath (empty when null), and ".xml" is added unless the id already ends with
            // it in any case. So "ABC" becomes CatalogPath\ABC.xml, and "ABC.XML" keeps its name.
            string file = File.Exists(id) ? id : Path.Combine(CatalogPath ?? "", id.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? id : id + ".xml");
            if (!File.Exists(file)) return false;
            ReadXml(file, XmlReadMode.Auto);
            // Empty-row removal runs over every table of the set, not only those just read.
            if (DisableEmptyRows) RemoveEmptyRows();
            return true;
        }

        /// <summary>Reads the catalog of the given key (all without one) from the catalog database into the set, with the rows of the other tables
        /// that hang on it or on its codes; false without a database.</summary>
        public bool LoadFromDatabase(string catalogKey)
        {
            // Any missing link in the chain (database, connector or connection) gives false.
            DbConnection con = CatalogDatabase?.Connector?.Connection;
            if (con == null) return false;
            // Only a connection this method opened is closed, and the finally closes it even on an
            // exception. Exceptions are not caught here and reach the caller.
            bool wasOpen = con.State == ConnectionState.Open;
            try
            {
                if (!wasOpen) con.Open();
                foreach (string table in CatalogDatabase.Connector.BrowseTables())
                {
                    // An existing table is reused and only its rows cleared, so columns from a
                    // loaded schema, such as VX_ columns, survive. Load adds columns the table
                    // lacks.
                    DataTable t = Tables.Contains(table) ? Tables[table] : Tables.Add(table);
                    t.Clear();
                    using (DbCommand cmd = con.CreateCommand())
                    {
                        // Doubling "]" keeps a name with a bracket as one identifier: A]B becomes
                        // [A]]B].
                        cmd.CommandText = "SELECT * FROM [" + table.Replace("]", "]]") + "]";
                        using (DbDataReader reader = cmd.ExecuteReader()) t.Load(reader);
                    }
                    // the stored record's deletion mark and change stamp (<PFX>_Deleted, <PFX>_ChangeName), read as the save reads them back
                    foreach (string vx in new[] { "DELETED", "CHANGENAME" })
                    {
                        // The source is the first column ending in "_DELETED" or "_CHANGENAME"
                        // (any case) that does not start with V_ or VX_. The prefix test stops
                        // VX_DELETED, which also ends in "_DELETED", from being copied onto
                        // itself. A bool true becomes the current local time and false becomes
                        // DBNull; other values are copied unchanged.
                        DataColumn from = t.Columns.Cast<DataColumn>().FirstOrDefault(c => c.ColumnName.EndsWith("_" + vx, StringComparison.OrdinalIgnoreCase) && !c.ColumnName.StartsWith("V_") && !c.ColumnName.StartsWith("VX_"));
                        if (from != null && t.Columns.Contains("VX_" + vx)) foreach (DataRow r in t.Rows) r["VX_" + vx] = r[from] is bool b ? (b ? (object)DateTime.Now : DBNull.Value) : r[from];
                    }
                }
            }
            finally
            {
                if (!wasOpen) con.Close();
            }
            // the chosen catalog only (by its directory key), and the rows that hang on it or on its codes
            if (!string.IsNullOrEmpty(catalogKey) && Tables.Contains("CATALOG"))
            {
                DataTable catalogs = Tables["CATALOG"];
                // A catalog row stays when CDIR_Key or CTL_Key equals the key, ignoring case. A
                // non-string value reads as null and never matches, so a table with neither column
                // loses all rows. The rows are listed before removal because the collection cannot
                // change while it is enumerated.
                foreach (DataRow r in catalogs.Rows.Cast<DataRow>().Where(r => !new[] { "CDIR_Key", "CTL_Key" }.Any(c => catalogs.Columns.Contains(c) && string.Equals(r[c] as string, catalogKey, StringComparison.OrdinalIgnoreCase))).ToList())
                    catalogs.Rows.Remove(r);
                // Order matters. Rows whose _Catalog_REF or _Catalog_FK names a removed CTL_PK go
                // first, including BASECODE rows. Only then are the surviving BC_PK values used to
                // drop rows pointing at base codes of other catalogs.
                KeepRows(catalogs, "CTL_PK", "_Catalog_REF", "_Catalog_FK");
                if (Tables.Contains("BASECODE")) KeepRows(Tables["BASECODE"], "BC_PK", "_BaseCode_REF");
            }
            if (DisableEmptyRows) RemoveEmptyRows();
            return true;
        }

        // drops the rows whose reference (a column ending in one of the suffixes) names no row of the parent table
        private void KeepRows(DataTable parent, string key, params string[] suffixes)
        {
            // Keys are compared as text, ignoring case. Example: with CTL_PK values {"1"}, a row
            // whose X_Catalog_REF is "2" is removed, while a row whose reference is null stays.
            // The parent table itself is also scanned.
            if (!parent.Columns.Contains(key)) return;
            var keys = new HashSet<string>(parent.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[key])), StringComparer.OrdinalIgnoreCase);
            foreach (DataTable t in Tables)
                foreach (DataColumn c in t.Columns.Cast<DataColumn>().Where(c => suffixes.Any(x => c.ColumnName.EndsWith(x, StringComparison.OrdinalIgnoreCase))).ToList())
                    foreach (DataRow r in t.Rows.Cast<DataRow>().Where(r => !r.IsNull(c) && !keys.Contains(Convert.ToString(r[c]))).ToList()) t.Rows.Remove(r);
        }

        private void RemoveEmptyRows()
        {
            foreach (DataTable t in Tables)
                foreach (DataRow r in t.Rows.Cast<DataRow>().ToList())
                    if (r.ItemArray.All(v => v == null || v is DBNull || (v is string s && s.Length == 0))) t.Rows.Remove(r);
        }

        /// <summary>The catalogs of the set (from the catalog database when one is set).</summary>
        public Catalog[] Catalogs()
        {
            // With a database set, the in-memory tables are ignored and the entity set is read
            // again on every call.
            if (CatalogDatabase != null) return CatalogDatabase.Entity.CATALOG.ToList().Select(c => new Catalog(CatalogDatabase, c)).ToArray();
            List<Catalog> list = new List<Catalog>();
            if (!Tables.Contains(CATALOG_TABLE_NAME)) return list.ToArray();
            foreach (DataRow r in Tables[CATALOG_TABLE_NAME].Rows)
            {
                CATALOG c = new CATALOG();
                // Null fields are skipped, so the new CATALOG keeps its own defaults for them;
                // each other column is set by its name.
                foreach (DataColumn col in r.Table.Columns) if (!r.IsNull(col)) c.SetValue(col.ColumnName, r[col]);
                list.Add(new Catalog(null, c));
            }
            return list.ToArray();
        }

        /// <summary>The start profiles of the set's catalogs.</summary>
        public CatalogProfile[] Profiles() => Catalogs().Select(c => c.StartProfile()).ToArray();

        /// <summary>The version entries of the set (newest first); one empty entry when it has none.</summary>
        public CatalogVersion[] Version()
        {
            List<CatalogVersion> list = new List<CatalogVersion>();
            if (Tables.Contains(VERSION_TABLE_NAME))
                foreach (DataRow r in Tables[VERSION_TABLE_NAME].Rows)
                    list.Add(new CatalogVersion(Field(r, "VER_Version"), ToDate(Field(r, "VER_Date")), Field(r, "VER_Memo")));
            // With no version rows, one placeholder is returned, so callers always get at least
            // one element.
            if (list.Count == 0) list.Add(new CatalogVersion("", null, ""));
            // Newest date first. Rows with a missing or unparsable date count as DateTime.MinValue
            // and come last. Equal dates keep table order because OrderByDescending is stable.
            return list.OrderByDescending(v => v.Date ?? DateTime.MinValue).ToArray();
        }

        /// <summary>
        /// A missing column or a null value gives null; other values are turned into
        /// invariant-culture text.
        /// </summary>
        private static string Field(DataRow r, string column) => r.Table.Columns.Contains(column) && !r.IsNull(column) ? Convert.ToString(r[column], CultureInfo.InvariantCulture) : null;

        private static DateTime? ToDate(string text)
        {
            DateTime d;
            // Null or unparsable text gives null, and parsing uses the invariant culture to match
            // how Field formats.
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : (DateTime?)null;
        }
    }
}
