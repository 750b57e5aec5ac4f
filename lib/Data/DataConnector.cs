using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;

namespace TORLATIX.Data
{
    /// <summary>
    /// An open door to one database: its connection info and its ADO.NET connection. File databases
    /// (SQL Server Compact and SQLite files) open through System.Data.SqlServerCe.
    /// </summary>
    public class DataConnector : IDisposable
    {
        private readonly ConnectionInfo m_info;
        private DbConnection m_connection;

        /// <summary>Folder of the schema scripts of the system and project databases.</summary>
        public static string SchemaResourcePath { get; set; }
        /// <summary>Folder of the schema scripts of the meta (catalog) databases.</summary>
        public static string MetaResourcePath { get; set; }
        /// <summary>When set, entity metadata is read from files beside the schema scripts rather than from the library.</summary>
        public static bool UseMetadataWorkspace { get; set; }

        public DataConnector(ConnectionInfo info)
        {
            m_info = new ConnectionInfo(info);
        }

        public DataConnector(DataConnector other) : this(other == null ? null : other.m_info) { }

        /// <summary>A second connector to the database of another, logging in with the password given.</summary>
        public DataConnector(DataConnector other, string password, bool keepCredentials) : this(other)
        {
            if (!string.IsNullOrEmpty(password) && !m_info.IsFileDatabase) m_info.Password = password;
            if (!keepCredentials) { m_info.UserName = null; m_info.Password = null; }
        }

        public DataConnector(DatabaseType databaseType, string dataSource, string databaseName, string userName, string password, bool integratedSecurity, bool encrypted)
            : this(databaseType, dataSource, databaseName, userName, password, integratedSecurity, encrypted, null) { }

        public DataConnector(DatabaseType databaseType, string dataSource, string databaseName, string userName, string password, bool integratedSecurity, bool encrypted, string options)
        {
            m_info = new ConnectionInfo(databaseType)
            {
                DataSource = dataSource,
                DatabaseName = databaseName,
                UserName = userName,
                Password = password,
                IntegratedSecurity = integratedSecurity,
                Encrypted = encrypted,
                Options = options,
            };
        }

        /// <summary>The connection info (live: changes apply to the next connection).</summary>
        public ConnectionInfo InformationEx { get { return m_info; } }
        public ConnectionInfo Information { get { return m_info; } }

        /// <summary>This connector (databases hand out their connector; its Connector is the one that holds the connection).</summary>
        public DataConnector Connector { get { return this; } }

        /// <summary>True when the connection was asked for read only ("ReadOnly=true", "File Mode=Read Only").</summary>
        public bool ReadOnly
        {
            get
            {
                string o = (m_info.Options ?? string.Empty).Replace(" ", string.Empty).ToLowerInvariant();
                return o.Contains("readonly=true") || o.Contains("filemode=readonly");
            }
        }

        public DatabaseType GetDatabaseType() { return m_info.DatabaseType; }

        /// <summary>True when the entity model can work on this database.</summary>
        public bool EntityCapable
        {
            get { return m_info.DatabaseType == DatabaseType.SQLCE || m_info.DatabaseType == DatabaseType.SQLite; }
        }

        /// <summary>The ADO.NET connection, made on first use (closed until opened).</summary>
        public DbConnection Connection
        {
            get
            {
                if (m_connection == null) m_connection = CreateConnection();
                return m_connection;
            }
        }

        public ConnectionState State { get { return m_connection == null ? ConnectionState.Closed : m_connection.State; } }

        private DbConnection CreateConnection()
        {
            switch (m_info.DatabaseType)
            {
                case DatabaseType.SQLCE:
                case DatabaseType.SQLite:
                case DatabaseType.File:
                    return new SqlCeConnection(m_info.ConnectionString);
                case DatabaseType.SqlServer:
                    return new System.Data.SqlClient.SqlConnection(m_info.ConnectionString);
                default:
                    throw new NotSupportedException("No driver for databases of type " + m_info.DatabaseType + " is installed.");
            }
        }

        public void Open()
        {
            if (State != ConnectionState.Open) Connection.Open();
        }

        public void Close()
        {
            if (m_connection != null && m_connection.State != ConnectionState.Closed) m_connection.Close();
        }

        /// <summary>True when the database file exists (file databases) or the server answers.</summary>
        public CheckStateType TryConnect() { return TryConnect(false, 5, false, CreateOnMissing.Never); }

        public CheckStateType TryConnect(bool showMessage, int timeout, bool keepOpen) { return TryConnect(showMessage, timeout, keepOpen, CreateOnMissing.Never); }

