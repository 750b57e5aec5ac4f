/*
 * Opens a stored project in the main window by its key. It checks the key against the system
 * database. If no project object for that key is open yet, it connects to the project's databases
 * and loads two metadata tables from the project or a viewer copy. It then brings the user and
 * meta schema versions up to date, fills a user cache and opens the project object. Then it makes
 * the project current (replacing the shared `SystemDatabase` and `UserDatabase` in the application
 * environment), shows its tabs and opens a start view. `CheckForUpdateWCUSER` supplies the user
 * schema date that the open sequence commits into `USRVER`.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabControl;

using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;

namespace TORLATIX.App.WinCan.VX
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// `NoInlining` keeps this method as its own stack frame, so
		/// `MethodBase.GetCurrentMethod().Name` in the error reports names this method. Each early
		/// return first undoes what was changed before it: the MDI child is re-enabled, the toolbar
		/// is enabled and expanded, and the cursor is reset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WinCan_OpenProject(Guid projectPK, bool isNew = false)
		{
			// The active MDI child is disabled for the duration of the open so it can't be used
			// while databases are switched underneath it.
			Form sw = this.ActiveMdiChild;
			if (sw != null)
			{
				sw.Enabled = false;
			}
			// Neues Projekt und Datenbanken öffnen/erzeugen
			PROJDIR prjDir = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Entity.PROJDIR.Where(d => d.PDIR_PK.Equals(projectPK)).FirstOrDefault();
			// An unknown key is reported and nothing else is touched; the toolbar and cursor have
			// not been changed yet at this point.
			if (prjDir == null)
			{
				if (sw != null)
				{
					sw.Enabled = true;
				}
				ProgressNotification.ProgressException(this, ExceptionHandling.CreateException("TORLATIX.App.WinCan.VX.MainForm", MethodBase.GetCurrentMethod().Name, 0, Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "mi_SelectProject_ProjectNotFound.Text", "")));
				return;
			}

			Super.WorkAroundReadMiraculIXMapping();
			// The record only served as an existence check.
			prjDir = null;

			this.tlbrModules.Enabled = false;
			// `Refresh` below repaints the form, so the collapsed navigation pane and the wait
			// cursor are visible before the slow database work starts.
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			bool isNewProject = false;
			if (TORLATIX.WinCan.UISettings.Current.CloseModuleNavigationOnProjectOpen)
			{
				this.tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Collapsed;
			}

			Refresh();

			// A non-null result means the project is already open and the whole connection
			// sequence is skipped; only a null result sets `isNewProject` and builds the
			// databases.
			TORLATIX.WinCan.WCProject wcProject = TORLATIX.WinCan.WCProject.GetProject(projectPK);

			if (wcProject == null)
			{
				isNewProject = true;
				// This second lookup returns a business object whose `GetConnection` gives the
				// full connection data of the project.
				TORLATIX.WinCan.Business.ProjectDir prj = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.FindProjectDirByPK(projectPK);
				if (prj == null || prj.Data == null)
				{
					// Projektpfad nicht gefunden.
					if (sw != null)
					{
						sw.Enabled = true;
					}
					this.tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;
					this.tlbrModules.Enabled = true;
					this.tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;
					Cursor.Current = System.Windows.Forms.Cursors.Default;
					return;
				}

				// The last-used stamp is only written and committed when the system database
				// connector is not read-only.
				if (!TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Connector.Connector.ReadOnly)
				{
					prj.Data.PDIR_LastUsed = DateTime.Now;
					prj.Data.PDIR_LastUsedBy = TORLATIX.WinCan.Common.Application.CurrentUser.UserName;

					TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Commit();
				}

				// Wird eine ViewerMode Datenbank geöffnet
				bool viewerMode = Super.ViewerMode;

				// Der ViewerMode ist trotzdem aktiv.
				bool serverNotFoundForViewer = false;

				// Besorgen der vollständigen Connection Data des Projektes
				var projConn = prj.GetConnection();

				// Allzweck-Connector auf das Projekt.
				DataConnector projectConn = new DataConnector(projConn);

				// `metaConn` is only used in the non-viewer branch, where it is closed and
				// disposed right after the two tables are read.
				DataConnector metaConn = null;

				// This stays empty unless the viewer temp-directory branch runs; later, a
				// non-empty value redirects the meta database to the copied file.
				string viewerMetaDbPath = "";

				// Die Datatable für die gesammelte Projekt Metadata
				DataSet dsProjectDatabaseCollectedMetaData = new DataSet();
				dsProjectDatabaseCollectedMetaData.EnforceConstraints = false;
				DataTable projectMetadataSensorExtensionFile = new DataTable("PMETASEX");
				DataTable projectMetadataQualityCaption = new DataTable("PMETAQUAL");
				DataTable projectMetadataError = new DataTable("PMETAERROR");
				DataTable projectMetadataMetaFileUdb = new DataTable("PMETAUDB");
				DataTable projectMetadataCategory = new DataTable("PMETASCATC");

				// In viewer mode with a temp directory, metadata is read from a copy of the
				// project database inside that directory instead of from the project's own data
				// source.
				if (Super.ViewerMode && this.m_ViewerTempDir != null)
				{
					viewerMetaDbPath = new DirectoryInfo(projConn.DataSource).FullName;
					// The slice starts 10 characters after the start of the last "\P-" match,
					// which is found case-insensitively through `ToUpper`. That skips the
					// backslash, "P-" and seven more characters. If there is no match,
					// `LastIndexOf` gives -1 and the slice starts at index 9.
					viewerMetaDbPath = viewerMetaDbPath.Substring(viewerMetaDbPath.ToUpper().LastIndexOf("\\P-") + 10);

					viewerMetaDbPath = Path.Combine(this.m_ViewerTempDir.FullName, viewerMetaDbPath);

					// The project connector is replaced by one pointing at the copied file; every
					// other connection setting is kept.
					projectConn = new DataConnector(projConn.DatabaseType, viewerMetaDbPath, projConn.DatabaseName, projConn.UserName, projConn.Password, projConn.IntegratedSecurity, projConn.Encrypted, projConn.Options);

					// Ist die userlocal Datenbnak bereits offen?
					if (projectConn.Connection.State != System.Data.ConnectionState.Open)
					{
						try
						{
							projectConn.Connection.Open();
						}
						catch (Exception ex)
						{
							ProgressNotification.ProgressException(this, ExceptionHandling.CreateException("TORLATIX.App.WinCan.VX.MainForm", MethodBase.GetCurrentMethod().Name, 0, Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Error_Could_Not_Open_Viewer_Metadata_Database", ""), ex));

							if (sw != null)
							{
								sw.Enabled = true;
							}
							this.tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;
							this.tlbrModules.Enabled = true;
							this.tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;
							Cursor.Current = System.Windows.Forms.Cursors.Default;
							return;
						}
					}

					// ERROR
					{
						// Kommando basteln, vorbereiten
						System.Data.IDbCommand cmdGetError = projectConn.Connection.CreateCommand();
						// Only rows with a non-zero `ERR_Hide` are loaded, and the hide value is
						// exposed under the column name `ERR_Designation`.
						cmdGetError.CommandText = "SELECT ERR_Code, ERR_Hide AS ERR_Designation FROM [ERROR] WHERE ERR_Hide <> 0";

						// Kommando auf Server ausführen.
						IDataReader drPMETAERROR = cmdGetError.ExecuteReader();

						// Erst die Column-Conatainer auffüllen
						projectMetadataError.BeginLoadData();
						projectMetadataError.Load(drPMETAERROR, LoadOption.OverwriteChanges);
						projectMetadataError.EndLoadData();
						// The key is set after loading, so rows can be found by `ERR_Code`.
						// Setting it throws if two loaded rows share an `ERR_Code`.
						projectMetadataError.PrimaryKey = new System.Data.DataColumn[] { projectMetadataError.Columns["ERR_Code"] };

						cmdGetError.Dispose();
						cmdGetError = null;
					}

					//SEXT
					{
						System.Data.IDbCommand cmdGetSEXT = projectConn.Connection.CreateCommand();
						cmdGetSEXT.CommandText = "SELECT * FROM [SEXT]";

						IDataReader drPMETASEX = cmdGetSEXT.ExecuteReader();

						projectMetadataSensorExtensionFile.BeginLoadData();
						projectMetadataSensorExtensionFile.Load(drPMETASEX, LoadOption.OverwriteChanges);
						projectMetadataSensorExtensionFile.EndLoadData();
						// The composite key needs the `SEXT` result to contain both columns, and
						// each `ERR_Code`/`SEXT_Value` pair to be unique, or setting the key
						// throws.
						projectMetadataSensorExtensionFile.PrimaryKey = new System.Data.DataColumn[] { projectMetadataSensorExtensionFile.Columns["ERR_Code"], projectMetadataSensorExtensionFile.Columns["SEXT_Value"] };

						cmdGetSEXT.Dispose();
						cmdGetSEXT = null;
					}
				}
				else // !ViewerMode
				{
					// The project connector is closed so the metadata can be read over a separate
					// connector first.
					if (projectConn.State == System.Data.ConnectionState.Open)
					{
						projectConn.Close();
					}

					// Specialfall für SQLite
					if (projConn.DatabaseType == DatabaseType.SQLite)
					{
						// SQLite gets the option "ReadOnly=true" for this metadata read; other
						// database types reuse the project's own options.
						metaConn = new DataConnector(projConn.DatabaseType, projConn.DataSource, projConn.DatabaseName, projConn.UserName, projConn.Password, projConn.IntegratedSecurity, projConn.Encrypted, "ReadOnly=true");
					}
					else
					{
						metaConn = new DataConnector(projConn.DatabaseType, projConn.DataSource, projConn.DatabaseName, projConn.UserName, projConn.Password, projConn.IntegratedSecurity, projConn.Encrypted, projConn.Options);
					}

					// Ist die Projektdatenbank bereits offen?
					if (metaConn.Connection.State != System.Data.ConnectionState.Open)
					{
						try
						{
							metaConn.Connection.Open();
						}
						catch (System.Exception errEx)
						{
							ProgressNotification.ProgressException(this, ExceptionHandling.CreateException("TORLATIX.App.WinCan.VX.MainForm", MethodBase.GetCurrentMethod().Name, 0, Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Error_Could_Not_Open_Project_Database", ""), errEx));

							if (sw != null)
							{
								sw.Enabled = true;
							}
							this.tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;
							this.tlbrModules.Enabled = true;
							this.tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;
							Cursor.Current = System.Windows.Forms.Cursors.Default;
							return;
						}
					}

					// Kommando basteln, vorbereiten
					System.Data.IDbCommand cmdGetError = metaConn.Connection.CreateCommand();
					cmdGetError.CommandText = "SELECT ERR_Code, ERR_Hide AS ERR_Designation FROM [ERROR] WHERE ERR_Hide <> 0";

					// Kommando auf Server ausführen.
					IDataReader drPMETAERROR = cmdGetError.ExecuteReader();

					// Erst die Column-Conatainer auffüllen
					projectMetadataError.BeginLoadData();
					projectMetadataError.Load(drPMETAERROR, LoadOption.OverwriteChanges);
					projectMetadataError.EndLoadData();
					projectMetadataError.PrimaryKey = new System.Data.DataColumn[] { projectMetadataError.Columns["ERR_Code"] };

					cmdGetError.Dispose();
					cmdGetError = null;

					System.Data.IDbCommand cmdGetSEXT = metaConn.Connection.CreateCommand();
					cmdGetSEXT.CommandText = "SELECT * FROM [SEXT]";

					IDataReader drPMETASEX = cmdGetSEXT.ExecuteReader();

					projectMetadataSensorExtensionFile.BeginLoadData();
					projectMetadataSensorExtensionFile.Load(drPMETASEX, LoadOption.OverwriteChanges);
					projectMetadataSensorExtensionFile.EndLoadData();
					projectMetadataSensorExtensionFile.PrimaryKey = new System.Data.DataColumn[] { projectMetadataSensorExtensionFile.Columns["ERR_Code"], projectMetadataSensorExtensionFile.Columns["SEXT_Value"] };

					cmdGetSEXT.Dispose();
					cmdGetSEXT = null;

					// The two tables keep their rows after the connector that filled them is
					// closed and disposed.
					metaConn.Close();
					metaConn.Dispose();
					metaConn = null;

					// Here `viewerMode` can still be true, namely in viewer mode without a temp
					// directory; only outside viewer mode is the project connector opened.
					if (!viewerMode)
					{
						if (projectConn.State != System.Data.ConnectionState.Open)
						{
							// Versuche die lokale Benutzerdatenbank zu öffnen.
							try
							{
								projectConn.Open();
							}
							catch (System.Exception errEx)
							{
								if (projConn.DatabaseType == DatabaseType.SQLite)
								{
									serverNotFoundForViewer = true;
								}

								ProgressNotification.ProgressException(this, ExceptionHandling.CreateException("TORLATIX.App.WinCan.VX.MainForm", MethodBase.GetCurrentMethod().Name, 0, Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Error_Could_Not_Connect_To_Project_Database", ""), errEx));

								if (sw != null)
								{
									sw.Enabled = true;
								}
								this.tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;
								this.tlbrModules.Enabled = true;
								this.tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;
								Cursor.Current = System.Windows.Forms.Cursors.Default;
								return;
							}
						}
					}

					// A SQLite project in viewer mode without a temp directory gets a fresh
					// project connector with "ReadOnly=true" in place of the one built from the
					// project's options.
					if (projConn.DatabaseType == DatabaseType.SQLite && (viewerMode || serverNotFoundForViewer))
					{
						projectConn = new DataConnector(projConn.DatabaseType, projConn.DataSource, projConn.DatabaseName, projConn.UserName, projConn.Password, projConn.IntegratedSecurity, projConn.Encrypted, "ReadOnly=true");
					}
				}

				// Am Server ist ein Update möglich?
				DateTime? scripted = default(DateTime?);
				// Schema update checks are skipped in viewer mode, so `scripted` stays null and no
				// version date is written.
				if (!viewerMode && !serverNotFoundForViewer)
				{
					// WCUSER gegen SYSTEM
					scripted = CheckForUpdateWCUSER(projectConn);
				}

				// The user database is published to the shared environment before its version row
				// is updated, because the commit below goes through that shared instance.
				DataConnector userConn = new DataConnector(projectConn, "User", true);
				TORLATIX.WinCan.Common.Application.Environment.UserDatabase = new UserDatabase(userConn, false);

				// A value here is the master schema date that `CheckForUpdateWCUSER` just
				// scripted, and it is stored in the first `USRVER` row.
				if (scripted.HasValue)
				{
					USRVER uver = TORLATIX.WinCan.Common.Application.Environment.UserDatabase.Entity.USRVER.FirstOrDefault();
					uver.VER_Date = scripted;
					TORLATIX.WinCan.Common.Application.Environment.UserDatabase.Commit();
				}

				// The meta connection is taken from the first project row of the user database.
				var metaDbConn = TORLATIX.WinCan.Common.Application.Environment.UserDatabase.FirstProject().GetMetaConnection();

				// Only the viewer temp-directory branch sets this path. The meta data source then
				// points at the copied file and the shared `MetaDatabase` is replaced by one built
				// on it.
				if (viewerMetaDbPath != "")
				{
					metaDbConn.DataSource = viewerMetaDbPath;

					TORLATIX.WinCan.Common.Application.Environment.UserDatabase.MetaDatabase = new MetaDatabase(new DataConnector(new DataConnector(metaDbConn), "MET", true), false);
				}

				// WCMETA gegen Projekt
				if (!viewerMode && !serverNotFoundForViewer)
				{
					// `scripted` is overwritten here, so outside viewer mode the commit below
					// reflects only the meta check's result.
					scripted = CheckForUpdateWCMETA(new DataConnector(metaDbConn));
				}

				if (scripted.HasValue)
				{
					METAVER mver = TORLATIX.WinCan.Common.Application.Environment.UserDatabase.MetaDatabase.Entity.METAVER.FirstOrDefault();
					mver.VER_Date = scripted;

					TORLATIX.WinCan.Common.Application.Environment.UserDatabase.MetaDatabase.Commit();
				}

				TORLATIX.WinCan.UserCache userCache = new TORLATIX.WinCan.UserCache(TORLATIX.WinCan.Common.Application.Environment.UserDatabase, TORLATIX.WinCan.Common.Application.Environment.SystemDatabase);
				// Both preloaded tables are handed to the cache before `Fill`, so the cache starts
				// from these rows.
				userCache.PresetDataTable(projectMetadataError);
				userCache.PresetDataTable(projectMetadataSensorExtensionFile);

				userCache.Fill();

				wcProject = TORLATIX.WinCan.WCProject.OpenUserDatabase(TORLATIX.WinCan.Common.Application.Environment.SystemDatabase, TORLATIX.WinCan.Common.Application.Environment.UserDatabase);
				// If the user database can't be opened as a project, the UI is restored and the
				// method returns without switching projects.
				if (wcProject == null)
				{
					if (sw != null)
					{
						sw.Enabled = true;
					}
					this.tlbrModules.Enabled = true;
					this.tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;
					Cursor.Current = System.Windows.Forms.Cursors.Default;
					return;
				}

				// Report templates are copied for every license mode except Viewer.
				if (TORLATIX.Net.Net.VXKeyMode != TORLATIX.Net.Net.LicMode.Viewer)
				{
					CopyReportTemplates(wcProject);
				}

				// The project's country is stored as the common setting "ZUS_LAND".
				TORLATIX.WinCan.Common.Application.Configuration.SetCommon("ZUS_LAND", TORLATIX.Core.ConfigControl.Both, wcProject.ThisProject.PRJ_Country);

				System.Threading.Tasks.Task tskWriteDBData;
				// TaskWriteDBData auslagern
				tskWriteDBData = new System.Threading.Tasks.Task(WriteDBData);
				// `WriteDBData` runs as a started task that is never awaited, so the method goes
				// on while it is still running.
				tskWriteDBData.Start();
			}

			this.ResetTabDocumentTitles();

			// The switch runs for a freshly opened project, or when another project is current. An
			// already-open project while no project is current skips it.
			if (isNewProject || (TORLATIX.WinCan.WCProject.CurrentProject != null && !TORLATIX.WinCan.WCProject.CurrentProject.Equals(wcProject)))
			{
				// The shared system and user databases are replaced with those of the project
				// before it becomes current and its database version is checked.
				TORLATIX.WinCan.Common.Application.Environment.SystemDatabase = wcProject.SystemDatabase;
				TORLATIX.WinCan.Common.Application.Environment.UserDatabase = wcProject.UserDatabase;
				wcProject.SetCurrent();

				// Datenbankversion im aktuellen Projekt prüfen und ggf. aktualisieren
				wcProject.CheckAndUpdateDatabase();
				this.m_LastOpenProjectId = wcProject.ThisProject.PRJ_PK;

				TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.NewWCProject, wcProject.ThisProject);

				// "Project.wcf" is created in the project folder only when it does not exist yet,
				// filled from the opened project.
				if (!System.IO.File.Exists(Path.Combine(wcProject.ThisProject.PRJ_Path, "Project.wcf")))
				{
					// .wcf erzeugen
					WCFile wcf = WCFile.NewProjectFile();
					wcf.WCProject.FillFromWCProject(wcProject);
					wcf.Save(Path.Combine(wcProject.ThisProject.PRJ_Path, "Project.wcf"));
				}
			}
			if (TORLATIX.WinCan.WCProject.CurrentProject != null)
			{
				// The project browser tab is labeled with the current project's key.
				this.tabDocument.Tabs["ProjectBrowser"].Text = TORLATIX.WinCan.WCProject.CurrentProject.ThisProject.PRJ_Key;
			}
			if (sw != null)
			{
				sw.Enabled = true;
			}
			// The "OpenProject" tab is shown and activated only while the other tabs are made
			// visible and the start view is chosen. It is hidden again further down.
			this.tabDocument.Tabs["OpenProject"].Visible = true;
			this.tabDocument.ActiveTab = this.tabDocument.Tabs["OpenProject"];
			foreach (UltraTab tab in this.tabDocument.Tabs)
			{
				tab.Visible = true;
			}
			if (TORLATIX.WinCan.WCProject.CurrentProject != null)
			{
				// Tabs are enabled per the feature list only when a project is current.
				this.EnableTabDocumentByFeatureList();
			}

			// A new project moves on to the next tab; an existing one opens the section editor.
			if (isNew)
			{
				this.tabDocument.PerformAction(UltraTabControlAction.SelectNextTab);
			}
			else
			{
				RunFunction_SectionEditor();
			}

			this.tabDocument.Tabs["OpenProject"].Visible = false;
			this.tlbrModules.Enabled = true;

			// The tool "het_Tool" is enabled once a project has been opened.
			this.tlbrManager.Tools["het_Tool"].SharedProps.Enabled = true;

			// Ein Video im Hintergrund anwerfen!
			Super.SetMainVideoContainerBackground();

			// The cursor is reset only at the very end, after the tabs and tools are enabled.
			Cursor.Current = Cursors.Default;
		}

		//Check for and update WinCan user data base
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DateTime? CheckForUpdateWCUSER(TORLATIX.Data.DataConnector connWCUSER)
		{
			// A null result means the user database schema was not updated.
			DateTime? retVal = default(DateTime?);

			// Variablen zur Prüfung der UDB
			//
			TORLATIX.WinCan.Master.Generator masterGenUSR = new TORLATIX.WinCan.Master.Generator();

			// Pfade setzen
			masterGenUSR.ExternalMasterPath = TORLATIX.WinCan.Common.Application.Environment.MasterPath;
			// The generator reads master files and writes scripts and protocols under the
			// environment's configured paths.
			masterGenUSR.ScriptOutputPath = TORLATIX.WinCan.Common.Application.Environment.ScriptPath;
			masterGenUSR.ProtocolRoot = TORLATIX.WinCan.Common.Application.Environment.ProtocolPath;

			// aktuelles Datum der Datenbank berorgen
			string masterDateDBUSR = TORLATIX.WinCan.Data.WinCanData.SCHEMAS.SCHEMAList.Where(e => e.VER_Einordung.Equals("WCUSER")).Select(e => e.VER_Date).FirstOrDefault().ToString();

			// The connection is opened if needed and is not closed here; the caller keeps using
			// the same connector.
			if (connWCUSER.Connection.State != System.Data.ConnectionState.Open)
			{
				connWCUSER.Connection.Open();
			}

			// Kommando basteln
			System.Data.IDbCommand cmdGetMasterDate = connWCUSER.Connection.CreateCommand();

			// Eigenschaften SQL Kommando
			cmdGetMasterDate.CommandText = "SELECT VER_DATE FROM [VERSION] WHERE VER_EINORDNUNG = 'WCUSER'";

			// Execute zur Bestimmung
			DateTime dtScriptDBUSR = (DateTime)cmdGetMasterDate.ExecuteScalar();

			// Cleanup
			cmdGetMasterDate.Dispose();
			cmdGetMasterDate = null;

			// Erzeuge Checkstrings
			string scriptedDBUSRString = dtScriptDBUSR.ToShortDateString();

			// Pruefe WCUSER-Datenbank
			if (!masterDateDBUSR.Contains(scriptedDBUSRString))
			{
				// Update auf USERDB
				string strErrorMessage = string.Empty;
				// UDB Masterdatei laden
				masterGenUSR.LoadFromPriority(TORLATIX.WinCan.Master.MasterPriorityType.Internal, ref strErrorMessage);

				// Anzeigen des Fortschritts
				TORLATIX.Core.ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Text_Automatic_Update_Progress_04", ""));

				// The update branch runs when the master date's text does not contain the database
				// date's short-date text. Both are formatted with the current culture. The
				// returned date parses the master text up to its last space, which drops the time
				// part.
				retVal = DateTime.Parse(masterDateDBUSR.Substring(0, masterDateDBUSR.LastIndexOf(' ')));

				// Die Scriptdatei erzeugen lassen
				masterGenUSR.CreateUpdate(WCSchemaType.User, connWCUSER.GetDatabaseType(), connWCUSER);

				// Anzeigen des Fortschritts, abgeschlossen
				TORLATIX.Core.ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Text_Automatic_Update_Progress_08", ""));
			}

			// The caller writes a non-null value into `USRVER` as the new version date after the
			// update script was created.
			return retVal;
		}
	}
}
