/*
 * Prepares new databases with their start data and can purge or restore soft-deleted records.
 * LoadFromPriority sets m_loaded, and GetScript reads it to choose between a "<name>.Data.sql"
 * file in ExternalInitializerPath and the built-in "<name>.Data" script. Initialize takes that
 * script and first checks whether the schema's version table already has rows, in which case it
 * does nothing. Otherwise it runs the script with origin, time, program and folder parameters.
 * DatabaseCleaner walks the same built-in structure script to find every "_Deleted" column. Both
 * classes report through ShowProgress and turn exceptions into a false result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using TORLATIX.Data;
using TORLATIX.WinCan.Data;

namespace TORLATIX.WinCan.Master
{
    /// <summary>Where the initializer takes the start data of new databases from.</summary>
    public enum InitializerPriorityType
    {
        /// <summary>
        /// The shown code tells None, FILE and ArchiveFile apart only as stored values. GetScript
        /// treats all three alike, trying the external folder first; only Internal keeps it to the
        /// built-in script.
        /// </summary>
        None = 0,
        Internal = 1,
        FILE = 2,
        ArchiveFile = 3,
    }

    /// <summary>
    /// Fills a new database with its start data: the "&lt;Schema&gt;.Data" script, built in or from the external folder.
    /// </summary>
    public class Initializer : IDisposable
    {
        /// <summary>
        /// Set only by LoadFromPriority and read only by GetScript. Before the first
        /// LoadFromPriority it is None, which already lets GetScript look in the external folder.
        /// </summary>
        private InitializerPriorityType m_loaded = InitializerPriorityType.None;

        public string ProtocolRoot { get; set; }
        public string ExternalInitializerPath { get; set; }
        public string ScriptOutputPath { get; set; }
        public DataConnector GlobalConnector { get; set; }

        public event ShowProgressEventHandler ShowProgress;

        /// <summary>
        /// The handler is copied to a local first, so a listener removed between the null test and
        /// the call cannot cause a NullReferenceException. Style is always Regular and the last
        /// argument always 0.
        /// </summary>
        private void Progress(string text, Color color)
        {
            var h = ShowProgress;
            if (h != null) h(this, text, color, FontStyle.Regular, 0);
        }

        /// <summary>
        /// The base name serves three things: the structure script (ReadScript(name)), the built-in
        /// start data ("name.Data") and the external file ("name.Data.sql"). Other kinds give null,
        /// which makes GetScript return null and Initialize return true without touching the
        /// database.
        /// </summary>
        internal static string ScriptName(WCSchemaType schemaType)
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

        public InitializerPriorityType LoadFromPriority(InitializerPriorityType priority, out string error)
        {
            error = "";
            // True only when the folder is set, exists and holds at least one *.Data.sql file. Any
            // such file is enough even if the requested schema's file is missing, because
            // GetScript falls back to the built-in script file by file.
            bool external = !string.IsNullOrEmpty(ExternalInitializerPath) && Directory.Exists(ExternalInitializerPath)
                && Directory.GetFiles(ExternalInitializerPath, "*.Data.sql").Length > 0;
            // Worked cases: FILE with a usable folder gives FILE, and FILE with no usable folder
            // gives Internal. None with a usable folder stays None, which still reads external
            // files. Internal always gives Internal.
            m_loaded = priority != InitializerPriorityType.Internal && external ? priority : InitializerPriorityType.Internal;
            Progress("Initializer loaded: " + m_loaded, Color.Green);
            return m_loaded;
        }

        /// <summary>The start data script of a database kind, or null.</summary>
        public string GetScript(WCSchemaType schemaType)
        {
            string name = ScriptName(schemaType);
            if (name == null) return null;
            // A missing external file falls through to the built-in script. External files are
            // read as UTF-8.
            if (m_loaded != InitializerPriorityType.Internal && !string.IsNullOrEmpty(ExternalInitializerPath))
            {
                string file = Path.Combine(ExternalInitializerPath, name + ".Data.sql");
                if (File.Exists(file)) return File.ReadAllText(file, Encoding.UTF8);
            }
            return TORLATIX.WinCan.Database.Database.ReadScript(name + ".Data");
        }

        /// <summary>Inserts the start data unless the database already has its version row. False on an error.</summary>
        public bool Initialize(WCSchemaType schemaType, DataConnector connector, int mode)
        {
            // The script is fetched before the connector test, but a null connector still returns
            // false. A null script (unknown kind) returns true because there is nothing to insert.
            string script = GetScript(schemaType);
            if (connector == null) return false;
            if (script == null) return true;
            try
            {
                // The connection is opened when needed and left open; closing it is up to the
                // caller.
                if (connector.State != ConnectionState.Open) connector.Open();
                // Picks the first table of the schema's structure script (Item1 of each
                // Generator.Tables entry) whose name ends in "VER", in any case. With no such
                // table, the check is skipped and the script always runs.
                string versionTable = Generator.Tables(TORLATIX.WinCan.Database.Database.ReadScript(ScriptName(schemaType)))
                    .Select(t => t.Item1).FirstOrDefault(t => t.EndsWith("VER", StringComparison.OrdinalIgnoreCase));
                // HasRows also answers false when its query fails, so a missing version table
                // counts as not yet initialized.
                if (versionTable != null && HasRows(connector.Connection, versionTable))
                {
                    Progress("Database already initialized", Color.Green);
                    return true;
                }
                ConnectionInfo info = connector.Information;
                // For file databases, this is the directory of the full file path; for others,
                // ServerOrPath. It is null when the connector has no information.
                string folder = info == null ? null : info.IsFileDatabase ? Path.GetDirectoryName(Path.GetFullPath(info.FilePath)) : info.ServerOrPath;
                // Each run binds a fresh GUID to @origin and the local time to @now.
                TORLATIX.WinCan.Database.Database.RunScript(connector.Connection, script,
                    new KeyValuePair<string, object>("@origin", Guid.NewGuid()),
                    new KeyValuePair<string, object>("@now", DateTime.Now),
                    new KeyValuePair<string, object>("@program", TORLATIX.WinCan.Common.Application.ProgramID),
                    new KeyValuePair<string, object>("@folder", folder));
                Progress("Database initialized", Color.Green);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from opening the connection, ends up here as a red
                // message and a false result.
                Progress("Initialize failed: " + ex.Message, Color.Red);
                return false;
            }
        }

        /// <summary>
        /// COUNT(*) is converted to long and compared with zero. Only a DbException is caught here;
        /// other exceptions reach the caller's catch.
        /// </summary>
        private static bool HasRows(DbConnection conn, string table)
        {
            try
            {
                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM [" + table + "]";
                    return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
                }
            }
            catch (DbException) { return false; }
        }

        /// <summary>
        /// Only drops the event subscribers; neither connector is closed or released here.
        /// </summary>
        public void Dispose()
        {
            ShowProgress = null;
        }
    }

    /// <summary>Removes the records marked deleted (a "_Deleted" time set) of a database, or takes the marks back.</summary>
    public class DatabaseCleaner : IDisposable
    {
        public TORLATIX.WinCan.Database.SystemDatabase SystemDatabase { get; set; }

        public event ShowProgressEventHandler ShowProgress;

        private void Progress(string text, Color color)
        {
            var h = ShowProgress;
            if (h != null) h(this, text, color, FontStyle.Regular, 0);
        }

        /// <summary>Deletes every record whose deleted mark is set.</summary>
        public bool DeleteMarked(WCSchemaType schemaType, DataConnector connector)
        {
            // For a table T with column X_Deleted, this runs "DELETE FROM [T] WHERE [X_Deleted] IS
            // NOT NULL".
            return Run(schemaType, connector, (table, column) => "DELETE FROM [" + table + "] WHERE [" + column + "] IS NOT NULL");
        }

        /// <summary>Clears the deleted marks, so the records are back.</summary>
        public bool DeleteUndo(WCSchemaType schemaType, DataConnector connector)
        {
            // For the same T and X_Deleted, this runs "UPDATE [T] SET [X_Deleted] = NULL WHERE
            // [X_Deleted] IS NOT NULL", so rows without a mark are left untouched.
            return Run(schemaType, connector, (table, column) => "UPDATE [" + table + "] SET [" + column + "] = NULL WHERE [" + column + "] IS NOT NULL");
        }

        /// <summary>
        /// Item2 of each table from the built-in structure script goes to Generator.Columns, and
        /// each column whose name ends in "_Deleted" (any case) gets one command. A count is
        /// reported only when rows changed. The first exception stops the loop and returns false; a
        /// schema with no matching column still returns true.
        /// </summary>
        private bool Run(WCSchemaType schemaType, DataConnector connector, Func<string, string, string> statement)
        {
            string script = TORLATIX.WinCan.Database.Database.ReadScript(Initializer.ScriptName(schemaType) ?? "");
            if (script == null || connector == null) return false;
            try
            {
                if (connector.State != ConnectionState.Open) connector.Open();
                foreach (var table in Generator.Tables(script))
                    foreach (var column in Generator.Columns(table.Item2).Select(c => c.Item1).Where(c => c.EndsWith("_Deleted", StringComparison.OrdinalIgnoreCase)))
                    {
                        using (DbCommand cmd = connector.Connection.CreateCommand())
                        {
                            cmd.CommandText = statement(table.Item1, column);
                            int n = cmd.ExecuteNonQuery();
                            if (n > 0) Progress(table.Item1 + ": " + n, Color.Green);
                        }
                    }
                return true;
            }
            catch (Exception ex)
            {
                Progress("Clean up failed: " + ex.Message, Color.Red);
                return false;
            }
        }

        public void Dispose()
        {
            ShowProgress = null;
        }
    }
}