        public CheckStateType TryConnect(bool showMessage, int timeout, bool keepOpen, int retries)
        {
            CheckStateType result = CheckStateType.Failed;
            for (int i = 0; i <= Math.Max(0, retries); i++)
            {
                result = TryConnect(showMessage, timeout, keepOpen, CreateOnMissing.Never);
                if (result == CheckStateType.Success) break;
            }
            return result;
        }

        public CheckStateType TryConnect(bool showMessage, int timeout, bool keepOpen, CreateOnMissing create)
        {
            try
            {
                if (m_info.IsFileDatabase && !File.Exists(m_info.FilePath))
                {
                    if (create != CreateOnMissing.Always) return CheckStateType.NotFound;
                    CreateDatabase();
                }
                bool wasOpen = State == ConnectionState.Open;
                Open();
                using (DbCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = "SELECT 1";
                    cmd.ExecuteScalar();
                }
                if (!wasOpen && !keepOpen) Close();
                return CheckStateType.Success;
            }
            catch (Exception ex)
            {
                LastException = ex;
                Close();
                return CheckStateType.Failed;
            }
        }

        /// <summary>The error of the last failed TryConnect or ExecuteCommand.</summary>
        public Exception LastException { get; private set; }

        /// <summary>Creates the (empty) database file.</summary>
        public void CreateDatabase()
        {
            string file = m_info.FilePath;
            string dir = Path.GetDirectoryName(Path.GetFullPath(file));
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            if (!File.Exists(file))
                using (SqlCeEngine engine = new SqlCeEngine(m_info.ConnectionString)) engine.CreateDatabase();
        }

        /// <summary>Switches to another database on the same server (file databases: another file in the same folder).</summary>
        public void ChangeDatabase(string databaseName)
        {
            Close();
            if (m_connection != null) { m_connection.Dispose(); m_connection = null; }
            if (m_info.IsFileDatabase && !string.IsNullOrEmpty(m_info.ServerOrPath) && Path.HasExtension(ConnectionInfo.Normalize(m_info.ServerOrPath)))
                m_info.ServerOrPath = Path.GetDirectoryName(ConnectionInfo.Normalize(m_info.ServerOrPath));
            m_info.DatabaseName = databaseName;
        }

        /// <summary>Logs in as another user from now on.</summary>
        public void ChangeUserPassword(string userName, string password)
        {
            Close();
            if (m_connection != null) { m_connection.Dispose(); m_connection = null; }
            m_info.UserName = userName;
            m_info.Password = password;
            m_info.IntegratedSecurity = false;
        }

        /// <summary>Names of the tables of the database.</summary>
        public List<string> BrowseTables()
        {
            List<string> tables = new List<string>();
            bool wasOpen = State == ConnectionState.Open;
            Open();
            try
            {
                DataTable schema = Connection.GetSchema("Tables");
                foreach (DataRow row in schema.Rows)
                    tables.Add(row["TABLE_NAME"].ToString());
            }
            finally
            {
                if (!wasOpen) Close();
            }
            return tables;
        }

        /// <summary>Rows of a version table: the version text and its MD5 key, newest first.</summary>
        public List<BrowserItem> BrowseVersion(string tableName)
        {
            List<BrowserItem> items = new List<BrowserItem>();
            bool wasOpen = State == ConnectionState.Open;
            Open();
            try
            {
                using (DbCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = "SELECT * FROM [" + tableName.Replace("]", "]]") + "]";
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        int version = -1, md5 = -1;
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string name = reader.GetName(i).ToUpperInvariant();
                            if (version < 0 && name.EndsWith("VERSION")) version = i;
                            if (md5 < 0 && name.EndsWith("MD5")) md5 = i;
                        }
                        while (reader.Read())
                        {
                            string text = version >= 0 && !reader.IsDBNull(version) ? reader.GetValue(version).ToString() : string.Empty;
                            Guid? key = null;
                            Guid g;
                            if (md5 >= 0 && !reader.IsDBNull(md5) && Guid.TryParse(reader.GetValue(md5).ToString(), out g)) key = g;
                            items.Add(new BrowserItem(text, key));
                        }
                    }
                }
            }
            finally
            {
                if (!wasOpen) Close();
            }
            items.Reverse();
            return items;
        }

        /// <summary>Runs one SQL statement; the error, if any, is handed back in ex.</summary>
        public int ExecuteCommand(string commandText, out Exception ex)
        {
            ex = null;
            bool wasOpen = State == ConnectionState.Open;
            try
            {
                Open();
                using (DbCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = commandText;
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                ex = LastException = e;
                return -1;
            }
            finally
            {
                if (!wasOpen) Close();
            }
        }

        public override string ToString() { return m_info.ToString(); }

        public void Dispose()
        {
            if (m_connection != null)
            {
                m_connection.Dispose();
                m_connection = null;
            }
        }
    }
}
