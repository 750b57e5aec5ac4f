using System;
using System.Data;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Linq;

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

        public EntityContext(string connectionString) : base(connectionString, "Entity") { SavingChanges += SetSectionStandards; }

        public EntityContext(EntityConnection connection) : base(connection, "Entity") { SavingChanges += SetSectionStandards; }

        /// <summary>
        /// A section stored for the first time gets the catalogs and templates of the project's job (the default one,
        /// else the first) for itself, its nodes and its laterals (SEC_REF_*), which opening the project reads.
        /// </summary>
        private void SetSectionStandards(object sender, EventArgs e)
        {
            JOB job = null;
            foreach (ObjectStateEntry entry in ObjectStateManager.GetObjectStateEntries(EntityState.Added))
            {
                SECTION s = entry.Entity as SECTION;
                if (s == null || s.SEC_REF_SSIM != null) continue;
                if (job == null)
                {
                    var jobs = ObjectStateManager.GetObjectStateEntries(EntityState.Added).Select(x => x.Entity).OfType<JOB>().Concat(JOB.ToList())
                        .Where(j => !Business.BaseObjects.IsDeletedRecord(j)).ToList();
                    job = jobs.FirstOrDefault(j => j.JOB_IsDefault == true) ?? jobs.FirstOrDefault();
                    if (job == null) return;
                }
                s.SEC_REF_SSIM = job.JOB_DefSectionCat_REF; s.SEC_REF_TNSA = job.JOB_DefSectionTpl_REF;
                s.SEC_REF_NSCA = job.JOB_DefNodeCat_REF; s.SEC_REF_NTNC = job.JOB_DefNodeTpl_REF;
                s.SEC_REF_LSCA = job.JOB_DefLateralCat_REF; s.SEC_REF_LTLA = job.JOB_DefLateralTpl_REF;
            }
        }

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
