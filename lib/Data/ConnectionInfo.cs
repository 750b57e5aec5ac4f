/*
 * Describes one database connection and converts it to and from an ADO.NET connection string. For
 * file databases, the folder and file name are combined into FilePath, adding an extension when
 * none is given. For server databases, the server, catalogue and login details are composed into
 * the string. The ConnectionString setter splits a string back into the same properties. It relies
 * on DatabaseType being set first, because the type decides how Data Source is split.
 */
using System;
using System.IO;

namespace TORLATIX.Data
{
    /// <summary>
    /// Where a database lives and how to log in. For file databases (SQL CE, SQLite, Access) ServerOrPath is
    /// the folder (or the file itself) and DatabaseName the file name.
    /// </summary>
    [Serializable]
    public class ConnectionInfo
    {
        /// <summary>
        /// Defaults to a SQL CE file database with integrated login.
        /// </summary>
        public ConnectionInfo() : this(DatabaseType.SQLCE) { }

        public ConnectionInfo(DatabaseType databaseType)
        {
            DatabaseType = databaseType;
            Authentication = AuthenticationType.Integrated;
        }

        public ConnectionInfo(ConnectionInfo other)
        {
            // A null source leaves every property at its type default, not at the SQLCE and
            // integrated defaults of the other constructors.
            if (other == null) return;
            DatabaseType = other.DatabaseType;
            ServerOrPath = other.ServerOrPath;
            DatabaseName = other.DatabaseName;
            UserName = other.UserName;
            Password = other.Password;
            Authentication = other.Authentication;
            Encrypted = other.Encrypted;
            Options = other.Options;
            Service = other.Service;
            ServerDataFolder = other.ServerDataFolder;
        }

        public DatabaseType DatabaseType { get; set; }

        /// <summary>The type as text ("SQLCE", "SqlServer", or its number), as stored in the system database.</summary>
        public string DatabaseTypeText
        {
            get { return Name(DatabaseType); }
            set
            {
                DatabaseType t;
                int n;
                // Empty text means SQLCE. A number is cast as it is, even one no member has. Names
                // match ignoring case and surrounding spaces, and unknown text leaves the type
                // unchanged. Example: "sqlserver" sets SqlServer.
                if (string.IsNullOrEmpty(value)) DatabaseType = DatabaseType.SQLCE;
                else if (int.TryParse(value, out n)) DatabaseType = (DatabaseType)n;
                else if (Enum.TryParse(value.Trim(), true, out t)) DatabaseType = t;
            }
        }

        /// <summary>The usual name of a database type (one of its synonyms).</summary>
        public static string Name(DatabaseType type)
        {
            // Types without a case here fall back to the enum's own name.
            switch (type)
            {
                case DatabaseType.SQLCE: return "SQLCE";
                case DatabaseType.SqlServer: return "SqlServer";
                case DatabaseType.AccessDb: return "AccessDb";
                case DatabaseType.MySqlServer: return "MySqlServer";
                case DatabaseType.Oracle: return "Oracle";
                case DatabaseType.SQLite: return "SQLite";
                case DatabaseType.DataServices: return "DataServices";
                case DatabaseType.File: return "File";
                default: return type.ToString();
            }
        }

        /// <summary>Server name or folder (file databases); DataSource is the same value.</summary>
        public string ServerOrPath { get; set; }
        public string DataSource { get { return ServerOrPath; } set { ServerOrPath = value; } }

