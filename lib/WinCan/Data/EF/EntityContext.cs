using System.Data.EntityClient;
using System.Data.Objects;

namespace TORLATIX.WinCan.Data.EF
{
    /// <summary>The entity model of the project, system, meta and catalog databases (one model; each database file holds its own tables).</summary>
    public partial class EntityContext : ObjectContext
    {
        /// <summary>Metadata of the model, embedded in this library.</summary>
        public const string Metadata = "res://*/TORLATIX.WinCan.Data.EF.Model.csdl|res://*/TORLATIX.WinCan.Data.EF.Model.ssdl|res://*/TORLATIX.WinCan.Data.EF.Model.msl";

        static EntityContext()
        {
            System.Data.SqlServerCe.SqlCeProviderFactory.Register();
        }

        public EntityContext(string connectionString) : base(connectionString, "Entity") { }

        public EntityContext(EntityConnection connection) : base(connection, "Entity") { }

        /// <summary>An entity connection string over a SQL Server Compact connection string ("Data Source=file.sdf").</summary>
        public static string ConnectionString(string storeConnectionString)
        {
            EntityConnectionStringBuilder b = new EntityConnectionStringBuilder();
            b.Metadata = Metadata;
            b.Provider = System.Data.SqlServerCe.SqlCeProviderFactory.InvariantName;
            b.ProviderConnectionString = storeConnectionString;
            return b.ConnectionString;
        }
    }
}
