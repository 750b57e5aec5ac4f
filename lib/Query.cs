/*
 * Counts a project's records per value of one column for each predefined statistic, or lists the
 * sections that have a value in it. The SQL runs directly on the database behind the project's
 * entity context. Definition maps each statistic to its table, grouped column and result label.
 * StoreConnection reaches the connection through reflection, and Fill streams reader rows into the
 * result table. Failures never reach the caller: a missing project or connection yields the table
 * with its columns but no rows, and a failing query leaves it empty.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Drawing;

namespace TORLATIX
{
    /// <summary>The project statistics: each query counts the project's objects per value of one column.</summary>
    public static class Query
    {
        public const string TOOLBR_MODULES_KEY_PROJECTS = "PROJECTS";
        public const string TOOLBR_MODULES_KEY_DATA = "DATA";
        public const string TOOLBR_MODULES_KEY_ADMINISTRATION = "ADMINISTRATION";
        public const string TOOLBR_MODULES_KEY_ANALYSIS = "ANALYSIS";
        public const string TOOLBR_MODULES_KEY_LAYOUT = "LAYOUT";

        /// <summary>
        /// Each member selects a row of Definition; several themed maps share one definition.
        /// </summary>
        public enum Predefined
        {
            ProjectSANISTAT, ProjectMANSTAT, ProjectERRSTAT, ProjectWEIGHTSTAT, ProjectQALERT, ProjectREHAB, ProjectINSMETH, ProjectMAT,
            // themed maps: defects (German and EN codes) and the grading schemes
            Defect, EN, GenericGrades, MaintRehabGrading, RSV, SI, SeverityGrades, SWKBW,
        }

        /// <summary>The project open now (TORLATIX.WinCan.WCProject.CurrentProject), read through UserDatabase.Entity.</summary>
        public static Func<object> CurrentProject = () =>
            typeof(Query).Assembly.GetType("TORLATIX.WinCan.WCProject")?.GetProperty("CurrentProject")?.GetValue(null, null);

        /// <summary>
        /// Result rows take these colours in turn, so the ninth row starts again at SteelBlue.
        /// </summary>
        private static readonly Color[] Palette = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.DarkOrange, Color.Teal, Color.SlateGray };

        // table, grouped column, label column name in the result
        private static Tuple<string, string, string> Definition(Predefined q)
        {
            // Item1 is the table queried, Item2 the column grouped or tested for a value, and
            // Item3 the name given to the label column of the counting result. Enum values outside
            // the named ones fall to the material statistic.
            switch (q)
            {
                case Predefined.ProjectSANISTAT: return Tuple.Create("SECTION", "OBJ_WasteWaterType", "SEC_USE");
                case Predefined.ProjectMANSTAT: return Tuple.Create("NODE", "OBJ_Type", "SEC_USE");
                case Predefined.ProjectERRSTAT: return Tuple.Create("SECOBS", "OBS_OpCode", "ERR_Name");
                case Predefined.ProjectWEIGHTSTAT: return Tuple.Create("SECTION", "OBJ_Type", "WEG_Name");
                case Predefined.ProjectQALERT: return Tuple.Create("SECOBS", "OBS_CodeTypeFlags", "ALT_Name");
                case Predefined.ProjectREHAB: return Tuple.Create("SECTION", "OBJ_Shape", "SEC_REHAB");
                case Predefined.ProjectINSMETH: return Tuple.Create("SECINSP", "INS_InspectionDir", "INS_Method");
                case Predefined.Defect:
                case Predefined.EN: return Tuple.Create("SECOBS", "OBS_OpCode", "ERR_Name");
                case Predefined.GenericGrades:
                case Predefined.MaintRehabGrading:
                case Predefined.RSV:
                case Predefined.SI:
                case Predefined.SeverityGrades:
                case Predefined.SWKBW: return Tuple.Create("SECINSP", "INS_HighestGrade", "INS_Grade");
                default: return Tuple.Create("SECTION", "OBJ_Material", "SEC_Material");
            }
        }

        public static DataSet ExecuteOnCurrentProject(Predefined query, bool withEmpty)
        {
            // No record type is passed, so the result is always the counting table.
            return ExecuteOnProject(CurrentProject(), query, withEmpty, null);
        }

        /// <summary>
        /// Table "Table" with one row per value: the value (label column), "number" and an ARGB "abscolor".
        /// With a record type, the table lists instead the keys (OBJ_PK) of the objects that have a value.
        /// </summary>
        public static DataSet ExecuteOnProject(object project, Predefined query, bool withEmpty, Type recordType)
        {
            var d = Definition(query);
            var ds = new DataSet();
            var table = ds.Tables.Add("Table");
            var conn = StoreConnection(project);
            // Any non-null record type selects the key list instead of counts; only whether it is
            // null matters here.
            if (recordType != null)
            {
                table.Columns.Add("OBJ_PK", typeof(Guid));
                if (conn == null) return ds;
                // Sections give their own keys, while inspections and observations give the key of
                // their section, with DISTINCT so each section appears once. A definition on any
                // other table, such as NODE, leaves the list empty.
                if (d.Item1 == "SECTION")
                    Fill(conn, table, "SELECT OBJ_PK FROM SECTION WHERE OBJ_Deleted IS NULL AND " + d.Item2 + " IS NOT NULL", r => table.Rows.Add(ToGuid(r[0])));
                else if (d.Item1 == "SECINSP")
                    Fill(conn, table, "SELECT DISTINCT INS_Section_FK FROM SECINSP WHERE INS_Deleted IS NULL AND " + d.Item2 + " IS NOT NULL", r => table.Rows.Add(ToGuid(r[0])));
                else if (d.Item1 == "SECOBS")
                    Fill(conn, table, "SELECT DISTINCT i.INS_Section_FK FROM SECOBS o JOIN SECINSP i ON o.OBS_Inspection_FK = i.INS_PK WHERE i.INS_Deleted IS NULL AND (o.OBS_Deleted IS NULL OR o.OBS_Deleted = 0) AND o." + d.Item2 + " IS NOT NULL", r => table.Rows.Add(ToGuid(r[0])));
                // The key list returns here, so it never gets the counting columns.
                return ds;
            }
            // The label column takes the definition's name, such as SEC_USE, even though it holds
            // the values of the grouped column.
            table.Columns.Add(d.Item3, typeof(string));
            table.Columns.Add("number", typeof(int));
            table.Columns.Add("abscolor", typeof(int));
            if (conn == null) return ds;
            // For ProjectMANSTAT without empties this gives SELECT OBJ_Type, COUNT(*) FROM NODE
            // WHERE OBJ_Type IS NOT NULL GROUP BY OBJ_Type ORDER BY 2 DESC. With empties the WHERE
            // clause is dropped and the NULL group is counted too.
            string sql = "SELECT " + d.Item2 + ", COUNT(*) FROM " + d.Item1 + (withEmpty ? "" : " WHERE " + d.Item2 + " IS NOT NULL") + " GROUP BY " + d.Item2 + " ORDER BY 2 DESC";
            // Rows arrive largest count first, and the NULL group is labelled "-". The colour is
            // picked by the number of rows already added, so the first row is SteelBlue and the
            // tenth, with 9 before it, is IndianRed.
            Fill(conn, table, sql, r => table.Rows.Add(r.IsDBNull(0) ? "-" : Convert.ToString(r.GetValue(0)), Convert.ToInt32(r.GetValue(1)), Palette[table.Rows.Count % Palette.Length].ToArgb()));
            return ds;
        }

        /// <summary>
        /// A GUID value comes back as is, and anything else is parsed from its text; text that is
        /// not a GUID throws, which Fill catches.
        /// </summary>
        private static Guid ToGuid(object o) => o is Guid ? (Guid)o : Guid.Parse(Convert.ToString(o));

        /// <summary>
        /// Runs the query and hands each reader row to the callback, which adds it to the table.
        /// </summary>
        private static void Fill(DbConnection conn, DataTable table, string sql, Action<DbDataReader> row)
        {
            bool opened = false;
            // Any error, in the query or in the callback, clears the rows added so far, so a
            // result is either complete or empty; its columns stay.
            try
            {
                // A connection opened here is closed again in finally, while one the caller
                // already had open stays open.
                if (conn.State != ConnectionState.Open) { conn.Open(); opened = true; }
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    using (var r = cmd.ExecuteReader())
                        while (r.Read()) row(r);
                }
            }
            catch (Exception) { table.Rows.Clear(); }
            finally { if (opened) conn.Close(); }
        }

        /// <summary>The database connection behind the project's entity context (project.UserDatabase.Entity).</summary>
        private static DbConnection StoreConnection(object project)
        {
            try
            {
                // The path project.UserDatabase.Entity is followed by reflection, and a missing
                // property anywhere along it gives null.
                var db = project?.GetType().GetProperty("UserDatabase")?.GetValue(project, null);
                var ctx = db?.GetType().GetProperty("Entity")?.GetValue(db, null) as ObjectContext;
                // StoreConnection is the provider's own connection beneath the entity connection,
                // so the SQL goes out in the database's dialect rather than as Entity SQL. Any
                // error gives null, which callers treat as no data.
                return (ctx?.Connection as EntityConnection)?.StoreConnection;
            }
            catch (Exception) { return null; }
        }
    }
}