        /// <summary>Folder that holds the data files of a file database.</summary>
        public string ServerDataFolder { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Service { get; set; }
        public string Options { get; set; }
        public bool Encrypted { get; set; }
        public AuthenticationType Authentication { get; set; }

        public bool IntegratedSecurity
        {
            get { return Authentication == AuthenticationType.Integrated; }
            set { Authentication = value ? AuthenticationType.Integrated : AuthenticationType.Server; }
        }

        public bool IsFileDatabase
        {
            get { return DatabaseType == DatabaseType.SQLCE || DatabaseType == DatabaseType.SQLite || DatabaseType == DatabaseType.AccessDb || DatabaseType == DatabaseType.File; }
        }

        /// <summary>Full path of the database file (file databases).</summary>
        public string FilePath
        {
            get
            {
                string folder = Normalize(ServerOrPath);
                string name = Normalize(DatabaseName);
                // A folder value that has an extension and is not an existing directory is taken
                // as the full file path, and DatabaseName is ignored.
                if (!string.IsNullOrEmpty(folder) && Path.HasExtension(folder) && !Directory.Exists(folder))
                    return folder;
                if (string.IsNullOrEmpty(name))
                    return folder;
                // A name without an extension gets .db for SQLite and .sdf for every other type.
                // Example: folder data and name proj give proj.db inside data for SQLite, and
                // proj.sdf for SQLCE.
                if (!Path.HasExtension(name))
                    name += DatabaseType == DatabaseType.SQLite ? ".db" : ".sdf";
                return string.IsNullOrEmpty(folder) ? name : Path.Combine(folder, name);
            }
        }

        internal static string Normalize(string path)
        {
            if (string.IsNullOrEmpty(path)) return path;
            // Backslashes are turned into slashes only where the separator is '/', so
            // Windows-style paths still resolve there; elsewhere the path is unchanged.
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        /// <summary>ADO.NET connection string for this database.</summary>
        public string ConnectionString
        {
            get
            {
                if (IsFileDatabase)
                {
                    // File databases need only the file path; login details and Options are not
                    // added.
                    return "Data Source=" + FilePath;
                }
                string s = "Data Source=" + ServerOrPath;
                if (!string.IsNullOrEmpty(DatabaseName)) s += ";Initial Catalog=" + DatabaseName;
                // Integrated login omits the user and password; otherwise both are written even
                // when empty.
                s += IntegratedSecurity ? ";Integrated Security=True" : ";User ID=" + UserName + ";Password=" + Password;
                // Options is appended verbatim as extra key=value pairs.
                if (!string.IsNullOrEmpty(Options)) s += ";" + Options;
                return s;
            }
            set
            {
                // Keys are matched ignoring case and surrounding spaces. Parts without '=' and
                // keys other than these five are ignored. Example: "Data Source=srv;Initial
                // Catalog=db;Integrated Security=SSPI" sets server srv, database db and integrated
                // login.
                foreach (string part in (value ?? string.Empty).Split(';'))
                {
                    int eq = part.IndexOf('=');
                    if (eq < 0) continue;
                    string key = part.Substring(0, eq).Trim().ToLowerInvariant(), val = part.Substring(eq + 1).Trim();
                    switch (key)
                    {
                        case "data source":
                            if (IsFileDatabase)
                            {
                                // For a file database the value is split into folder and file
                                // name, so FilePath can rebuild it.
                                ServerOrPath = Path.GetDirectoryName(Normalize(val));
                                DatabaseName = Path.GetFileName(Normalize(val));
                            }
                            else ServerOrPath = val;
                            break;
                        case "initial catalog": DatabaseName = val; break;
                        case "user id": UserName = val; break;
                        case "password": Password = val; break;
                        case "integrated security": IntegratedSecurity = val.Equals("true", StringComparison.OrdinalIgnoreCase) || val.Equals("sspi", StringComparison.OrdinalIgnoreCase); break;
                    }
                }
            }
        }

        /// <summary>True when the info names a database at all.</summary>
        public static bool IsValid(ConnectionInfo info)
        {
            if (info == null) return false;
            // A file database is valid with only a file name, since FilePath then returns the name
            // alone.
            if (info.IsFileDatabase) return !string.IsNullOrEmpty(info.FilePath);
            return !string.IsNullOrEmpty(info.ServerOrPath);
        }

        public bool IsValid() { return IsValid(this); }

        public override string ToString()
        {
            // Example: "SqlServer: srv/db" for a server, or the type name followed by the file
            // path for a file database.
            return Name(DatabaseType) + ": " + (IsFileDatabase ? FilePath : ServerOrPath + "/" + DatabaseName);
        }
    }
}
