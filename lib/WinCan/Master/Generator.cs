/*
 * Creates databases, brings them up to the schema scripts of the master, and writes those scripts
 * out as files. LoadFromPriority decides once whether GetScript may read the external folder, and
 * every other method takes its SQL from GetScript. Apply parses a script with a regex into CREATE
 * TABLE statements and compares them with the tables and columns the connector reports. It then
 * either runs the missing statements or only collects them. Every step reports through Progress,
 * which raises ShowProgress and appends to a log file under ProtocolRoot.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using TORLATIX.Data;
using TORLATIX.WinCan.Data;

namespace TORLATIX.WinCan.Master
{
    /// <summary>
    /// Progress always passes FontStyle.Regular and option 0.
    /// </summary>
    public delegate void ShowProgressEventHandler(object sender, string text, Color foreColor, FontStyle style, int option);

    /// <summary>
    /// Creates and updates the databases from the master, the schema scripts of each database kind:
    /// built into the library (Internal) or, when present, the "&lt;Schema&gt;.sql" files of the external master folder.
    /// </summary>
    public class Generator : IDisposable
    {
        /// <summary>
        /// Stays None until a load. Only Internal stops GetScript from reading the external folder,
        /// so before any load, external files are used whenever they are present.
        /// </summary>
        private MasterPriorityType m_loaded = MasterPriorityType.None;

        public string ProtocolRoot { get; set; }
        public string ExternalMasterPath { get; set; }
        public string ScriptOutputPath { get; set; }
        public DataConnector GlobalConnector { get; set; }

        public event ShowProgressEventHandler ShowProgress;

        private void Progress(string text, Color color)
        {
            // Copied to a local so that a handler removed between the test and the call cannot
            // leave a null delegate.
            var h = ShowProgress;
            if (h != null) h(this, text, color, FontStyle.Regular, 0);
            if (!string.IsNullOrEmpty(ProtocolRoot))
            {
                try
                {
                    Directory.CreateDirectory(ProtocolRoot);
                    // Each line starts with a timestamp in the sortable "s" format. The log is
                    // only appended to, never truncated.
                    File.AppendAllText(Path.Combine(ProtocolRoot, "Generator.log"), DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }

        private static string ScriptName(WCSchemaType schemaType)
        {
            switch (schemaType)
            {
                case WCSchemaType.SYS: return "System";
                case WCSchemaType.USER: return "Project";
                case WCSchemaType.META: return "Meta";
                case WCSchemaType.CATALOG: return "Catalog";
                default: return null;
            }
        }

        /// <summary>The database kind of a schema script name (System, Project, Meta, Catalog).</summary>
        public static WCSchemaType SchemaType(string scriptName)
        {
            // An unknown name matches no kind, and FirstOrDefault then returns the enum's zero
            // value rather than failing.
            return s_schemas.FirstOrDefault(s => ScriptName(s) == scriptName);
        }

        private static readonly WCSchemaType[] s_schemas = { WCSchemaType.SYS, WCSchemaType.USER, WCSchemaType.META, WCSchemaType.CATALOG };

        /// <summary>The schema script of a database kind from the loaded master; null when there is none.</summary>
        public string GetScript(WCSchemaType schemaType)
        {
            string name = ScriptName(schemaType);
            if (name == null) return null;
            if (m_loaded != MasterPriorityType.Internal && !string.IsNullOrEmpty(ExternalMasterPath))
            {
                string file = Path.Combine(ExternalMasterPath, name + ".sql");
                // The external file wins over the built-in script one kind at a time. A folder
                // holding only Project.sql overrides just that kind, and the rest come from the
                // library.
                if (File.Exists(file)) return File.ReadAllText(file, Encoding.UTF8);
            }
            return TORLATIX.WinCan.Database.Database.ReadScript(name);
        }

        /// <summary>
        /// Loads the master: FILE and the Master*File kinds take the external folder when it holds scripts, else the
        /// built-in master; ArchiveFile hands back the master's version text instead of an error text.
        /// </summary>
        public MasterPriorityType LoadFromPriority(MasterPriorityType priority, out string error)
        {
            error = "";
            // The folder counts as a master when it exists and holds at least one of the four
            // script files.
            bool external = !string.IsNullOrEmpty(ExternalMasterPath) && Directory.Exists(ExternalMasterPath)
                && s_schemas.Any(s => File.Exists(Path.Combine(ExternalMasterPath, ScriptName(s) + ".sql")));
            switch (priority)
            {
                case MasterPriorityType.Internal:
                    m_loaded = MasterPriorityType.Internal;
                    break;
                case MasterPriorityType.ArchiveFile:
                    // ArchiveFile returns before the Progress line, and error carries the version
                    // text rather than staying empty.
                    m_loaded = external ? MasterPriorityType.ArchiveFile : MasterPriorityType.Internal;
                    error = MasterVersion();
                    return m_loaded;
                default:
                    // Any other kind falls back to Internal when the folder is unusable. For
                    // example, FILE with an empty ExternalMasterPath loads Internal.
                    m_loaded = external ? priority : MasterPriorityType.Internal;
                    break;
            }
            Progress("Master loaded: " + m_loaded, Color.Green);
            return m_loaded;
        }

        /// <summary>The same with the error text passed by reference.</summary>
        public MasterPriorityType LoadFromPriority(MasterPriorityType priority, ref string error, bool quiet = false)
        {
            // quiet is not used; the result and the text are exactly those of the out overload.
            string e;
            MasterPriorityType t = LoadFromPriority(priority, out e);
            error = e;
            return t;
        }

        private static string MasterVersion()
        {
            var info = TORLATIX.WinCan.Data.WinCanData.SCHEMAS.SCHEMAList.FirstOrDefault(s => s.Type == WCSchemaType.SYS);
            DateTime date = info == null ? DateTime.Today : info.LastUpdate;
            // The text is the SYS schema's LastUpdate as yyyy.MM.dd, or today when there is no SYS
            // entry. It is followed by " Build:" and the library's assembly version.
            return date.ToString("yyyy.MM.dd") + " Build:" + typeof(Generator).Assembly.GetName().Version;
        }

        /// <summary>Version and time stamp of a schema: a row with the columns Version and Timestamp.</summary>
        public DataRow GetSchemaVersion(WCSchemaType schemaType)
        {
            var table = new DataTable("SchemaVersion");
            table.Columns.Add("Version", typeof(string));
            table.Columns.Add("Timestamp", typeof(DateTime));
            var info = TORLATIX.WinCan.Data.WinCanData.SCHEMAS.SCHEMAList.FirstOrDefault(s => s.Type == schemaType);
            DateTime date = info == null ? DateTime.Today : info.LastUpdate;
            // Rows.Add puts the row into this new one-row table and returns it. The Version column
            // holds the date text, not a version number.
            return table.Rows.Add(date.ToString("yyyy.MM.dd"), date);
        }

        /// <summary>Writes every schema script of the master into the folder.</summary>
        public bool CreateAllSchemas(string folder)
        {
            if (string.IsNullOrEmpty(folder)) return false;
            // CreateDirectory does nothing when the folder already exists, and script files of the
            // same names are overwritten.
            Directory.CreateDirectory(folder);
            foreach (var s in s_schemas)
            {
                string script = GetScript(s);
                // Kinds without a script are skipped, and the result is true even when no file was
                // written.
                if (script != null) File.WriteAllText(Path.Combine(folder, ScriptName(s) + ".sql"), script, Encoding.UTF8);
            }
            Progress("Schemas written to " + folder, Color.Green);
            return true;
        }

        /// <summary>Writes the create script of a schema into the script folder (or folder) under the given name.</summary>
        public bool CreateAllScripts(WCSchemaType schemaType, DatabaseType databaseType, string folder, string name, object reserved1, object reserved2)
        {
            string script = GetScript(schemaType);
            if (script == null) return false;
            // An explicit folder is used before ScriptOutputPath. With neither, nothing is written
            // and false is returned.
            string dir = string.IsNullOrEmpty(folder) ? ScriptOutputPath : folder;
            if (string.IsNullOrEmpty(dir)) return false;
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, (string.IsNullOrEmpty(name) ? ScriptName(schemaType) : name) + ".sql"), script, Encoding.UTF8);
            return true;
        }

        public bool CreateDatabase(WCSchemaType schemaType, DatabaseType databaseType, DataConnector connector, string databaseName)
        {
            if (connector == null) return false;
            try
            {
                ConnectionInfo info = connector.Information;
                if (info != null && info.IsFileDatabase)
                {
                    // A connector opened without a database name (the server-level connection) names the new file now.
                    if (string.IsNullOrEmpty(info.DatabaseName) && !string.IsNullOrEmpty(databaseName)) connector.ChangeDatabase(databaseName);
                    connector.CreateDatabase();
                }
                else
                {
                    Exception ex;
                    // Quote brackets the name, so "a]b" is sent as [a]]b].
                    connector.ExecuteCommand("CREATE DATABASE " + Quote(databaseName), out ex);
                    // Rethrown so that the catch below reports it like any other failure.
                    if (ex != null) throw ex;
                }
                Progress("Database created: " + databaseName, Color.Green);
                return true;
            }
            catch (Exception ex)
            {
                Progress("CreateDatabase failed: " + ex.Message, Color.Red);
                return false;
            }
        }

        /// <summary>A login for the database (server databases only; file databases need none).</summary>
        public bool CreateUser(DatabaseType databaseType, DataConnector connector, string databaseName, string userName)
        {
            if (connector == null) return false;
            // With no connection information, or with a file database, nothing is created and true
            // is returned.
            if (connector.Information == null || connector.Information.IsFileDatabase) return true;
            Exception ex;
            connector.ExecuteCommand("CREATE USER " + Quote(userName), out ex);
            if (ex != null) { Progress("CreateUser failed: " + ex.Message, Color.Red); return false; }
            return true;
        }

        /// <summary>Creates the tables of the schema that the database lacks.</summary>
        public bool CreateTable(WCSchemaType schemaType, DatabaseType databaseType, DataConnector connector, string databaseName)
        {
            // databaseType and databaseName are not used; the connector decides which database is
            // changed.
            return Apply(schemaType, connector, false, null);
        }

        /// <summary>Constraints are part of the table statements of the master; this checks the tables exist.</summary>
        public bool CreateConstraint(WCSchemaType schemaType, DatabaseType databaseType, DataConnector connector, string databaseName)
        {
            if (connector == null) return false;
            // An empty or absent script yields no tables, so the result is then true.
            var wanted = Tables(GetScript(schemaType)).Select(t => t.Item1);
            var existing = new HashSet<string>(SafeTables(connector), StringComparer.OrdinalIgnoreCase);
            // Only table names are compared; the constraints themselves are not inspected.
            return wanted.All(existing.Contains);
        }

        /// <summary>Brings the database to the schema: missing tables are created, missing columns added.</summary>
        public bool CreateUpdate(WCSchemaType schemaType, DatabaseType databaseType, DataConnector connector, string databaseName = null)
        {
            return Apply(schemaType, connector, true, null);
        }

        /// <summary>Writes the statements an update would run into the script folder (name.sql).</summary>
        public bool CreateUpdateScript(WCSchemaType schemaType, DatabaseType databaseType, object reserved, string name, DataConnector connector)
        {
            var statements = new List<string>();
            // Passing a list makes Apply collect the statements instead of executing them. It
            // still opens the connector and reads the existing tables and columns to decide which
            // statements are needed.
            if (!Apply(schemaType, connector, true, statements)) return false;
            string dir = ScriptOutputPath;
            if (string.IsNullOrEmpty(dir)) return false;
            Directory.CreateDirectory(dir);
            // Without a name the file is "<Script>.Update.sql", for example "Project.Update.sql".
            File.WriteAllText(Path.Combine(dir, (string.IsNullOrEmpty(name) ? ScriptName(schemaType) + ".Update" : name) + ".sql"),
                string.Join(Environment.NewLine, statements), Encoding.UTF8);
            return true;
        }

        /// <summary>
        /// With addColumns false, only missing tables are created; with true, missing columns are
        /// added as well. A non-null scriptOnly turns every statement into a collected string. The
        /// first failure stops the pass and returns false, and statements already run stay applied.
        /// </summary>
        private bool Apply(WCSchemaType schemaType, DataConnector connector, bool addColumns, List<string> scriptOnly)
        {
            string script = GetScript(schemaType);
            if (script == null || connector == null) return false;
            try
            {
                if (connector.State != ConnectionState.Open) connector.Open();
                DbConnection conn = connector.Connection;
                // Compared case-insensitively, so a table PIPE in the script matches a table Pipe
                // in the database.
                var existing = new HashSet<string>(SafeTables(connector), StringComparer.OrdinalIgnoreCase);
                foreach (var table in Tables(script))
                {
                    if (!existing.Contains(table.Item1))
                    {
                        // A missing table gets its whole CREATE statement from the script, columns
                        // included, so it needs no column step.
                        Run(conn, table.Item2, scriptOnly);
                        Progress("Table created: " + table.Item1, Color.Green);
                        continue;
                    }
                    if (!addColumns) continue;
                    // Columns are queried only for tables that already exist, and only in update
                    // mode.
                    var columns = ExistingColumns(conn, table.Item1);
                    foreach (var col in Columns(table.Item2).Where(c => !columns.Contains(c.Item1)))
                    {
                        // The definition comes from Columns with NOT NULL and PRIMARY KEY removed.
                        // So "[Name] nvarchar(50) NOT NULL," is added as ADD COLUMN [Name]
                        // nvarchar(50).
                        Run(conn, "ALTER TABLE [" + table.Item1 + "] ADD COLUMN " + col.Item2 + ";", scriptOnly);
                        Progress("Column added: " + table.Item1 + "." + col.Item1, Color.Green);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Progress("Update failed: " + ex.Message, Color.Red);
                return false;
            }
        }

        private static void Run(DbConnection conn, string sql, List<string> scriptOnly)
        {
            if (scriptOnly != null) { scriptOnly.Add(sql); return; }
            TORLATIX.WinCan.Database.Database.RunScript(conn, sql);
        }

        private static IEnumerable<string> SafeTables(DataConnector connector)
        {
            // A failed or null browse counts as no tables, and Apply then tries to create every
            // table of the script.
            try { return connector.BrowseTables() ?? new List<string>(); }
            catch (Exception) { return new List<string>(); }
        }

        private static HashSet<string> ExistingColumns(DbConnection conn, string table)
        {
            var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (DbCommand cmd = conn.CreateCommand())
            {
                // WHERE 1=0 returns no rows, but the reader still exposes the column names of the
                // table.
                cmd.CommandText = "SELECT * FROM [" + table + "] WHERE 1=0";
                using (DbDataReader r = cmd.ExecuteReader())
                    for (int i = 0; i < r.FieldCount; i++) set.Add(r.GetName(i));
            }
            return set;
        }

        /// <summary>
        /// Captures the table name (brackets optional) and the body between the parentheses. The
        /// lazy body stops at the first ")" followed by optional space and ";", so inner
        /// parentheses do not end it. "CREATE TABLE [PIPE] (ID int, Name nvarchar(50));" gives PIPE
        /// and "ID int, Name nvarchar(50)".
        /// </summary>
        private static readonly Regex s_create = new Regex(@"CREATE\s+TABLE\s+(?:IF\s+NOT\s+EXISTS\s+)?\[?(\w+)\]?\s*\((.*?)\)\s*;", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>(table name, CREATE statement) of each table of a script.</summary>
        internal static IEnumerable<Tuple<string, string>> Tables(string script)
        {
            if (string.IsNullOrEmpty(script)) yield break;
            // Whole-line "--" comments are removed first, so a commented-out CREATE TABLE is not
            // taken. A comment after code on the same line stays.
            string noComments = string.Join("\n", script.Split('\n').Where(l => !l.TrimStart().StartsWith("--")));
            foreach (Match m in s_create.Matches(noComments))
                yield return Tuple.Create(m.Groups[1].Value, m.Value);
        }

        /// <summary>(column name, column definition) of a CREATE TABLE statement; constraints left out.</summary>
        internal static IEnumerable<Tuple<string, string>> Columns(string createStatement)
        {
            Match m = s_create.Match(createStatement);
            if (!m.Success) yield break;
            // The body is split on line breaks, so each column must be on its own line. Several
            // columns on one line come out as a single definition.
            foreach (string raw in m.Groups[2].Value.Split('\n'))
            {
                string def = raw.Trim().TrimEnd(',').Trim();
                if (def.Length == 0) continue;
                // The first word, with brackets trimmed, is taken as the column name. Lines
                // starting with a constraint keyword are skipped.
                string first = def.Split(' ', '\t')[0].Trim('[', ']');
                string upper = first.ToUpperInvariant();
                if (upper == "PRIMARY" || upper == "FOREIGN" || upper == "CONSTRAINT" || upper == "UNIQUE" || upper == "CHECK") continue;
                string addable = Regex.Replace(def, @"\bNOT\s+NULL\b|\bPRIMARY\s+KEY\b", "", RegexOptions.IgnoreCase).Trim();
                yield return Tuple.Create(first, addable);
            }
        }

        private static string Quote(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        public void Dispose()
        {
            // Clearing the event drops the references to its subscribers; the Generator holds
            // nothing else to release.
            ShowProgress = null;
        }
    }
}
