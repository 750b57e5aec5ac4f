// The asset-management server (City databases) is another program's SQL Server database, reached at the address the
// user gives; the queries read its operator and template tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace TORLATIX.WinCan.DataExchange.UI.Classes
{
    public static class StrValues
    {
        /// <summary>Name prefix (three letters) of the settings dialog's controls that hold a stored setting; the key is the name without it.</summary>
        public const string DBPrefix = "set";
    }

    /// <summary>The link to the city database server (SQL Server), at the address the user gives.</summary>
    public static class CitiDatabaseImporter
    {
        public static int TimeoutSeconds = 5;

        public static bool TryConnectToDatabase(string server, string user, string password)
        {
            if (string.IsNullOrWhiteSpace(server)) return false;
            var b = new SqlConnectionStringBuilder { DataSource = server, ConnectTimeout = TimeoutSeconds };
            if (string.IsNullOrEmpty(user)) b.IntegratedSecurity = true; else { b.UserID = user; b.Password = password ?? ""; }
            try
            {
                using (var c = new SqlConnection(b.ConnectionString)) { c.Open(); return true; }
            }
            catch (Exception) { return false; }
        }
    }
}

namespace TORLATIX.WinCan.DataExchange.DbToXml
{
    /// <summary>Reads the operators and inspection templates of the asset-management database.</summary>
    public class CityWorksBaseInformationLoader
    {
        public static string OperatorQuery = "SELECT OPR FROM OPERATORS ORDER BY OPR";
        public static string TemplateQuery = "SELECT TEMPLATEID, DESCRIPTION, ENTITYTYPE FROM INSPECTIONTEMPLATE ORDER BY DESCRIPTION";

        public class OperatorLogin
        {
            public string OPR { get; set; }
            public override string ToString() => OPR;
        }

        public class TemplateInfo
        {
            public string Key { get; set; }
            public string Value { get; set; }
            public string Name => Key;
            public string EntityType { get; set; }
            public override string ToString() => Value;
        }

        /// <summary>The operators; empty when the database can't be read.</summary>
        public List<OperatorLogin> LoadOperators(IDbConnection connection)
        {
            var list = new List<OperatorLogin>();
            Read(connection, OperatorQuery, r => list.Add(new OperatorLogin { OPR = Convert.ToString(r[0]) }));
            return list;
        }

        public List<TemplateInfo> LoadTemplates(IDbConnection connection)
        {
            var list = new List<TemplateInfo>();
            Read(connection, TemplateQuery, r => list.Add(new TemplateInfo { Key = Convert.ToString(r[0]), Value = Convert.ToString(r[1]), EntityType = r.FieldCount > 2 ? Convert.ToString(r[2]) : "" }));
            return list;
        }

        private static void Read(IDbConnection connection, string sql, Action<IDataRecord> row)
        {
            if (connection == null) return;
            bool opened = false;
            try
            {
                if (connection.State != ConnectionState.Open) { connection.Open(); opened = true; }
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    using (var r = cmd.ExecuteReader())
                        while (r.Read()) row(r);
                }
            }
            catch (Exception) { }
            finally { if (opened) connection.Close(); }
        }
    }
}
