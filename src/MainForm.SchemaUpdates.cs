/*
 * Brings database schemas, report templates and the ribbon menu of the main form up to date. The
 * two schema checks share one pattern. Each reads the newest update date stored in a database and
 * tests whether the version text of the matching bundled schema contains that date's short-date
 * text. Only when it does not, the check loads the master definition into a generator, runs the
 * update and returns the date parsed from the script version. Report template preparation gathers
 * category/template pairs from jobs and then from SECTION rows, with one list per kind, so a pair
 * already seen is not prepared again from SECTION rows. The menu builder adds ribbon tabs in a
 * fixed order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.WinCan;

namespace TORLATIX.App.WinCan.VX {
	public partial class MainForm : Form {

		private DateTime? CheckForUpdateWCMETA(TORLATIX.Data.DataConnector connWCMETA) {
			DateTime? result = null;
			TORLATIX.WinCan.Master.Generator g = new TORLATIX.WinCan.Master.Generator();
			g.ExternalMasterPath = TORLATIX.WinCan.Common.Application.Environment.MasterPath;
			g.ScriptOutputPath = TORLATIX.WinCan.Common.Application.Environment.ScriptPath;
			g.ProtocolRoot = TORLATIX.WinCan.Common.Application.Environment.ProtocolPath;
			// Version text of the bundled WCSCHMETA schema. Later, everything before its last
			// "Build:" marker is parsed as the date this method returns.
			var metaScriptVersion = TORLATIX.WinCan.Data.WinCanData.SCHEMAS.SCHEMAList.Where(m => m.Name == "WCSCHMETA").Select(m => m.LastUpdate).FirstOrDefault().ToString();
			// The connection is opened only when it is not already open, and it is left open for
			// the caller.
			if(connWCMETA.Connection.State != System.Data.ConnectionState.Open) { connWCMETA.Connection.Open(); }
			var cmd = connWCMETA.Connection.CreateCommand();
			cmd.CommandText = "SELECT MAX(DATEUPDATE) AS METALASTUPDATE FROM SCHEMAINFO";
			var metaScriptDBValue = cmd.ExecuteScalar();
			// MAX over an empty table gives DBNull, which becomes DateTime.MinValue. The
			// comparison below then triggers an update unless the script text happens to contain
			// MinValue's short date.
			var metaScriptDBVersion = (metaScriptDBValue == null || metaScriptDBValue == DBNull.Value) ? DateTime.MinValue : (DateTime)metaScriptDBValue;
			cmd.Dispose(); cmd = null;
			var metaScriptDBVersionText = metaScriptDBVersion.ToShortDateString();
			// This is a substring test on culture-formatted short-date text, so only the calendar
			// day counts. A stored value from the same day but a later time still counts as
			// current.
			if(!metaScriptVersion.Contains(metaScriptDBVersionText)) {
				string tempConnString = string.Empty;
				// The generator must hold the master definition for this schema before
				// CreateUpdate runs. The connection string passed by reference is not read
				// afterwards.
				g.LoadFromPriority(TORLATIX.WinCan.Master.MasterPriorityType.MasterWCMETAWCFile, ref tempConnString);
				Core.ProgressNotification.ProgressSimple(this, 0, Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "CheckForUpdatesStart_1", "Updating database structure"));
				// The text before the last "Build:" is parsed in the current culture. This date is
				// returned to the caller; null means no update was attempted.
				result = DateTime.Parse(metaScriptVersion.Substring(0, metaScriptVersion.LastIndexOf("Build:")));
				// Runs the WCSCHMETA update on this same connection, passing the connection's
				// database type.
				var updOK = g.CreateUpdate(TORLATIX.WinCan.Data.WCSchemaType.WCSCHMETA, connWCMETA.GetDatabaseType(), connWCMETA, null);
				Core.ProgressNotification.ProgressSimple(this, 0, Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "CheckForUpdatesComplete_1", "Done"));
			}
			return result;
		}

		/// <summary>
		/// Follows the same sequence as the meta check, but for the WCSCHPRO schema. It reads
		/// PRO_SchemaUpdate from System_Config and loads the WCSYS master file.
		/// </summary>
		private DateTime? CheckForUpdateWCSYS(TORLATIX.Data.DataConnector connWCSYS) {
			DateTime? result = null;
			TORLATIX.WinCan.Master.Generator g = new TORLATIX.WinCan.Master.Generator();
			g.ExternalMasterPath = TORLATIX.WinCan.Common.Application.Environment.MasterPath;
			g.ScriptOutputPath = TORLATIX.WinCan.Common.Application.Environment.ScriptPath;
			g.ProtocolRoot = TORLATIX.WinCan.Common.Application.Environment.ProtocolPath;
			var configScriptVersion = TORLATIX.WinCan.Data.WinCanData.SCHEMAS.SCHEMAList.Where(m => m.Name == "WCSCHPRO").Select(m => m.LastUpdate).FirstOrDefault().ToString();
			if(connWCSYS.Connection.State != System.Data.ConnectionState.Open) { connWCSYS.Connection.Open(); }
			var cmd = connWCSYS.Connection.CreateCommand();
			cmd.CommandText = "SELECT MAX(PRO_SchemaUpdate) AS SYSLASTUPDATE FROM System_Config";
			var configScriptDBVersion = cmd.ExecuteScalar();
			cmd.Dispose(); cmd = null;
			DateTime configLastUpd = DateTime.MinValue;
			// A null or DBNull result leaves configLastUpd at MinValue, exactly as in the meta
			// check.
			if(configScriptDBVersion != null && configScriptDBVersion != DBNull.Value) {
				configLastUpd = (DateTime)configScriptDBVersion;
			}
			var configScriptDBVersionText = configLastUpd.ToShortDateString();
			if(!configScriptVersion.Contains(configScriptDBVersionText)) {
				string tempConnString = string.Empty;
				g.LoadFromPriority(TORLATIX.WinCan.Master.MasterPriorityType.MasterWCSYSWCFile, ref tempConnString);
				Core.ProgressNotification.ProgressSimple(this, 0, Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "CheckForUpdatesStart_2", "Updating database structure"));
				result = DateTime.Parse(configScriptVersion.Substring(0, configScriptVersion.LastIndexOf("Build:")));
				var updOK = g.CreateUpdate(TORLATIX.WinCan.Data.WCSchemaType.WCSCHPRO, connWCSYS.GetDatabaseType(), connWCSYS, null);
				Core.ProgressNotification.ProgressSimple(this, 0, Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "CheckForUpdatesComplete_2", "Done"));
			}
			return result;
		}

		/// <summary>
		/// Check for Windows Version
		/// </summary>
		/// <remarks>
		/// This method checks for Postgres OS version requirements
		/// </remarks>
		private void CheckOSVersion() {
			bool ShowWarning = true;
			OperatingSystem os = Environment.OSVersion;

			// Every branch sets the flag. Major above 6, or major 6 with minor at least 3, gives
			// false; anything else gives true. For example, version 6.1 has minor 1, which is
			// below 3, so the flag is true.
			if (os.Version.Major > 6) {
				ShowWarning = false;
			} else if (os.Version.Major == 6) {
				if (os.Version.Minor < 3) {
					ShowWarning = true;
				} else {
					ShowWarning = false;
				}
			} else {
				ShowWarning = true;
			}

			// The message box appears only when the flag is false, that is, on the versions that
			// the check above marks as 6.3 or later.
			if (ShowWarning == false) {
				MessageBox.Show("L’uso di Postgres 8.x in Ambiente 64 Bits non è supportato. L’utilizzo di Postgres 8.x è pertanto esclusivo in Ambiente 32 Bit.", "Attenzione", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		public void HideAllMDIChilds() {
		}

		public void MaximizeAllMDIChilds() {
		}

		/// <summary>
		/// Prepares templates under the project's misc report path for its country and language. It
		/// first handles every non-null job's default section, node and lateral pairs. It then
		/// handles each pair used in SECTION rows that is not yet in the matching list.
		/// </summary>
		private void CopyReportTemplates(WCProject wcProject) {
			List<string> sezioni = new List<string>();
			List<string> nodi = new List<string>();
			List<string> lateriali = new List<string>();

			//Lavori
			var jobs = wcProject.UserDatabase.JOBS("", "", 0, 0);
			if (jobs.Length > 0) {
				foreach (var job in jobs) {
					if (job != null) {
						Common.PrepareReportTemplates(wcProject.Directory.MiscReportPath, wcProject.ThisProject.PRJ_Country, wcProject.ThisProject.PRJ_Language, job.JOB_DefSectionCat_REF, job.JOB_DefSectionTpl_REF, job.JOB_DefNodeCat_REF, job.JOB_DefNodeTpl_REF, job.JOB_DefLateralCat_REF, job.JOB_DefLateralTpl_REF);
						// A key is the category and template joined by "/". This is the same text
						// built from the Guid columns below, so a pair recorded from a job is
						// skipped there.
						if (!sezioni.Contains(job.JOB_DefSectionCat_REF + "/" + job.JOB_DefSectionTpl_REF))
							sezioni.Add(job.JOB_DefSectionCat_REF + "/" + job.JOB_DefSectionTpl_REF);
						if (!nodi.Contains(job.JOB_DefNodeCat_REF + "/" + job.JOB_DefNodeTpl_REF))
							nodi.Add(job.JOB_DefNodeCat_REF + "/" + job.JOB_DefNodeTpl_REF);
						if (!lateriali.Contains(job.JOB_DefLateralCat_REF + "/" + job.JOB_DefLateralTpl_REF))
							lateriali.Add(job.JOB_DefLateralCat_REF + "/" + job.JOB_DefLateralTpl_REF);
					}
				}
			}

			//Standard di progetto
			TORLATIX.Data.DataConnector userConn = null;
			// A separate connector is built from the user database's connection info. MySQL gets
			// "SSL Mode=none" in place of the stored options, while every other type keeps its
			// stored options.
			var connectionInfo = ((TORLATIX.WinCan.Database.Database)wcProject.UserDatabase).Connector.InformationEx;
			switch(connectionInfo.DatabaseType) {
				//In base ai tipi di DB su cui posso lavorare è necessario creare la connessione diversa
				case TORLATIX.Data.DatabaseType.MySql:		//Anche perchè MySQL non implementa opzioni
					userConn = new TORLATIX.Data.DataConnector(connectionInfo.DatabaseType, connectionInfo.DataSource, connectionInfo.DatabaseName, connectionInfo.UserName, connectionInfo.Password, connectionInfo.IntegratedSecurity, connectionInfo.Encrypted, "SSL Mode=none");
					break;
				default:
					userConn = new TORLATIX.Data.DataConnector(connectionInfo.DatabaseType, connectionInfo.DataSource, connectionInfo.DatabaseName, connectionInfo.UserName, connectionInfo.Password, connectionInfo.IntegratedSecurity, connectionInfo.Encrypted, connectionInfo.Options);
					break;
			}
			var conn = userConn.Connection;
			if(conn.State != ConnectionState.Open) { try { conn.Open(); } catch { } }
			//Database standard in uso
			DataTable dtUsedSectionDef = new DataTable("USEDSECTIONDEF");
			DataTable dtUsedNodeDef = new DataTable("USEDNODEDEF");
			DataTable dtUserLateralDef = new DataTable("USERLATERALDEF");
			//Sezioni
			var cmd = conn.CreateCommand();
			// Each query reads distinct category/template pairs from SECTION into its own
			// DataTable. BeginLoadData and EndLoadData bracket each Load call.
			cmd.CommandText = "SELECT DISTINCT SEC_REF_SSIM, SEC_REF_TNSA FROM SECTION ORDER BY SEC_REF_SSIM, SEC_REF_TNSA";
			dtUsedSectionDef.BeginLoadData();
			dtUsedSectionDef.Load(cmd.ExecuteReader());
			dtUsedSectionDef.EndLoadData();
			cmd.Dispose(); cmd = null;
			//Nodi
			cmd = conn.CreateCommand();
			// The node and lateral columns are aliased to the section column names. This lets all
			// three tables be read with the same column keys in the loops below.
			cmd.CommandText = "SELECT DISTINCT SEC_REF_NSCA AS SEC_REF_SSIM, SEC_REF_NTNC AS SEC_REF_TNSA FROM SECTION ORDER BY SEC_REF_SSIM, SEC_REF_TNSA";
			dtUsedNodeDef.BeginLoadData();
			dtUsedNodeDef.Load(cmd.ExecuteReader());
			dtUsedNodeDef.EndLoadData();
			cmd.Dispose(); cmd = null;
			//Laterali
			cmd = conn.CreateCommand();
			cmd.CommandText = "SELECT DISTINCT SEC_REF_LSCA AS SEC_REF_SSIM, SEC_REF_LTLA AS SEC_REF_TNSA FROM SECTION ORDER BY SEC_REF_SSIM, SEC_REF_TNSA";
			dtUserLateralDef.BeginLoadData();
			dtUserLateralDef.Load(cmd.ExecuteReader());
			dtUserLateralDef.EndLoadData();
			cmd.Dispose(); cmd = null;

			for (int t = 0; t < dtUsedSectionDef.Rows.Count; t++) {
				// The Guid casts require non-null values in both columns, because a DBNull value
				// cannot be cast to Guid. After a pair is prepared it is added to the list, so a
				// repeated pair is handled once.
				if (!sezioni.Contains((Guid)dtUsedSectionDef.Rows[t]["SEC_REF_SSIM"] + "/" + (Guid)dtUsedSectionDef.Rows[t]["SEC_REF_TNSA"])) {
					Common.PrepareReportTemplates(wcProject.Directory.MiscReportPath, wcProject.ThisProject.PRJ_Country, wcProject.ThisProject.PRJ_Language, (Guid)dtUsedSectionDef.Rows[t]["SEC_REF_SSIM"], (Guid)dtUsedSectionDef.Rows[t]["SEC_REF_TNSA"], null, null, null, null);
					sezioni.Add((Guid)dtUsedSectionDef.Rows[t]["SEC_REF_SSIM"] + "/" + (Guid)dtUsedSectionDef.Rows[t]["SEC_REF_TNSA"]);
				}
			}

			for (int t = 0; t < dtUsedNodeDef.Rows.Count; t++) {
				if (!nodi.Contains((Guid)dtUsedNodeDef.Rows[t]["SEC_REF_SSIM"] + "/" + (Guid)dtUsedNodeDef.Rows[t]["SEC_REF_TNSA"])) {
					// Only the node slot is filled and the section and lateral slots are null, so
					// this call concerns node templates alone.
					Common.PrepareReportTemplates(wcProject.Directory.MiscReportPath, wcProject.ThisProject.PRJ_Country, wcProject.ThisProject.PRJ_Language, null, null, (Guid)dtUsedNodeDef.Rows[t]["SEC_REF_SSIM"], (Guid)dtUsedNodeDef.Rows[t]["SEC_REF_TNSA"], null, null);
					nodi.Add((Guid)dtUsedNodeDef.Rows[t]["SEC_REF_SSIM"] + "/" + (Guid)dtUsedNodeDef.Rows[t]["SEC_REF_TNSA"]);
				}
			}

			for (int t = 0; t < dtUserLateralDef.Rows.Count; t++) {
				if (!lateriali.Contains((Guid)dtUserLateralDef.Rows[t]["SEC_REF_SSIM"] + "/" + (Guid)dtUserLateralDef.Rows[t]["SEC_REF_TNSA"])) {
					// Only the lateral slot is filled, mirroring the section and node loops above.
					Common.PrepareReportTemplates(wcProject.Directory.MiscReportPath, wcProject.ThisProject.PRJ_Country, wcProject.ThisProject.PRJ_Language, null, null, null, null, (Guid)dtUserLateralDef.Rows[t]["SEC_REF_SSIM"], (Guid)dtUserLateralDef.Rows[t]["SEC_REF_TNSA"]);
					lateriali.Add((Guid)dtUserLateralDef.Rows[t]["SEC_REF_SSIM"] + "/" + (Guid)dtUserLateralDef.Rows[t]["SEC_REF_TNSA"]);
				}
			}
		}

		/// <summary>
		/// InitializeMenuGlobal runs first. Tabs are then added to tlbrManager's ribbon in this
		/// order, each captioned from the translation with its fallback text and filled by its own
		/// initializer.
		/// </summary>
		private void InitializeMainMenu() {
			InitializeMenuGlobal();

			RibbonTab _RTab;

			_RTab = tlbrManager.Ribbon.Tabs.Add("RTabProject");
			// Only the project tab has its groups cleared and its Key set explicitly; the other
			// tabs keep the key passed to Add.
			_RTab.Groups.Clear();
			_RTab.Caption = Core.Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "MainMenu.Projects", "Projects");
			_RTab.Key = "RTabProject";
			InitializeMenuProjects(_RTab);

			_RTab = tlbrManager.Ribbon.Tabs.Add("RTabTools");
			_RTab.Caption = Core.Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "MainMenu.Tools", "Tools");
			InitializeMenuTools(_RTab);

			_RTab = tlbrManager.Ribbon.Tabs.Add("RTabEditWin");
			_RTab.Caption = Core.Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "MainMenu.EditWindows", "Edit Windows");
			InitializeMenuViews(_RTab);

			_RTab = tlbrManager.Ribbon.Tabs.Add("RTabStats");
			_RTab.Caption = Core.Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "MainMenu.Statistics", "Statistics");
			InitializeMenuStatistics(_RTab);

			_RTab = tlbrManager.Ribbon.Tabs.Add("RTabExtModules");
			_RTab.Caption = Core.Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "MainMenu.ExtModules", "Moduli");
			InitializeMenuExtModules(_RTab);

			// Repaints the form after all ribbon tabs are in place.
			this.Refresh();
		}
	}
}
