/*
 * Menu handlers on the main MDI window that open, activate, refresh and validate the current
 * project's project, section, lateral and node editor forms, plus the template, catalog and
 * converter tools. The section, lateral, node and project handlers (the project one only when a
 * current project exists) share one pattern. If the editor's tab in tabDocument is not active,
 * they only make it active. When it is already active, they create the form once, store it on
 * WCProject.CurrentProject and pass it to OpenOrActivateMdiChild. That method sets
 * m_SuppressActiveTabChangedOnTabDocument around its tab switch, activates the child and updates
 * filter options. Project refresh and the SQL CE loader both end by reopening a project through
 * WinCan_OpenProject with a saved project key.
 */
using System;
using static System.Math;
using m=System.Math;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Data;
using System.Resources;
using System.Speech;
using System.Speech.Recognition;
using System.Speech.Synthesis;
using System.Windows.Forms.VisualStyles;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.SupportDialogs;
using DataTable=System.Data.DataTable;
using WCProject=TORLATIX.WinCan.WCProject;
using Environment=TORLATIX.WinCan.Common.Application.Environment;
#pragma warning disable 0219

namespace TORLATIX.App.WinCan.VX {
	public partial class MainForm: Form {
		# region Updaters
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateRuleMachineStatus() {
		}
		#endregion

