/*
 * Adds missing per-record privilege rows so that each participant assigned to a job also holds a
 * privilege on every section inspection and object inspection of that job. Sections (SECINSP into
 * SECPX) and objects (NODINSP into NODPX) are handled by two passes that follow the same steps.
 * Each pass takes the distinct job keys of non-deleted inspections. For each participant row of
 * each job, it finds the job's inspections that have no matching privilege row and inserts one. A
 * single Commit runs after both passes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.WinFormsControls;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Standards;
using TORLATIX.PhotoAssistant.VX;
using TORLATIX.WinCan.Reporting.UI;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinStatusBar;
using TORLATIX.WinCan.SplashScreen;
using TORLATIX.WinCan.Transfer.UI;
using System.Runtime.InteropServices;
using TORLATIX.Office.VX;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using TORLATIX.App.WinCan.VX.Manhole;
using TORLATIX.WinCan.VX.DBConvert;
using TORLATIX.WinCan.WebIntegration.UI.VX.Proxy;
using TORLATIX.WinCan.Inclination.UI;
using TORLATIX.WinCan.DataExchange.UI;
using TORLATIX.WinCan.DataExchange;
using TORLATIX.WinCan.Data.EF;
using System.Data.Objects;

namespace TORLATIX.App.WinCan.VX
{
    partial class MainForm
    {
        /// <summary>
        /// Every read and write goes through WCProject.CurrentProject.UserDatabase, so a project
        /// must be open before this runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateJobParticipants()
        {
            // Fill privileges of sections and objects if they are missing

            // Update section privileges in SECPX

            List<Guid> sectionsInSECINSP = WCProject.CurrentProject.UserDatabase
                .Entity.SECINSP
                .Where(o => o.INS_Deleted == null && o.INS_Job_FK != null)
                .Select(o => (Guid)o.INS_Job_FK)
                .Distinct()
                .ToList();

            // Privilege rows store this table key in OPX_TableDir_REF to mark that OPX_Record_REF
            // points at a SECINSP record.
            Guid tdirSECINSP = SystemCache.All[WCProject.CurrentProject.SystemDatabase].GetTablePk(TableDef.SECINSP);

            foreach (Guid jobPk in sectionsInSECINSP)
            {
                Job job = WCProject.CurrentProject.UserDatabase.FindJobByPK(jobPk);

                // Each JOBPX row pairs the job with one participant and one privilege type, and
                // that pair has to be present on every section inspection of the job.
                foreach (JOBPX jobPx in WCProject.CurrentProject.UserDatabase.Entity.JOBPX.Where(x => x.JPX_Job_FK == jobPk))
                {
                    // These are the records already granted to this participant with this type.
                    // The filter does not check the job, so an existing row for a record counts no
                    // matter how it was created.
                    List<Guid> correctSecinsps = WCProject.CurrentProject.UserDatabase.Entity.SECPX
                        .Where(o => o.OPX_TableDir_REF == tdirSECINSP && o.OPX_Participant_REF == jobPx.JPX_Participant_REF && o.OPX_Type == jobPx.JPX_Type)
                        .Select(o => o.OPX_Record_REF)
                        .ToList();

                    // For example, if the job has inspections A, B and C and only A already has a
                    // row, then B and C are returned and each gets a new privilege row.
                    List<Guid> recinsPks = WCProject.CurrentProject.UserDatabase.Entity.SECINSP
                        .Where(o => o.INS_Job_FK != null && o.INS_Job_FK == jobPk && !correctSecinsps.Contains(o.INS_PK))
                        .Select(o => o.INS_PK)
                        .ToList();

                    foreach (Guid item in recinsPks)
                    {
                        // The cast to Guid throws if JPX_Participant_REF is null.
                        SecPX secPx = WCProject.CurrentProject.UserDatabase.NewSecPX(tdirSECINSP, item, (Guid)jobPx.JPX_Participant_REF, jobPx.JPX_Type, false);
                        WCProject.CurrentProject.UserDatabase.Insert(secPx, 2);
                    }
                }
            }

            // Update object privileges in NODPX

            List<Guid> objectsInNODINSP = WCProject.CurrentProject.UserDatabase
                .Entity.NODINSP
                .Where(o => o.INS_Deleted == null && o.INS_Job_FK != null)
                .Select(o => (Guid)o.INS_Job_FK)
                .Distinct()
                .ToList();

            // This is the same table-key lookup as the section pass, here identifying NODINSP
            // records in NODPX rows.
            Guid tdirNODINSP = SystemCache.All[WCProject.CurrentProject.SystemDatabase].GetTablePk(TableDef.NODINSP);

            foreach (Guid jobPk in objectsInNODINSP)
            {
                Job job = WCProject.CurrentProject.UserDatabase.FindJobByPK(jobPk);

                foreach (JOBPX jobPx in WCProject.CurrentProject.UserDatabase.Entity.JOBPX.Where(x => x.JPX_Job_FK == jobPk))
                {
                    // This repeats the section logic for objects: existing NODPX grants are
                    // matched on table key, participant and type.
                    List<Guid> correctNodinsps = WCProject.CurrentProject.UserDatabase.Entity.NODPX
                        .Where(o => o.OPX_TableDir_REF == tdirNODINSP && o.OPX_Participant_REF == jobPx.JPX_Participant_REF && o.OPX_Type == jobPx.JPX_Type)
                        .Select(o => o.OPX_Record_REF)
                        .ToList();

                    List<Guid> recinsPks = WCProject.CurrentProject.UserDatabase.Entity.NODINSP
                        .Where(o => o.INS_Job_FK != null && o.INS_Job_FK == jobPk && !correctNodinsps.Contains(o.INS_PK))
                        .Select(o => o.INS_PK)
                        .ToList();

                    foreach (Guid item in recinsPks)
                    {
                        NodePX nodPx = WCProject.CurrentProject.UserDatabase.NewNodePX(tdirNODINSP, item, (Guid)jobPx.JPX_Participant_REF, jobPx.JPX_Type, false);
                        WCProject.CurrentProject.UserDatabase.Insert(nodPx, 2);
                    }
                }
            }

            // The Commit runs once after both passes, which persists the inserts from both tables.
            WCProject.CurrentProject.UserDatabase.Commit(true, null);
        }
    }
}
