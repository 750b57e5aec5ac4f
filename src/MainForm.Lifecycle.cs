/*
 * Drives the main window's lifecycle. Load builds the UI in eight reported progress steps and ends
 * logged out. Shown either opens a project file passed on the command line, or applies pending
 * updates, logs in and reopens the last project. FormClosing asks for confirmation while uploads
 * are queued, then stops the background interfaces, saves settings, logs out and deletes temporary
 * files. The upload handlers move their messages onto the UI thread, and ProceedUpdates and
 * GetBinaryFieldsFromSchema are helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.WinCan;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.DataExchange;
using TORLATIX.WinCan.WinFormsControls;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Unfolding;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.WebIntegration.WebPublish;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System.Runtime.CompilerServices;
using TORLATIX.WinCan.WebIntegration.UI.Extensions;
using System.IO;

namespace TORLATIX.App.WinCan.VX
{
	public partial class MainForm : Form
	{
		#region Event-Handling

		/// <summary>
		/// Project for manual upload was uploaded
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="args">Args</param>
		private void UploadManager_ProjectUploaded(object sender, ProjectUploadedEventArgs args)
		{
			// The upload manager may raise this event off the UI thread, so the handler calls
			// itself again synchronously on the UI thread; the return keeps the body from running
			// a second time on the wrong thread.
			if (InvokeRequired)
			{
				Invoke(new EventHandler<ProjectUploadedEventArgs>(UploadManager_ProjectUploaded), sender, args);
				return;
			}

			ProgressNotification.ProgressSimple(sender, 0, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "325", "The project {0} was uploaded successfully!", args.Project.ProjectName));
		}

		/// <summary>
		/// Upload of a project for manual upload failed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="args">Args</param>
		private void UploadManager_ProjectUploadFailed(object sender, ProjectUploadedEventArgs args)
		{
			// Same thread marshalling as the success handler, so the failure message is shown from
			// the UI thread.
			if (InvokeRequired)
			{
				Invoke(new EventHandler<ProjectUploadedEventArgs>(UploadManager_ProjectUploadFailed), sender, args);
				return;
			}

			ProgressNotification.ProgressSimple(sender, 0, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "326", "Uploading the project {0} failed!", args.Project.ProjectName));
		}

		/// <summary>
		/// Optimize things to speedup the start. Do it in background
		/// since we are on a GUI Thread
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OptimizeEnvironmentForSpeedUp()
		{
			Task doAsync = new Task(() =>
			{
			});
			doAsync.Start();
		}



		/// <summary>
		/// The step numbers 1 to 8 passed to the progress calls match the total of 8 given to the
		/// ProgressNotification constructor, so adding a step means changing both.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "303", "MainForm Initialization..."));

			OptimizeEnvironmentForSpeedUp();
			// INitialize the progress notification
			m_ProgressNotification = new ProgressNotification(this, 0, 8);
			// The title shows the logged-out state from the start, because logging in only happens
			// later in MainForm_Shown.
			ChangeWindowTitleToNotLoggedIn();

			m_ProgressNotification.ProgressStart(0, Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "382", "Starting TORLATIX WinCan VX..."), 1);

			InitializeUISettings();
			m_ProgressNotification.Progress(0, Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "294", "Preparing UI - Color Scheme done..."), 2);

			m_ProgressNotification.Progress(0, Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "286", "Preparing UI - Form Settings from Database..."), 3);

			// Called with false here and with true in FormClosing, where the settings are saved
			// back to the database.
			FormSettingsApplySave(false);
			m_ProgressNotification.Progress(0, Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "", "Preparing UI - Form Settings applied..."), 4);

			Functions.Initialize();
			m_ProgressNotification.Progress(0, Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "292", "Preparing UI - Status bar items..."), 5);

			// Read layout definition from configuration xml
			LayoutProfile.ReadFromConfiguration();
			m_ProgressNotification.Progress(0, Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "295", "Reading Layout configuration ... done"), 6);

			InitializeMainMenu();
			m_ProgressNotification.Progress(0, Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "406", "Menus initialized"), 7);

			lblModuleItem.Appearance.BackColor = m_MainColorBlueDark;

			m_ProgressNotification.ProgressEnd(0, Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "292", "Initializing {0} done...", Common.Application.Title), 8);

			// Load always ends logged out; the user session is created by Login in MainForm_Shown.
			Logout();
		}

		private void MainForm_Shown(object sender, EventArgs e)
		{
			SplashScreenGateway.UpdateProgress("Form Visualization");

			// First check if we shall shellopen
			bool doLogin = false;
			// A project file passed on the command line takes a separate path. The Shell flag is
			// cleared so the file is handled only once. If ShellOpen returns true, the method
			// returns early and skips updates, the normal login and reopening the last project.
			if (Core.Core.CommandLine.Shell)
			{
				WCFile shellFile = WCFile.LoadFromFile(Core.Core.CommandLine.ShellFile);
				if (shellFile.Type == WCFile.FileType.WinCanVXProjectfile)
				{
					Core.Core.CommandLine.Shell = false;
					doLogin = ShellOpen(shellFile);
					if (doLogin)
					{
						ActivateModuleWinCan("");
						this.Enabled = true;
						return;
					}
				}
			}

			// Normal start path, also reached when the shell file is not a VX project file or
			// ShellOpen returns false.
			ActivateModuleWinCan("");

			// Proceed Updates
			ProceedUpdates();

			// The form is made usable before the splash screen closes and the OS version check
			// runs.
			this.Enabled = true;
			
			SplashScreenGateway.Close();
			CheckOSVersion();

			// The splash screen is closed so CheckOSVersion is not covered by it, then shown again
			// with argument 2 while the session is prepared.
			SplashScreenGateway.Show(this, 2);

			SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "603", "Preparing User session..."));

			Login(true);

			// The last project is reopened only after a successful login, and only if the setting
			// asks for it or the licence runs in Viewer mode.
			if ((Common.Application.CurrentUser != null) && 
				(UISettings.Current.GeneralSettings_OpenLastProject || (Net.Net.VXKeyMode == Net.Net.LicMode.Viewer)))
			{
				if (Net.Net.VXKeyMode == Net.Net.LicMode.Viewer)
				{
					SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "611", "Opening last project..."));

					// In Viewer mode the stored project id must match an existing project
					// directory. Otherwise the first directory is used: with directories A and B
					// and a stored id C, A is opened. With no directories at all, Guid.Empty is
					// passed on.
					bool foundLastOpen = false;
					Guid firstWCDir = Guid.Empty;
					foreach (PROJDIR dir in Common.Application.Environment.SystemDatabase.PROJDIRS("", "", 0, 0))
					{
						if (firstWCDir == Guid.Empty)
						{
							firstWCDir = dir.PDIR_PK;
						}
						if (dir.PDIR_PK == m_LastOpenProjectId)
						{
							foundLastOpen = true;
							break;
						}
					}

					if (!foundLastOpen)
					{
						m_LastOpenProjectId = firstWCDir;
					}

					WinCan_OpenProject(m_LastOpenProjectId, false);
				}
				else if (ModifierKeys != Keys.Shift)
				{
					SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "611", "Opening last project..."));
					WinCan_OpenProject(m_LastOpenProjectId, false);
				}
			}

			SplashScreenGateway.Close();
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			#region check upload manager???

			List<WebPublishProject> queue = UploadManager.PreloadInstance.GetQueueProjects();

			// Closing is only questioned while the preload upload queue still holds projects.
			if (queue.Count > 0)
			{
				// Some projects are not uploaded
				string question = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "1803", "Are you sure to close the application?\n\nThere are projects in upload state. The local Upload Service will continue to upload this projects for you.\n\nTo close the application now you need restart your work later to perform the remaining uploads.");
				string title = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "1804", "Remaining Uploads detected...");

				DialogResult answer = MessageBox.Show(question, title, MessageBoxButtons.OKCancel);
				if (answer != DialogResult.OK)
				{
					// Setting Cancel keeps the form open and leaves every shutdown step below
					// undone.
					e.Cancel = true;
					return;
				}

					// The queue is read again here rather than reusing the list above. The project
					// states are fetched while a wait message is shown.
					this.LongAction(() =>
					{
						WebPublishProject.Web_RetrieveProjectStates(UploadManager.PreloadInstance.GetQueueProjects());
					}, TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "1806", "Waiting for upload to complete..."));
			}
			#endregion

			// The window is hidden first so it disappears while the rest of the shutdown runs.
			this.WindowState = FormWindowState.Minimized;
			this.Hide();

			// Closing the backend connection
			MQHandler.GetInstance().Dispose();

			// Stopping Interprocessing
			if (m_NamedPipeServer != null)
			{
				// The field is cleared after stopping so later code finds no running pipe server.
				m_NamedPipeServer.Stop();
				m_NamedPipeServer = null;
			}

			// Stop Timer
			if (m_TimerCheckFreeSpace != null)
			{
				m_TimerCheckFreeSpace.Stop();
			}

			// Stop ScanEx interaction
			ScanExInteraction.StopInterface();

			// Stop 3D interaction
			WinCan3DInteraction.StopInterface();

			// Stop PhotoAssistant interaction
			PhotoAssistantInteraction.StopInterface();

			// Stop RuleMachine interaction
			RuleMachineInteraction.StopInterface();

			// Stop WinCanCOMM
			Super.StopWinCanCOMM();
			
			// Save Own Form Settings into Database
			FormSettingsApplySave(true);

			// Logoff
			Logout();

			// Remove all copy to clipboard files 
			// or all other files marked
			foreach (string file in Super.TemporaryFilesToDeleteOnExit)
			{
				// Each file is deleted on its own and failures are ignored, so a locked file
				// neither stops the cleanup of the others nor blocks closing.
				if (System.IO.File.Exists(file))
				{
					try
					{
						System.IO.File.Delete(file);
					}
					catch (Exception)
					{ }
				}
			}

			// Close current key
			Common.Application.Environment.CurrentKey.Dispose();

			// Delete tempoerary viewr directory
			if (m_ViewerTempDir != null)
			{
				// Deletes the viewer directory with all its contents; any error is ignored so
				// closing still completes.
				try
				{
					m_ViewerTempDir.Delete(true);
				}
				catch
				{
				}
			}
		}
		#endregion

		#region Helper

		/// <summary>
		/// Proceed some updates. New Project status
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProceedUpdates()
		{
			// Pending updates are described by update.wcf in the update path; if that file is
			// missing, nothing happens.
			string updateFile = Path.Combine(Common.Application.Environment.UpdatePath, "update.wcf");
			if (File.Exists(updateFile))
			{
                WCFile updateWcFile = WCFile.LoadFromFile(updateFile);
                
				// Somehtin to update?
				if ((updateWcFile.WCUpdate != null) && updateWcFile.WCUpdate.HasNew)
				{
					// Yes
					foreach (string folder in updateWcFile.WCUpdate.FoldersProceedByAge)
					{
				        // Folders come in the order given by FoldersProceedByAge. A template
				        // update runs only when the folder holds Templates.Update.wcf, but every
				        // folder is still marked done.
				        if (File.Exists(Path.Combine(folder, "Templates.Update.wcf")))
				        {
				            ProceedUpdates_Templates(Path.Combine(folder, "Templates.Update.wcf"));
				        }

                        updateWcFile.WCUpdate.SetFolderDone(folder);
                    }
				}

				// HasNew is cleared whether or not any folder was processed, so the same updates
				// are not applied at the next start.
				if (updateWcFile.WCUpdate != null)
				{
					updateWcFile.WCUpdate.HasNew = false;
				}
				// The update file is written back whenever it exists, even when WCUpdate is null.
				updateWcFile.Save("");
			}
		}

		/// <summary>
		/// Get a list of all binary fieldnames
		/// </summary>
		/// <param name="con">Connection to the database</param>
		/// <param name="table">Name of the table</param>
		/// <returns>List of strings containing all fieldnames referring binary data</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<string> GetBinaryFieldsFromSchema(IDbConnection con, string table)
        {
            // The result stays empty when the connection type has no two-parameter GetSchema or
            // the schema call returns no DataTable.
            List<string> returnNames = new List<string>();
            // First step: Identificate the fields binary date
            int nameFieldIndex = 0;
            int dataTypeFieldIndex = 0;
            // Reflection looks up GetSchema by name and parameter count on the runtime connection
            // type instead of calling it through IDbConnection.
            Type type = con.GetType();
            foreach (MethodInfo method in type.GetMethods())
            {
                if (method.Name == "GetSchema" && method.GetParameters().Count() == 2)
                {
                    if (con.State == ConnectionState.Closed)
                    {
                        // A closed connection is opened for the schema query and left open
                        // afterwards.
                        con.Open();
                    }
                    // The restriction array leaves the first two values null and filters on the
                    // table name in the third position.
                    object tableTypes = method.Invoke(con, new object[] { "ColumnsAndProperties", new string[] { null, null, table } });

                    if (tableTypes != null && tableTypes.GetType() == typeof(DataTable))
                    {
                        DataTable tableStructure = (DataTable)tableTypes;
                        // Idential column numbering!
                        for (int i = 0; i < tableStructure.Columns.Count; i++)
                        {
                            // The schema table's column positions are found by name, and the last
                            // match wins. With columns TABLE_NAME, COLUMN_NAME and TYPE_NAME, the
                            // name index becomes 1 and the type index 2. Both indexes default to 0
                            // when nothing matches.
                            if (tableStructure.Columns[i].ColumnName.ToUpper().Contains("COLUMN") && tableStructure.Columns[i].ColumnName.ToUpper().Contains("NAME"))
                            {
                                nameFieldIndex = i;
                            }
                            if (tableStructure.Columns[i].ColumnName.ToUpper().Contains("TYPE") && tableStructure.Columns[i].ColumnName.ToUpper().Contains("NAME"))
                            {
                                dataTypeFieldIndex = i;
                            }
                        }
                        foreach (DataRow row in tableStructure.Rows)
                        {
                            // Set it now
                            string colName = row.Field<string>(nameFieldIndex).ToUpper();
                            // Types are compared in upper case, so for example varbinary and BLOB
                            // both match. A DBNull type gives an empty string and matches neither.
                            string type1 = row[dataTypeFieldIndex].ToString().ToUpper();
                            if (type1.Contains("BLOB") || type1.Contains("BINARY"))
                            {
                                returnNames.Add(colName);
                            }
                        }
                    }
                }
            }
            return returnNames;
        }

		#endregion
	}
}