		#region Function Menü ausführen
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OpenOrActivateMdiChild(Form form) {
			// Looks for an open MDI child by caption text, not by reference, so the first child
			// whose Text equals form.Text is chosen. If none matches, only the filter update at
			// the end runs.
			Form formToActivate = MdiChildren.Where(f => f.Text.Equals(form.Text)).FirstOrDefault();
			if(formToActivate != null) {
				#region Alle Form-spezifischen Parameter zurücksetzen
				m_SuppressActiveTabChangedOnTabDocument = true;
				// The tab is picked by the form's type. Any other type, such as the catalog form,
				// leaves the tabs as they are.
				if(form is SectionForm) {
					tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_SECTIONS].Active = true;
					tabDocument.SelectedTab = tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_SECTIONS];
				} else if(form is LSForm) {
					tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_LATERALSSTREAMS].Active = true;
					tabDocument.SelectedTab = tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_LATERALSSTREAMS];
				} else if(form is NodeForm) {
					tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_NODES].Active = true;
					tabDocument.SelectedTab = tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_NODES];
				} else if(form is ProjectForm) {
					tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_PROJECTS].Active = true;
					tabDocument.SelectedTab = tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_PROJECTS];
				}
				m_SuppressActiveTabChangedOnTabDocument = false;
				#endregion
				// The matched child is activated through the MDI parent. The passed form is then
				// activated and focused as well, and a FormBase gets its own ActivateThisForm
				// call.
				ActivateMdiChild(formToActivate);
				form.Activate();
				form.Focus();
				FormBase fb = form as FormBase;
				if(fb != null) {
					fb.ActivateThisForm();
				}
			}
			// Runs whether or not a matching child was found.
			UpdateFilterOptions(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_MetaEditor() {
			// Abwählen einer eventuell noch darauf befindlichen/gewählten Project Form
			tabDocument.ActiveTab = null;
			// With both ActiveTab and SelectedTab cleared, no document tab is current while the
			// catalog form is shown.
			tabDocument.SelectedTab = null;
			WCProject cProject = WCProject.CurrentProject;
			//Wenn der Edtor bis hierher nur im Hintergrund initialisiert und geöffnet wurde, ist
			//das Laden der Kataloge jedoch noch nicht aktiv, wird dies hier nachgehohlt
			if(cProject.MetaForm == null) {
				ShowStatusMessage(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Main01", "MainForm: Loading catalog data...", new object[] {}), true);
				this.Cursor = Cursors.AppStarting;
				// Created only on the first call and kept on the project, so later calls skip this
				// block and go straight to activation. The cursor shows AppStarting while the form
				// is built and shown.
				cProject.MetaForm = new MetaForm(cProject);
				((MetaForm)cProject.MetaForm).MdiParent = this;
				((MetaForm)cProject.MetaForm).Show();
				this.Cursor = Cursors.Default;
				ShowStatusMessage(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Main02", "MainForm: Catalog data loaded ...", new object[] {}), false);
			}
			OpenOrActivateMdiChild((Form)cProject.MetaForm);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_ProjectEditor() {
			// Without a current project the handler does nothing.
			if(TORLATIX.WinCan.WCProject.CurrentProject == null) //Prüft, ob ein Projekt vorhanden ist
				return;
			// Prüfung, ob aktuell das Tab für die Projekte aktiv ist.
			if(tabDocument.ActiveTab != tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_PROJECTS]) {
				// First call: only the projects tab is made active. The form is created or
				// activated only by a call made while this tab is already active.
				tabDocument.ActiveTab = tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_PROJECTS];
			} else {
				tabDocument.SelectedTab = tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_PROJECTS]; //(Für den Aufruf BringToFront())
				tabDocument.Refresh(); //Führt zur Änderung der Buttons in der Toolbar
				WCProject cProject = WCProject.CurrentProject;
				//Wenn der Edtor bis hierher nur im Hintergrund initialisiert und geöffnet wurde, ist
				//das Laden in der Form jedoch noch nicht aktiv, wird dies hier nachgehohlt
				if(cProject.ProjectForm == null) {
					ShowStatusMessage(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Main03", "MainForm: Loading project data...", new object[] {}), true);
					this.Cursor = Cursors.AppStarting;
					// The new form is stored on the project before it gets its MDI parent and is
					// shown, so it exists exactly once per project.
					cProject.ProjectForm = new ProjectForm(cProject); //Erstellung der Klasse von ProjectForm.cs
					((ProjectForm)cProject.ProjectForm).MdiParent = this; //** "this" verweist auf die übergeordnete Form
					((ProjectForm)cProject.ProjectForm).Show();
					this.Cursor = Cursors.Default;
					ShowStatusMessage(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Main04", "MainForm: Project data loaded ...", new object[] {}), false);
				}
				OpenOrActivateMdiChild((Form)cProject.ProjectForm);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_SectionEditor() {
			if(tabDocument.ActiveTab != tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_SECTIONS]) {
				// Same two-step pattern as the project editor: this call only activates the
				// sections tab.
				tabDocument.ActiveTab = tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_SECTIONS];
			} else {
				tabDocument.SelectedTab = tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_SECTIONS]; //(Für den Aufruf BringToFront())
				tabDocument.Refresh(); //Führt zur Änderung der Buttons in der Toolbar
				WCProject cProject = WCProject.CurrentProject;
				//Wenn der Edtor bis hierher nur im Hintergrund initialisiert und geöffnet wurde, ist
				//das Laden in der Form jedoch noch nicht aktiv, wird dies hier nachgehohlt
				if(cProject.SectionForm == null) {
					ShowStatusMessage(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Main05", "MainForm: Loading section data...", new object[] {}), true);
					this.Cursor = Cursors.AppStarting;
					// Assigned to the project before Show, so cProject.SectionForm is already set
					// while the form is shown.
					SectionForm section = new SectionForm(cProject);
					cProject.SectionForm = section;
					section.MdiParent = this;
					section.Show();
					this.Cursor = Cursors.Default;
					ShowStatusMessage(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Main06", "MainForm: Section data loaded ...", new object[] {}), false);
				}
				OpenOrActivateMdiChild((Form)cProject.SectionForm);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_LSEditor() {
			if(tabDocument.ActiveTab != tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_LATERALSSTREAMS]) {
				// Only activates the laterals tab; the form is handled on a later call.
				tabDocument.ActiveTab = tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_LATERALSSTREAMS];
			} else {
				tabDocument.SelectedTab = tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_LATERALSSTREAMS]; //(Für den Aufruf BringToFront())
				tabDocument.Refresh(); //Führt zur Änderung der Buttons in der Toolbar
				WCProject cProject = WCProject.CurrentProject;
				//Wenn der Edtor bis hierher nur im Hintergrund initialisiert und geöffnet wurde, ist
				//das Laden in der Form jedoch noch nicht aktiv, wird dies hier nachgehohlt
				if(cProject.LSForm == null) {
					ShowStatusMessage(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Main07", "MainForm: Loading section data...", new object[] {}), true);
					this.Cursor = Cursors.AppStarting;
					// Created once per project and stored there before being shown as an MDI
					// child.
					LSForm lateral = new LSForm(cProject);
					cProject.LSForm = lateral;
					lateral.MdiParent = this;
					lateral.Show();
					this.Cursor = Cursors.Default;
					ShowStatusMessage(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Main08", "MainForm: Section data loaded ...", new object[] {}), false);
				}
				OpenOrActivateMdiChild((Form)cProject.LSForm);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_NodeEditor() {
			if(tabDocument.ActiveTab != tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_NODES]) {
				// Only activates the nodes tab; the form is handled on a later call.
				tabDocument.ActiveTab = tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_NODES];
			} else {
				tabDocument.SelectedTab = tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_NODES]; //(Für den Aufruf BringToFront())
				tabDocument.Refresh(); //Führt zur Änderung der Buttons in der Toolbar
				WCProject cProject = WCProject.CurrentProject;
				//Wenn der Edtor bis hierher nur im Hintergrund initialisiert und geöffnet wurde, ist
				//das Laden in der Form jedoch noch nicht aktiv, wird dies hier nachgehohlt
				if(cProject.NodeForm == null) {
					ShowStatusMessage(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Main09", "MainForm: Loading node data...", new object[] {}), true);
					this.Cursor = Cursors.AppStarting;
					// Created once per project and stored there before being shown as an MDI
					// child.
					NodeForm node = new NodeForm(cProject);
					cProject.NodeForm = node;
					node.MdiParent = this;
					node.Show();
					this.Cursor = Cursors.Default;
					ShowStatusMessage(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Main10", "MainForm: Node data loaded ...", new object[] {}), true);
				}
				OpenOrActivateMdiChild((Form)cProject.NodeForm);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_TemplateEditor() {
			Document doc;
			// The key is "Document " plus the document type, uppercased, and it identifies the
			// single template editor instance searched for by FindDocument.
			string sKey = ("Document " + TORLATIX.WinCan.DocumentType.TEMPLATEEDITOR).ToUpper();
			// An existing template editor is only focused, so at most one instance is open.
			if((doc = FindDocument(sKey)) != null) {
				//Check, if there is an open instance of this document type shows (bzw. aktiviert) the instance
				doc.Focus();
			} else {
				//Existiert noch keine Instanz dieses Dokumenttyps wird eine neue geöffnet
				doc = new Document(this, m_docNumber++, sKey, TORLATIX.WinCan.DocumentType.TEMPLATEEDITOR);
				doc.MdiParent = this;
				doc.MinimizeBox = false;
				doc.MaximizeBox = false;
				doc.WindowState = FormWindowState.Maximized;
				doc.Show();
				// Pumps the message loop until the document has created its DocumentEditor,
				// because OpenTemplate needs it. The loop runs for as long as DocumentEditor stays
				// null.
				while(doc.DocumentEditor == null)
					Application.DoEvents();
				// The template is opened against m_userDatabase.
				doc.OpenTemplate(m_userDatabase);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_ProjectRefresh() {
			// A refresh is allowed only when a current project exists and none of its section,
			// lateral or node forms is still loading. Forms that were never created do not block
			// it.
			bool bAllow2Refresh = true;
			if(TORLATIX.WinCan.WCProject.CurrentProject != null) {
				//Prüfung, ob alle offenen Tabs des zu schließenden Projektes geladen sind
				if(TORLATIX.WinCan.WCProject.CurrentProject.SectionForm != null) {
					if(((SectionForm)TORLATIX.WinCan.WCProject.CurrentProject.SectionForm).IsLoading) {
						bAllow2Refresh = false;
					}
				}
				if(TORLATIX.WinCan.WCProject.CurrentProject.LSForm != null) {
					if(((LSForm)TORLATIX.WinCan.WCProject.CurrentProject.LSForm).IsLoading) {
						bAllow2Refresh = false;
					}
				}
				if(TORLATIX.WinCan.WCProject.CurrentProject.NodeForm != null) {
					if(((NodeForm)TORLATIX.WinCan.WCProject.CurrentProject.NodeForm).IsLoading) {
						bAllow2Refresh = false;
					}
				}
			} else {
				bAllow2Refresh = false;
			}
			//Refresh ausführen, wenn alle Tabs geladen sind
			if(bAllow2Refresh) {
				// The key is saved before Close so the same project can be reopened at the end.
				Guid guidLast = WCProject.CurrentProject.ThisProject.PRJ_PK;
				//Schließt den Videoplayer
				TORLATIX.App.WinCan.VX.Super.MainVideoContainerShutDown();
				if(TORLATIX.WinCan.WCProject.CurrentProject.MapInteractionObject != null) {
					((MapInteraction)TORLATIX.WinCan.WCProject.CurrentProject.MapInteractionObject).Close();
				}
				TORLATIX.WinCan.WCProject.CurrentProject.Close();
				//Zeigt das Projekt-Tab wieder an, falls es für Projektversionierung versteckt werden musste
				tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_PROJECTS].Visible = true;
				// The projects tab is shown, activated and selected, and the loop below hides
				// every other tab.
				tabDocument.ActiveTab = tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_PROJECTS];
				tabDocument.Tabs[Properties.Resources.VXMAINTABTAG_PROJECTS].Selected = true;
				//Versteckt alle Sections-/LS-/Node-/(...)-Tabs
				foreach(Infragistics.Win.UltraWinTabControl.UltraTab uvTab in tabDocument.Tabs) {
					if(uvTab.Key != Properties.Resources.VXMAINTABTAG_PROJECTS) {
						//Editorparameter des Projekt-Tabs bleiben erhalten
						uvTab.Visible = false;
					}
				}
				tabDocument.Refresh();
				ResetTabDocumentTitles();
				// The navigation pane is collapsed before the project is reopened with its saved
				// key.
				tlbrModules.NavigationPaneExpandedState = Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState.Collapsed;
				//OpenProject wird ausgeführt
				WinCan_OpenProject(guidLast, false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_Validation() {
			// Validation runs only when the active MDI child is the current project's section,
			// lateral or node form. For any other child, or with no project, nothing happens.
			FormBase fb = null;
			if(WCProject.CurrentProject != null) {
				//Es wird geprüft, welcher Tabreiter (Formulas) aufgerufen ist
				if(WCProject.CurrentProject.SectionForm == this.ActiveMdiChild) {
					fb = (FormBase)ActiveMdiChild;
				} else if(WCProject.CurrentProject.LSForm == this.ActiveMdiChild) {
					fb = (FormBase)ActiveMdiChild;
				} else if(WCProject.CurrentProject.NodeForm == this.ActiveMdiChild) {
					fb = (FormBase)ActiveMdiChild;
				}
				if(fb != null) {
					fb.ExecuteValidation();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_CatalogEditor() {
			// Only server license mode is handled. In other modes the method does nothing, not
			// even the warning.
			if(Environment.CurrentKey.KeyMode == TORLATIX.Net.Net.LicMode.SERVER) {
				if(Environment.CurrentKey.CheckModule(TORLATIX.Net.Net.Modules.CATALOG_EDITOR).Value == TORLATIX.Net.Net.LicResult.Success) {
					// A session id above zero means the module login succeeded. The editor is
					// shown non-modally and the session is logged out as soon as Show returns.
					int sessionid = Environment.CurrentKey.LoginModule(TORLATIX.Net.Net.Modules.CATALOG_EDITOR);
					if(sessionid > 0) {
						NewCatalogEditor ed = new NewCatalogEditor();
						ed.Show();
						Environment.CurrentKey.LogoutSession(sessionid);
					}
				} else
					MessageBox.Show(Properties.Resources.CATALOG_EDITOR_WARNING_SUBSET);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_OpenProjectMDBV8(string mdbFileName) {
			// The MDB file is handed to a modal conversion wizard, and the method returns when the
			// dialog closes.
			TORLATIX.WinCan.APPS.Converter.ConverterWizard converter = null;
			converter = new TORLATIX.WinCan.APPS.Converter.ConverterWizard();
			converter.SetSourceProject(mdbFileName);
			converter.ShowDialog();
		}

		/// <summary>
		/// läd ein SQL Server CE Project direkt im WinCan V-X
		/// </summary>
		/// <param name="ceFileName">Name der CE Datenbankdatei</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_OpenProjectSQLCEVX(string ceFileName) {
			// A file that does not exist produces no action and no message.
			if(!File.Exists(ceFileName)) {
			} else {
				TORLATIX.Data.ConnectionInfo metaInfo = null;
				TORLATIX.WinCan.Database.UserDatabase userDB = null;
				TORLATIX.WinCan.Database.MetaDatabase metaDB = null;
				FileInfo fi = new FileInfo(ceFileName);
				// The file's directory becomes ServerOrPath and its file name becomes
				// DatabaseName.
				TORLATIX.Data.ConnectionInfo userInfo = new TORLATIX.Data.ConnectionInfo(TORLATIX.Data.DatabaseType.SQLCE); // hilfreich fuer connection string
				userInfo.ServerOrPath = fi.Directory.FullName;
				userInfo.DatabaseName = fi.Name;
				TORLATIX.Data.DataConnector userconnector = new TORLATIX.Data.DataConnector(userInfo);
				if(userconnector.TryConnect(false, 5, false, 0) == TORLATIX.Data.CheckStateType.SUCCESSFUL) {
					if(userconnector.BrowseTables().Contains("WCUSER")) {
						//-- Connection test ok, WCUSER erkannt --//
						if(!fi.Directory.Name.ToUpper().Equals("DATA")) {
							if(Directory.Exists(Path.Combine(fi.Directory.FullName, "DATA"))) {
								// An existing DATA subfolder stops the load with a reported
								// directory conflict, and no files are moved.
								TORLATIX.Core.ProgressNotification.ProgressException(this, TORLATIX.Core.ExceptionHandling.CreateException(this.ToString(), "Verzeichniskonflikt mit alter Version: Bitte Inhalt des Verzeichnisses [DATA] auf ein anderes Umlagerungsverzeichnis " + "oder ein Sicherungsverzeichnis verschieben oder das Verzeichnis [DATA] umbenennen.", 0, "Inhalt in ein anderes Verzeichnis verschieben und das Verzeichnis [DATA] umbenennen."));
								return;
							}
							fi.Directory.CreateSubdirectory("DATA");
							FileInfo[] datafiles = fi.Directory.GetFiles("*.sdf", SearchOption.TopDirectoryOnly);
							foreach(FileInfo datafile in datafiles) {
								datafile.MoveTo(Path.Combine(fi.Directory.FullName, "DATA", datafile.Name));
							}
							fi = new FileInfo(Path.Combine(fi.Directory.FullName, "DATA", fi.Name));
							userInfo = new TORLATIX.Data.ConnectionInfo(TORLATIX.Data.DatabaseType.SQLCE); // hilfreich fuer connection string
							userInfo.ServerOrPath = fi.Directory.FullName;
							userInfo.DatabaseName = fi.Name;
							userconnector = new TORLATIX.Data.DataConnector(userInfo);
						}
						// The user database schema is checked before UserDatabase opens it.
						CheckForUpdateWCUSER(userconnector);
						userDB = new TORLATIX.WinCan.Database.UserDatabase(new TORLATIX.Data.DataConnector(userconnector, TORLATIX.WinCan.Database.UserDatabase.DefaultPassword, true), false); // erst hier ist es verfuegbar
						// Compares case-insensitively the catalog path stored in the first project
						// with its project path and with project path\DATA. Path.Combine with one
						// element returns it unchanged. Only on a match is the catalog connection
						// pointed at the user database's directory.
						if(userDB.FirstProject().Data.PRJ_MetaServerOrPath.ToUpper().Equals(Path.Combine(userDB.FirstProject().Data.PRJ_Path, "DATA").ToUpper()) || userDB.FirstProject().Data.PRJ_MetaServerOrPath.ToUpper().Equals(Path.Combine(new string[] { userDB.FirstProject().Data.PRJ_Path }).ToUpper())) {
							#region MetaServerOrPath anpassen und Katalog nach V-X Pfad corrigieren
							TORLATIX.WinCan.Business.Project prj = userDB.FirstProject();
							metaInfo = prj.GetMetaConnection();
							metaInfo.ServerOrPath = fi.Directory.FullName;
							CheckForUpdateWCMETA(new TORLATIX.Data.DataConnector(metaInfo));
							TORLATIX.Data.DataConnector metaConnector = new TORLATIX.Data.DataConnector(new TORLATIX.Data.DataConnector(metaInfo), "<META_DB_PASSWORD>", true);
							// If the redirected catalog cannot be reached, the catalog already
							// known to the user database is used, and its connection info is what
							// gets registered.
							if(metaConnector.TryConnect(false, 5, false, 0) == TORLATIX.Data.CheckStateType.SUCCESSFUL) {
								metaDB = new TORLATIX.WinCan.Database.MetaDatabase(metaConnector, false);
								userDB.SetMetaDbInfo(metaConnector, null);
							} else {
								metaDB = userDB.MetaDatabase;
								metaInfo = metaDB.Connector.InformationEx;
							}
							#endregion
						} else {
							metaDB = userDB.MetaDatabase;
							metaInfo = metaDB.Connector.InformationEx;
						}
						// The project key is read before the databases are disposed. The project
						// path becomes the parent of the data folder (C:\P for C:\P\DATA\x.sdf)
						// and is committed.
						Guid prjpk_last = userDB.FirstProject().Data.PRJ_PK;
						userDB.FirstProject().Data.PRJ_Path = fi.Directory.Parent.FullName;
						userDB.Commit(true, null);
						userDB.Dispose();
						userDB = null;
						metaDB.Dispose();
						metaDB = null;
						//Verbindungen in die SCS-Datei registrieren
						Super.IgnoreDatabaseError = true;
						// Both connections are registered while Super.IgnoreDatabaseError is set,
						// and the flag is cleared again right after.
						Environment.SystemDatabase.RegisterUserDb(userInfo, "Read only connection in WinCan V-X");
						Environment.SystemDatabase.RegisterMetaDb(metaInfo, "Read only connection in WinCan V-X");
						Super.IgnoreDatabaseError = false;
						ShowProjects();
						WinCan_OpenProject(prjpk_last, false);
					}
				} else {
					// Reached only when the connection attempt fails. It reports an exception with
					// an empty message and a hint about migrating or moving the project directory.
					TORLATIX.Core.ProgressNotification.ProgressException(this, TORLATIX.Core.ExceptionHandling.CreateException(this.ToString(), "", 0, "Datenbankmigration SQL CE alt --> SQL CE neu / manuelles verschieben des Projektverzeichnisses oder anpassung im Eigenschaftsdialog -> Systemen-> Arbeitsverzeichnis"));
				}
			}
		}
		#endregion
	}
}
