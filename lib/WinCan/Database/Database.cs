using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using TORLATIX.Data;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Database
{
    /// <summary>Raised when a database operation fails: the method, the state after it and the state before.</summary>
    public delegate void Database_OnError(object sender, string fromMethod, ObjectState currentState, ObjectState priorState);

    /// <summary>Maintenance requests (create, initialise, update a database) routed to whoever handles them.</summary>
    public delegate object Database_OnDispatcher(object sender, string dispatcher, int mode, params object[] paramArray);

    /// <summary>How Insert treats the record it is given.</summary>
    public enum CreationMode
    {
        Default = 0,
        KeepAll = 1,
        NewKeys = 2,
    }

    /// <summary>Outcome of the last database operation.</summary>
    public class ObjectState
    {
        public ObjectState() { Executed = true; }

        public ObjectState(string method, Exception ex)
        {
            Method = method;
            Executed = ex == null;
            if (ex != null)
            {
                Exception = ex.Message;
                Exception inner = ex;
                while (inner.InnerException != null) inner = inner.InnerException;
                InnerException = inner.Message;
                Error = ex;
            }
        }

        public bool Executed { get; set; }
        public string Method { get; set; }
        public string Exception { get; set; }
        public string InnerException { get; set; }
        public Exception Error { get; set; }
        public int Affected { get; set; }

        /// <summary>The state as text, its parts joined by the separator given.</summary>
        public string Dump(string separator)
        {
            return string.Join(separator ?? Environment.NewLine, new[] { "Method: " + Method, "Executed: " + Executed, "Affected: " + Affected, "Exception: " + Exception, "Inner: " + InnerException });
        }

        public override string ToString() { return Dump("; "); }
    }

    /// <summary>
    /// A database of the program (project, system, meta or catalog): its connector, its entity context and
    /// the record operations shared by all of them. The file is a SQLite file opened through SQL Server Compact.
    /// </summary>
    public abstract partial class Database : IDisposable
    {
        public static event Database_OnDispatcher OnDispatcher;

        public event Database_OnError OnError;

        private EntityContext m_entity;
        private ObjectState m_state = new ObjectState();

        protected Database(DataConnector connector, bool createIfMissing)
        {
            Connector = connector;
            if (createIfMissing && connector.InformationEx.IsFileDatabase && !File.Exists(connector.InformationEx.FilePath))
                CreateFile(connector.InformationEx, SchemaName);
        }

        /// <summary>Name of the embedded schema script (Project, System, Meta, Catalog).</summary>
        protected abstract string SchemaName { get; }

        public DataConnector Connector { get; private set; }

        /// <summary>The entity context over this database, made on first use.</summary>
        public EntityContext Entity
        {
            get
            {
                if (m_entity == null)
                {
                    m_entity = new EntityContext(EntityContext.ConnectionString(Connector.InformationEx.ConnectionString));
                    m_entity.ContextOptions.LazyLoadingEnabled = true;
                }
                return m_entity;
            }
        }

        public ObjectState CurrentState { get { return m_state; } }
        public ObjectState PriorState { get; private set; }

        public DatabaseType GetDatabaseType() { return Connector.GetDatabaseType(); }

        protected void SetState(string method, Exception ex, int affected = 0)
        {
            PriorState = m_state;
            m_state = new ObjectState(method, ex) { Affected = affected };
            if (ex != null && OnError != null) OnError(this, method, m_state, PriorState);
        }

        #region creating database files

        /// <summary>The embedded SQL script of the given name (schema or data), or null.</summary>
        public static string ReadScript(string name)
        {
            Assembly asm = typeof(Database).Assembly;
            string res = asm.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("." + name + ".sql", StringComparison.OrdinalIgnoreCase));
            if (res == null) return null;
            using (StreamReader r = new StreamReader(asm.GetManifestResourceStream(res), Encoding.UTF8)) return r.ReadToEnd();
        }

        /// <summary>Runs a script of statements each ending with ";" at a line end; "--" lines are comments.</summary>
        public static void RunScript(DbConnection connection, string script, params KeyValuePair<string, object>[] parameters)
        {
            if (string.IsNullOrEmpty(script)) return;
            StringBuilder sb = new StringBuilder();
            foreach (string raw in script.Split('\n'))
            {
                string line = raw.TrimEnd('\r');
                if (line.TrimStart().StartsWith("--")) continue;
                sb.AppendLine(line);
                if (line.TrimEnd().EndsWith(";"))
                {
                    Execute(connection, sb.ToString(), parameters);
                    sb.Clear();
                }
            }
            if (sb.ToString().Trim().Length > 0) Execute(connection, sb.ToString(), parameters);
        }

        private static void Execute(DbConnection connection, string sql, KeyValuePair<string, object>[] parameters)
        {
            using (DbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = sql;
                foreach (KeyValuePair<string, object> p in parameters)
                {
                    if (sql.IndexOf(p.Key, StringComparison.Ordinal) < 0) continue;
                    DbParameter dp = cmd.CreateParameter();
                    dp.ParameterName = p.Key;
                    dp.Value = p.Value ?? DBNull.Value;
                    cmd.Parameters.Add(dp);
                }
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Creates the database file, its tables (schema script) and its start data (the "&lt;schema&gt;.Data" script).</summary>
        protected static bool CreateFile(ConnectionInfo info, string schemaName, params KeyValuePair<string, object>[] parameters)
        {
            DataConnector connector = new DataConnector(info);
            connector.CreateDatabase();
            try
            {
                connector.Open();
                RunScript(connector.Connection, ReadScript(schemaName), parameters);
                RunScript(connector.Connection, ReadScript(schemaName + ".Data"), parameters);
                // the maintenance handler (CallBackDispatcher) builds the new database to the master: tables, constraints, a project's folders
                Database_OnDispatcher handler = OnDispatcher;
                object result = handler == null ? null : handler(null, LogCall.BUILD_VERSION_DATABASE, 0, Master.Generator.SchemaType(schemaName), info, Path.GetDirectoryName(Path.GetFullPath(info.FilePath)));
                if (result is Exception) throw (Exception)result;
                return true;
            }
            finally
            {
                connector.Close();
                connector.Dispose();
            }
        }

        /// <summary>Copies the rows of every table the schema script creates from one database into another (rows already there are kept).</summary>
        protected static void CopyTables(DataConnector source, DataConnector target, string schemaScript)
        {
            List<string> tables = new List<string>();
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(schemaScript ?? "", @"CREATE TABLE \[(\w+)\]"))
                tables.Add(m.Groups[1].Value);
            bool sourceOpen = source.State == ConnectionState.Open, targetOpen = target.State == ConnectionState.Open;
            source.Open();
            target.Open();
            try
            {
                foreach (string table in tables)
                {
                    using (DbCommand read = source.Connection.CreateCommand())
                    {
                        read.CommandText = "SELECT * FROM [" + table + "]";
                        using (DbDataReader r = read.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                using (DbCommand write = target.Connection.CreateCommand())
                                {
                                    List<string> cols = new List<string>(), pars = new List<string>();
                                    for (int i = 0; i < r.FieldCount; i++)
                                    {
                                        cols.Add("[" + r.GetName(i) + "]");
                                        pars.Add("@p" + i);
                                        DbParameter p = write.CreateParameter();
                                        p.ParameterName = "@p" + i;
                                        p.Value = r.GetValue(i);
                                        write.Parameters.Add(p);
                                    }
                                    write.CommandText = "INSERT OR IGNORE INTO [" + table + "] (" + string.Join(", ", cols) + ") VALUES (" + string.Join(", ", pars) + ")";
                                    write.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                if (!sourceOpen) source.Close();
                if (!targetOpen) target.Close();
            }
        }

        #endregion

        #region records

        /// <summary>The entity set name of an entity type (the table name).</summary>
        protected static string SetName(EntityObject record) { return record.GetType().Name; }

        /// <summary>Adds an entity to the context; a record without key gets a new one.</summary>
        public void InsertRecord(EntityObject record, CreationMode mode = CreationMode.Default)
        {
            RecordBase_PK r = record as RecordBase_PK;
            if (r != null && (r.PrimaryKey == Guid.Empty || mode == CreationMode.NewKeys)) r.PrimaryKey = Guid.NewGuid();
            if (record.EntityState == EntityState.Detached) Entity.AddObject(SetName(record), record);
        }

        protected static PropertyInfo DeletedColumn(object record)
        {
            return record.GetType().GetProperties().FirstOrDefault(p => p.Name.EndsWith("_Deleted") && (p.PropertyType == typeof(DateTime?) || p.PropertyType == typeof(bool?)));
        }

        /// <summary>Saves all changes; answers the number of records written (0 on error, see CurrentState).</summary>
        public virtual int Commit()
        {
            try
            {
                int n = m_entity == null ? 0 : m_entity.SaveChanges();
                SetState("Commit", null, n);
                return n;
            }
            catch (Exception ex)
            {
                SetState("Commit", ex);
                return 0;
            }
        }

        /// <summary>Saves all changes; the comment names the change (logging only).</summary>
        public virtual int Commit(bool log, string comment = null) { return Commit(); }

        /// <summary>Forgets all changes not yet committed.</summary>
        public virtual void Rollback()
        {
            if (m_entity == null) return;
            ObjectStateManager osm = m_entity.ObjectStateManager;
            foreach (ObjectStateEntry e in osm.GetObjectStateEntries(EntityState.Added).ToList())
                if (!e.IsRelationship) m_entity.Detach(e.Entity);
            foreach (ObjectStateEntry e in osm.GetObjectStateEntries(EntityState.Deleted | EntityState.Modified).ToList())
                if (!e.IsRelationship && e.Entity != null) m_entity.Refresh(RefreshMode.StoreWins, e.Entity);
            SetState("Rollback", null);
        }

        /// <summary>Records of a table (tracked by the context), filtered and ordered; see Query(where, orderBy, skip, take).</summary>
        protected T[] Query<T>(string where, string orderBy) where T : EntityObject
        {
            return Query<T>(where, orderBy, 0, 0);
        }

        /// <summary>
        /// Records of a table, tracked by the context. where is a SQL condition ("COL = 'x'", "WHERE ..."), or
        /// "COL:value;COL2:value" pairs; orderBy a SQL ORDER BY list; skip/take page the rows (0 or less: all).
        /// </summary>
        protected T[] Query<T>(string where, string orderBy, int skip, int take) where T : EntityObject
        {
            string table = typeof(T).Name;
            string sql = "SELECT * FROM [" + table + "]";
            string condition = Condition(where);
            if (!string.IsNullOrEmpty(condition)) sql += " WHERE " + condition;
            if (!string.IsNullOrWhiteSpace(orderBy)) sql += " ORDER BY " + orderBy;
            if (take > 0 || skip > 0) sql += " LIMIT " + (take > 0 ? take : -1) + " OFFSET " + Math.Max(0, skip);
            try
            {
                T[] result = Entity.ExecuteStoreQuery<T>(sql, table, MergeOption.AppendOnly).ToArray();
                SetState("Query", null, result.Length);
                return result;
            }
            catch (Exception ex)
            {
                SetState("Query", ex);
                return new T[0];
            }
        }

        /// <summary>Records of a table that belong to a parent (foreign key column = key) and match a SQL condition.</summary>
        public static T[] QueryChildren<T>(Database db, string foreignKey, Guid parent, string where, string orderBy) where T : EntityObject
        {
            if (db == null) return new T[0];
            string condition = Condition(where);
            return db.Query<T>("[" + foreignKey + "] = '" + parent + "'" + (string.IsNullOrEmpty(condition) ? "" : " AND (" + condition + ")"), orderBy, 0, 0);
        }

        /// <summary>The first record of a table with the column equal to the value, or null.</summary>
        protected T FindBy<T>(string column, object value) where T : EntityObject
        {
            if (value == null) return null;
            try
            {
                string table = typeof(T).Name;
                T found = Entity.ExecuteStoreQuery<T>("SELECT * FROM [" + table + "] WHERE [" + column + "] = @p0", table, MergeOption.AppendOnly, value).FirstOrDefault();
                SetState("Find", null, found == null ? 0 : 1);
                return found;
            }
            catch (Exception ex)
            {
                SetState("Find", ex);
                return null;
            }
        }

        /// <summary>"COL:value;COL2:value" becomes "[COL] = 'value' AND ..."; "WHERE x" becomes "x"; other text with an operator or a space is kept as SQL.</summary>
        private static readonly System.Text.RegularExpressions.Regex s_bareGuid = new System.Text.RegularExpressions.Regex(@"(?<![\w\[-])[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}(?![\w\]-])");

        /// <summary>Callers write keys into conditions as they print ("TPL_PK = 5b2d..."): outside quoted text they become quoted literals.</summary>
        private static string QuoteBareGuids(string w)
        {
            string[] parts = w.Split('\'');
            for (int i = 0; i < parts.Length; i += 2) parts[i] = s_bareGuid.Replace(parts[i], m => "'" + m.Value + "'");
            return string.Join("'", parts);
        }

        protected static string Condition(string where)
        {
            if (string.IsNullOrWhiteSpace(where)) return null;
            // A key compared as an expression ("TPL_PK.Equals(Guid.Parse(\"...\"))") is the column equal to the key.
            string w = System.Text.RegularExpressions.Regex.Replace(where.Trim(), @"(\w+)\.Equals\(Guid\.Parse\(""([0-9a-fA-F-]{36})""\)\)", "[$1] = '$2'");
            // callers append to a condition of their own: "AND X = 'y'"
            if (w.StartsWith("AND ", StringComparison.OrdinalIgnoreCase)) w = w.Substring(4).Trim();
            if (w.StartsWith("WHERE ", StringComparison.OrdinalIgnoreCase)) return QuoteBareGuids(w.Substring(6));
            // a bare word without a pair or an operator ("testtetst") filters nothing
            if (w.IndexOfAny(new[] { '=', '<', '>', ' ' }) >= 0) return QuoteBareGuids(w);
            List<string> parts = new List<string>();
            foreach (string pair in w.Split(';'))
            {
                int c = pair.IndexOf(':');
                if (c < 0) continue;
                parts.Add("[" + pair.Substring(0, c).Trim() + "] = '" + pair.Substring(c + 1).Trim().Replace("'", "''") + "'");
            }
            return string.Join(" AND ", parts);
        }

        /// <summary>The table of an entity type, or of a business type (the entity its constructor takes).</summary>
        protected static string TableOf(Type type)
        {
            if (typeof(System.Data.Objects.DataClasses.EntityObject).IsAssignableFrom(type)) return type.Name;
            foreach (ConstructorInfo c in type.GetConstructors())
            {
                ParameterInfo[] ps = c.GetParameters();
                if (ps.Length == 2 && typeof(System.Data.Objects.DataClasses.EntityObject).IsAssignableFrom(ps[1].ParameterType)) return ps[1].ParameterType.Name;
            }
            return type.Name;
        }

        /// <summary>Number of records in the table of a business or entity type.</summary>
        public int Count(Type type, string where)
        {
            string table = TableOf(type);
            try
            {
                bool wasOpen = Connector.State == ConnectionState.Open;
                Connector.Open();
                try
                {
                    using (DbCommand cmd = Connector.Connection.CreateCommand())
                    {
                        cmd.CommandText = "SELECT COUNT(*) FROM [" + table + "]" + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where);
                        return Convert.ToInt32(cmd.ExecuteScalar());
                    }
                }
                finally
                {
                    if (!wasOpen) Connector.Close();
                }
            }
            catch (Exception ex)
            {
                SetState("Count", ex);
                return 0;
            }
        }

        #endregion

        /// <summary>Reads every saved record loaded so far anew; the records that callers hold stay theirs.</summary>
        public void Clear()
        {
            if (m_entity != null)
                m_entity.Refresh(RefreshMode.StoreWins, m_entity.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged).Where(e => !e.IsRelationship).Select(e => e.Entity).ToList());
        }

        public virtual void Dispose()
        {
            if (m_entity != null)
            {
                m_entity.Dispose();
                m_entity = null;
            }
            if (Connector != null) Connector.Close();
        }
    }
}
