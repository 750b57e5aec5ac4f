// Replaces System.Data.SqlServerCe.SqlCeProviderFactory (SQL Server Compact): the ADO.NET factory of the SQLite-backed
// classes, which also hands out the Entity Framework provider services; Register() makes the provider known by name.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory, IServiceProvider
    {
        public const string InvariantName = "System.Data.SqlServerCe.4.0";
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        private static readonly object gate = new object();
        private static bool registered;

        public override DbConnection CreateConnection() { return new SqlCeConnection(); }
        public override DbCommand CreateCommand() { return new SqlCeCommand(); }
        public override DbParameter CreateParameter() { return new SqlCeParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new SqlCeDataAdapter(); }
        public override DbCommandBuilder CreateCommandBuilder() { return new SqlCeCommandBuilder(); }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(DbProviderServices) ? SqlCeProviderServices.Instance : null;
        }

        // Adds the provider to DbProviderFactories' table (so an EntityConnection or an SSDL naming it finds it) and
        // serves the XSDs that Mono's System.Data.Entity lacks. Idempotent; call before the first ObjectContext.
        public static void Register()
        {
            lock (gate)
            {
                if (registered) return;
                // The real SQL Server Compact factory has no such registration step, since its
                // installer puts the DbProviderFactories entry into configuration. This stub
                // instead adds that entry and the resource handler at run time, once per process.
                AppDomain.CurrentDomain.ResourceResolve += ResolveResource;
                SqlCeFunctions.Register();
                DataTable table = null;
                try
                {
                    var m = typeof(DbProviderFactories).GetMethod("GetProviderTable", BindingFlags.Static | BindingFlags.NonPublic);
                    if (m != null) table = m.Invoke(null, null) as DataTable;
                    if (table == null)
                    {
                        var ds = ConfigurationManager.GetSection("system.data") as DataSet;
                        if (ds != null) table = ds.Tables["DbProviderFactories"];
                    }
                }
                catch (Exception) { }
                if (table != null)
                    foreach (string name in new[] { InvariantName, "System.Data.SqlServerCe.3.5" })
                        if (table.Select("InvariantName = '" + name + "'").Length == 0)
                            table.Rows.Add("SQL Server Compact Data Provider", "SQL Server Compact on SQLite", name, typeof(SqlCeProviderFactory).AssemblyQualifiedName);
                registered = true;
            }
        }

        private static Assembly ResolveResource(object sender, ResolveEventArgs e)
        {
            var own = typeof(SqlCeProviderFactory).Assembly;
            if (e.Name != null && e.Name.StartsWith("System.Data.Resources.", StringComparison.Ordinal) && own.GetManifestResourceInfo(e.Name) != null)
                return own;
            return null;
        }
    }
}
