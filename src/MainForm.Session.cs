/*
 * Builds the main form's session state: a license-filtered in-memory cache of the PDF and DRAINS
 * tables, logout teardown, the project list in the navigation pane, the status bar panels, and
 * opening project documents as MDI children. Logout and OpenDocument pump Windows messages while
 * waiting, so other UI work keeps running during those waits. The project list, the cache and
 * logout all read shared application state: the current user, the current license key and the
 * system database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinStatusBar;
using TORLATIX.Core;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.App.WinCan.VX
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Returns a DataSet holding a "PDF" table keyed on PDF_PK and a "DRAINS" table keyed on
        /// (PDF_PK, DRAINS_PK). The connection is left in the state it had on entry, open or
        /// closed. In viewer mode, or with a floating key, no license filtering happens and both
        /// tables are loaded in full.
        /// </summary>
        private DataSet PrepareCacheWCSYS(IDbConnection con, bool viewerMode)
        {
            IDbCommand command = null;
            List<string> userPDFs = new List<string>();
            string userPDFList = "";
            // Set to false only when this method opens the connection itself, so that the method
            // closes only connections it opened.
            bool cacheAlreadyOpen = true;

            DataSet wcsysCache = new DataSet();

            // Constraint checking is turned off on the DataSet while the two tables are loaded and
            // added.
            wcsysCache.EnforceConstraints = false;

            if (con.State != ConnectionState.Open)
            {
                con.Open();
                cacheAlreadyOpen = false;
            }

            // The license filter runs only for a non-viewer caller whose key mode is not floating;
            // userPDFs and userPDFList stay empty otherwise.
            if (!(viewerMode || TORLATIX.Net.Net.VXKeyMode == TORLATIX.Net.Net.LicMode.FLOATING)) //If the reader has been opened by a viewer, then we do not need to check for user SIA standards. All SIA standards can be read for viewing.
            {
                List<string> PDFsForDeletion = new List<string>();

                //Read all SIA pipe data formats found in WCSYS
                command = con.CreateCommand();
                command.CommandText = "SELECT distinct PDF.PDFK_KEY, PDF.PDF_Type_Sub, PDF.PDF_Version, PDF.PDF_Revision, PDF.PDFK_PK FROM PDF WHERE PDF.PDFK_Key IS NOT NULL";

                DataTable pdfPipes = new DataTable();

                pdfPipes.BeginLoadData();
                pdfPipes.Load(command.ExecuteReader());
                pdfPipes.EndLoadData();

                command.Dispose();
                command = null;

                // Each keyed format is checked against the current license key by sub-type,
                // version and revision; the PDFK_PK of each rejected format is collected as a
                // quoted GUID literal for an SQL IN list.
                foreach (DataRow dr in pdfPipes.Rows)
                {
                    if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckStandard(dr.Field<string>("PDF_Type_Sub"), dr.Field<string>("PDF_Version"), dr.Field<string>("PDF_Revision")).Value == TORLATIX.Net.Net.LicResult.REJECTED)
                    {
                        PDFsForDeletion.Add(String.Format("'{0}'", dr.Field<Guid>("PDFK_PK")));
                    }
                }

                if (PDFsForDeletion.Count > 0)
                {
                    //Read all SIA pipe data formats that the current user does not have a corresponding SIA key
                    command = con.CreateCommand();
                    command.CommandText = "SELECT PDF.PDFK_KEY, COUNT(PDF.PDF_PK) FROM PDF WHERE PDF.PDFK_Key IS NOT NULL AND PDF.PDFK_PK IN ( " + String.Join(",", PDFsForDeletion) + ")";

                    DataTable pdfCounts = new DataTable();

                    pdfCounts.BeginLoadData();
                    pdfCounts.Load(command.ExecuteReader());
                    pdfCounts.EndLoadData();

                    command.Dispose();
                    command = null;

                    // Only the first result column, PDFK_KEY, is kept; a non-empty userPDFs later
                    // switches DRAINS loading to the filtered query.
                    userPDFs = pdfCounts.AsEnumerable().Select(dr => dr.Field<string>(0)).ToList();

                    // With more than 10 entries userPDFList stays empty, so the PDF query below
                    // falls back to loading the whole table.
                    if (userPDFs.Count <= 10) //Protection of too long SQL commands for complicated, yet simple and legal cases of SIA
                    {
                        userPDFList = String.Join(",", userPDFs);
                    }
                }
            }

            command = con.CreateCommand();
            // An empty userPDFList means no filter: SQL Server Compact reads the table directly
            // with TableDirect, other providers use a plain SELECT of the same columns.
            if (userPDFList == "")
            {
                if (con.GetType() == typeof(SqlCeConnection))
                {
                    command.CommandType = CommandType.TableDirect;
                    command.CommandText = "PDF";
                }
                else
                {
                    command.CommandText = "SELECT PDF.PDF_PK, PDF.PDFK_KEY, PDF.PDF_Type_Sub, PDF.PDF_version, PDF.PDF_revision, PDF.PDFK_PK FROM PDF";
                }
            }
            else
            {
                command.CommandType = CommandType.Text;
                command.CommandText = "SELECT PDF.PDF_PK, PDF.PDFK_KEY, PDF.PDF_Type_Sub, PDF.PDF_version, PDF.PDF_revision, PDF.PDFK_PK FROM PDF";
                // Unkeyed formats are always kept; keyed formats only when their PDFK_PK appears
                // in the list.
                command.CommandText += " WHERE PDF.PDFK_Key IS NULL OR PDF.PDFK_PK IN (" + userPDFList + ")";
                command.Prepare();
            }

            IDataReader tmpReader = command.ExecuteReader();

            DataTable tmpCache = new DataTable("PDF");
            tmpCache.BeginLoadData();
            // OverwriteChanges makes the loaded rows unchanged rows whose current and original
            // values both come from the database.
            tmpCache.Load(tmpReader, LoadOption.OverwriteChanges);
            tmpCache.EndLoadData();

            command.Dispose();
            command = null;

            // The primary key is set after loading, so duplicate PDF_PK values in the result would
            // throw here.
            tmpCache.PrimaryKey = new DataColumn[] {tmpCache.Columns["PDF_PK"]};

            wcsysCache.Tables.Add(tmpCache);

            //Now we cache all drains for PDFKey types where the user has a standard and clean the user specific data that consume a lot of memory
            string userDrainsPK = "";

            // A DRAINS filter is built only when the license check produced entries.
            if (userPDFs.Count > 0)
            {
                // Keeps PDF_PK of rows whose sub-type starts with neither "SIA" nor "GENERIC" and
                // whose PDFK_KEY is not null; if no row qualifies, the list is empty and all
                // drains are loaded.
                List<string> drainsPKArr = tmpCache.AsEnumerable().Where(dr => !(dr.Field<string>("PDF_Type_Sub").StartsWith("SIA") || dr.Field<string>("PDF_Type_Sub").StartsWith("GENERIC") || dr.IsNull("PDFK_KEY"))).Select(dr => String.Format("'{0}'", dr.Field<Guid>("PDF_PK"))).Distinct().ToList();

                userDrainsPK = String.Join(",",drainsPKArr);
            }

            command = con.CreateCommand();
            if (userDrainsPK == "")
            {
                if (con.GetType() == typeof(SqlCeConnection))
                {
                    command.CommandType = CommandType.TableDirect;
                    command.CommandText = "DRAINS";
                }
                else
                {
                    command.CommandText = "SELECT DRAINS.* FROM DRAINS";
                }
            }
            else
            {
                command.CommandType = CommandType.Text;
                command.CommandText = "SELECT DRAINS.* FROM DRAINS";
                command.CommandText += " WHERE PDF_PK IN (" + userDrainsPK + ")";
            }

            IDataReader tmpReader2 = command.ExecuteReader();

            DataTable tmpCache2 = new DataTable("DRAINS");
            tmpCache2.BeginLoadData();
            tmpCache2.Load(tmpReader2, LoadOption.OverwriteChanges);
            tmpCache2.EndLoadData();

            command.Dispose();
            command = null;

            // DRAINS rows are identified by the pair of PDF_PK and DRAINS_PK, so the same
            // DRAINS_PK may occur under different formats.
            tmpCache2.PrimaryKey = new DataColumn[] {tmpCache2.Columns["PDF_PK"], tmpCache2.Columns["DRAINS_PK"] };

            wcsysCache.Tables.Add(tmpCache2);

            // Closes the connection only if this method opened it, so a caller's open connection
            // stays usable.
            if (!cacheAlreadyOpen)
            {
                con.Close();
            }

            return wcsysCache;
        }

        /// <summary>
        /// Tears down the logged-in session while the form is disabled and shows a wait cursor.
        /// Without a current user it only broadcasts the logged-out message. The trailing
        /// navigation-pane collapse and re-enable run in both cases.
        /// </summary>
        private void Logout()
        {
            Cursor.Current = Cursors.WaitCursor;
            Enabled = false;

            if (TORLATIX.WinCan.Common.Application.CurrentUser == null)
            {   // no user logged in
                Messaging.SpreadMessage(this, TORLATIX.Core.Messages.MESS_USER_LOGGED_OUT);
            }
            else
            {
                // Activity monitoring and the video container stop before any tab or project is
                // closed.
                StopActivityMonitor();
                Super.MainVideoContainerShutDown();

                // The Start tab is shown and selected before every other tab is hidden, so a
                // visible tab remains active.
                tabDocument.Tabs["Start"].Visible = true;
                tabDocument.ActiveTab = tabDocument.Tabs["Start"];
                tabDocument.Tabs["Start"].Selected = true;

                foreach (var tab in tabDocument.Tabs)
                {
                    if (tab.Key != "Start")
                    {
                        tab.Visible = false;
                    }
                }
                tabDocument.Refresh();

                // Closing projects comes before the busy-wait loops, which wait for that closing
                // to finish releasing templates and catalogs.
                WCProject.CloseAll();

                tlbrModules.Groups["ProjectGroup"].Items.Clear();
                ResetTabDocumentTitles();

                // Pumps messages until no undisposed template with a parent remains, not counting
                // templates hosted by the video template handler type.
                while (true)
                {
                    if (TemplateHelper.All.Values.Where(t => !(t.IsDisposed) && t.Parent != null && t.Parent.GetType() != MainVideoContainer.TypeVideoTemplateControlHandler).Count() < 1)
                    {
                        break;
                    }
                    Application.DoEvents();
                }

                // Waits until the catalog collection is empty or every loaded catalog is null or
                // has null Data.
                while (true)
                {
                    if (CatalogHelper.LoadedCatalogs.Count < 1)
                    {
                        break;
                    }
                    else
                    {
                        try
                        {
                            if (CatalogHelper.LoadedCatalogs.Values.Where(c => c != null && c.Data != null).Count() < 1)
                            {
                                break;
                            }
                        } catch { }
                    }
                    Application.DoEvents();
                }

                foreach (Form f in MdiChildren)
                {
                    f.Dispose();
                }
                // Document numbering starts again at 1 for the next session.
                m_docNumber = 1;

                TORLATIX.WinCan.Common.Application.Logout();

                ChangeWindowTitleToNotLoggedIn();

                // Stores the logout pseudo password with the current time in the configuration and
                // saves it at once.
                TORLATIX.WinCan.Common.Application.Configuration.SetLogin(TORLATIX.WinCan.Common.Application.LOGOUT_PSEUDO_PASSWORD, TORLATIX.Core.ConfigControl.userSet, DateTime.Now);
                TORLATIX.WinCan.Common.Application.Configuration.Save();

                // The system database is disposed and cleared, so code that checks it for null,
                // such as ShowProjects, sees no active session.
                if (TORLATIX.WinCan.Common.Application.Environment.SystemDatabase != null) TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Dispose();
                TORLATIX.WinCan.Common.Application.Environment.SystemDatabase = null;

                TORLATIX.WinCan.Common.Application.GlobalConfig = null;

                TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.MESS_USER_LOGGED_OUT);
            }

            // Runs for both branches, including when no user was logged in.
            tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Collapsed;
            tlbrModules.Refresh();
            this.Refresh();
            Cursor.Current = Cursors.Default;
            Enabled = true;
        }

        /// <summary>
        /// Refills the project and map explorer groups from the system database with the current
        /// user's project directories. Both groups get identical items: key is PDIR_PK as text,
        /// caption is the description in the configured language.
        /// </summary>
        private void ShowProjects()
        {
            int i = 0;

            ProgressNotification.ProgressSimple(this, 1, TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "GENERAL_PROJECTS_READ", "loading projects..."));

            tlbrModules.Groups["ProjectGroup"].Items.Clear();
            tlbrModules.Groups["MapExplorerGroup"].Items.Clear();
            tlbrModules.Refresh();
            this.Refresh();

            // With no system database both groups stay empty, and the initial loading message is
            // not followed by the finished message.
            if (TORLATIX.WinCan.Common.Application.Environment.SystemDatabase == null)
            {
                //There is a problem, when projects are listed before an actual database connection has been established. This will happen if the application is not finished loading, but the user is quick with clicking.
            }
            else
            {
                // Directories without a description in Config.LANGUAGE are skipped, so
                // FirstOrDefault in the projection always finds a description.
                var projDirs = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.PROJDIRSByUser(TORLATIX.WinCan.Common.Application.CurrentUser).Where(pd => (pd.PROJDIR_Descriptions.Where(d => d.PDIRD_Locale == Config.LANGUAGE).Count() > 0)).Select(pd => new { PDIR_PK = pd.PDIR_PK, PPDIR_PK = pd.PPDIR_PK, PDIR_Key = pd.PROJDIR_Descriptions.Where(d => d.PDIRD_Locale == Config.LANGUAGE).FirstOrDefault().PDIRD_Desc }).ToList();

                foreach (var pd in projDirs)
                {
                    tlbrModules.Groups["ProjectGroup"].Items.Add(pd.PDIR_PK.ToString(), pd.PDIR_Key);
                    tlbrModules.Groups["MapExplorerGroup"].Items.Add(pd.PDIR_PK.ToString(), pd.PDIR_Key);
                    i++;
                    // Refreshes the navigation pane after every 10 added items, so a long list
                    // appears progressively rather than only at the end.
                    if (i == 10)
                    {
                        i = 0;
                        tlbrModules.Refresh();
                    }
                }
                ProgressNotification.ProgressSimple(this, 1, TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "GENERAL_PROJECTS_READ_FINISHED", ""));
            }
        }

        public void ShowStatusMessage(string Message, bool Alert = false)
        {
            
        }

        /// <summary>
        /// Exposes the progress bar of the status bar panel keyed "Progress".
        /// </summary>
        public ProgressBarInfo Progressbar
        {
            get
            {
                return barStatus.Panels["Progress"].ProgressBarInfo;
            }
        }

        /// <summary>
        /// Both branches first disable the whole ribbon bar and then enable one set of items,
        /// chosen by whether the key mode is VIEWER. The user administration group is hidden in
        /// every case.
        /// </summary>
        private void ApplyLicensingToInterface()
        {
            if (TORLATIX.Net.Net.VXKeyMode != TORLATIX.Net.Net.LicMode.VIEWER)
            {
                //Enable/Disable Interfaces
                DisableRibbonBar();

                EnableRibbonBarViewerMode();
            }
            else
            {
                //Enable/Disable Interfaces
                DisableRibbonBar();

                EnableRibbonBarByFeatureList();
            }

            tlbrModules.Groups["UserAdminGroup"].Visible = false;
        }

        /// <summary>
        /// Builds the license panel text from a fixed prefix, " DEMO" for a demo key, the key id,
        /// and "@" plus the key host when a host is set. For example, key id 42 on host "srv" ends
        /// with "42@srv".
        /// </summary>
        private void UpdateStatusBarLicensePanel()
        {
            string panelText = "Cosmos";
            if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.IsDemo)
            {
                panelText += " DEMO";
            }
            if (!TORLATIX.WinCan.Common.Application.Environment.CurrentKey.KeyHost.Equals(string.Empty))
            {
                barStatus.Panels["License"].Text = panelText + TORLATIX.Net.Net.VXKeyId + @"@" + TORLATIX.WinCan.Common.Application.Environment.CurrentKey.KeyHost;
            }
            else
            {
                barStatus.Panels["License"].Text = panelText + TORLATIX.Net.Net.VXKeyId;
            }
        }

        /// <summary>
        /// Opens the given project directory in a maximized MDI document, or focuses an already
        /// open one. The document ID is the project's primary key, "_" and a document type name,
        /// upper-cased, so each project has at most one open document per ID.
        /// </summary>
        private void OpenDocument(ProjectDir projectDir)
        {
            Document docNew;

            //select new document depending on document type
            switch (projectDir.Data.PDIR_Type)
            {
                // Each case computes the ID, focuses and returns if FindDocument finds it, and
                // otherwise creates a document with the next document number.
                case "CASTELLE_WORK":
                    string sDocIdCASTELLE_WORK = (projectDir.PrimaryKey + "_" + DocumentType.CASTELLE_WORK.ToString()).ToUpper();
                    docNew = FindDocument(sDocIdCASTELLE_WORK);
                    if (docNew != null)
                    {
                        docNew.Focus();
                        return;
                    }
                    docNew = new Document(this, m_docNumber++, sDocIdCASTELLE_WORK, DocumentType.CASTELLE_WORK);
                    break;
                case "CASTELLE_SCAN":
                    string sDocIdCASTELLE_SCAN = (projectDir.PrimaryKey + "_" + DocumentType.CASTELLE_SCAN.ToString()).ToUpper();
                    docNew = FindDocument(sDocIdCASTELLE_SCAN);
                    if (docNew != null)
                    {
                        docNew.Focus();
                        return;
                    }
                    docNew = new Document(this, m_docNumber++, sDocIdCASTELLE_SCAN, DocumentType.CASTELLE_SCAN);
                    break;
                case "CASTELLE_INCLINEASY_SCAN":
                    string sDocIdCASTELLE_INCLINEASY_SCAN = (projectDir.PrimaryKey + "_" + DocumentType.CASTELLE_INCLINEASY_SCAN.ToString()).ToUpper();
                    docNew = FindDocument(sDocIdCASTELLE_INCLINEASY_SCAN);
                    if (docNew != null)
                    {
                        docNew.Focus();
                        return;
                    }
                    docNew = new Document(this, m_docNumber++, sDocIdCASTELLE_INCLINEASY_SCAN, DocumentType.CASTELLE_INCLINEASY_SCAN);
                    break;
                case "CASTELLE_INCLINEASY_WORK":
                    string sDocIdCASTELLE_INCLINEASY_WORK = (projectDir.PrimaryKey + "_" + DocumentType.CASTELLE_WORK.ToString()).ToUpper();
                    docNew = FindDocument(sDocIdCASTELLE_INCLINEASY_WORK);
                    if (docNew != null)
                    {
                        docNew.Focus();
                        return;
                    }
                    docNew = new Document(this, m_docNumber++, sDocIdCASTELLE_INCLINEASY_WORK, DocumentType.CASTELLE_WORK);
                    break;
                // Any unlisted directory type opens as a CASTELLE_WORK document.
                default:
                    string sDocId = (projectDir.PrimaryKey + "_" + DocumentType.CASTELLE_WORK.ToString()).ToUpper();
                    docNew = FindDocument(sDocId);
                    if (docNew != null)
                    {
                        docNew.Focus();
                        return;
                    }
                    docNew = new Document(this, m_docNumber++, sDocId, DocumentType.CASTELLE_WORK);
                    break;
            }

            // The document must be an MDI child before Show so that FindDocument can later find it
            // among MdiChildren.
            docNew.MdiParent = this;
            //Tell the new document to maximize
            docNew.WindowState = FormWindowState.Maximized;
            docNew.Show();

            //Warning! Sometimes Document document editor is still not initiated because it is loaded lazy.
            //If this happens, executions of OpenDocument below will fail without any exception.
            //Giving Windows a minimum of time to finish the initialization solves the problem.

            while (docNew.DocumentEditor == null) Application.DoEvents();

            // The project is opened only after the editor exists; the returned database becomes
            // the form's current user database.
            m_userDatabase = docNew.OpenProject(projectDir);
        }

        /// <summary>
        /// Returns the MDI child whose DocumentID equals the given ID exactly, or null. Only
        /// Document or a direct subclass of Document matches. Any exception during the search also
        /// yields null.
        /// </summary>
        private Document FindDocument(string documentID)
        {
            try
            {
                foreach (Form g in MdiChildren)
                {
                    if (g.GetType() == typeof(Document) || g.GetType().BaseType == typeof(Document))
                    {
                        Document d = (Document)g;
                        if (d.DocumentID == documentID) return (Document)g;
                    }
                }
            }
            catch (Exception)
            {

            }
            return null;
        }

        /// <summary>
        /// Shows the current project's working directory free space in the status bar, colored by
        /// amount. Does nothing without a current project.
        /// </summary>
        private void UpdateProjectFreeSpace()
        {
            if ((WCProject.CurrentProject == null)) return;
            string projectDir = WCProject.CurrentProject.ProjectPath;
            barStatus.Panels["WorkingDir"].Text = "WD: ";

            barStatus.Panels["WorkingDir"].ToolTipText = TORLATIX.Core.Translation.Tip("TORLATIX.App.WinCan.VX.MainForm", "STATUSBAR_WORKINGDIRECTORY_TOOLTIP", "current project's working directory");

            // The panel starts red with white text; it keeps these colors unless the free space is
            // at least 5 GiB.
            barStatus.Panels["WorkingDir"].Appearance.BackColor = Color.Red;
            barStatus.Panels["WorkingDir"].Appearance.ForeColor = Color.White;

            DirectoryInfo projDirInfo = new DirectoryInfo(projectDir);

            // Entered when the directory exists, or when it and its parent are both missing. A
            // missing directory with an existing parent leaves the panel at "WD: " in red with no
            // message.
            if (projDirInfo.Exists || !projDirInfo.Parent.Exists)
            {
                if (!projDirInfo.Exists)
                {
                    // A missing root reports a missing storage device; otherwise a missing
                    // directory is reported.
                    if (!projDirInfo.Root.Exists)
                    {
                        ProgressNotification.ProgressSimple(this, 0, TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "STATUSBAR_MAPSDRIVEMISSINGINSTALL", "WinCan mapping (at {0}) is missing in storage device {1}. Please install storage device first!", projectDir, projDirInfo.Root.Name));
                    }
                    else
                    {
                        ProgressNotification.ProgressSimple(this, 0, TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "STATUSBAR_MISSINGDIRINSTALL", "directory missing: '{0}'. Please install directory first!", projectDir));
                    }
                }
                else
                {
                    long freeSpace = Super.GetDriveFreeSpace(projDirInfo.FullName);

                    // A negative result from GetDriveFreeSpace is shown as "WD: n/a" and stays
                    // red.
                    if( freeSpace < 0)
                    {
                        barStatus.Panels["WorkingDir"].Text = string.Format("WD: n/a");
                    }
                    else
                    {
                        // Bytes are divided by 1024³ and formatted "#.0", so 0.5 GiB shows as
                        // ".5". For example, 12 GiB shows "WD: 12.0 GiB free" and turns orange.
                        barStatus.Panels["WorkingDir"].Text = string.Format("WD: {0} GiB free", (freeSpace / Math.Pow(1024, 3)).ToString("#.0"));
                        
                        // At 20 GiB or more the panel's own colors are cleared; from 5 up to under
                        // 20 GiB it is orange; below 5 GiB it stays red.
                        if (freeSpace / Math.Pow(1024, 3) >= 20)
                        {
                            barStatus.Panels["WorkingDir"].Appearance.BackColor = Color.Empty;
                            barStatus.Panels["WorkingDir"].Appearance.ForeColor = Color.Empty;
                        }
                        else if (freeSpace / Math.Pow(1024, 3) >= 5)
                        {
                            barStatus.Panels["WorkingDir"].Appearance.BackColor = Color.Orange;
                            barStatus.Panels["WorkingDir"].Appearance.ForeColor = Color.White;
                        }
                    }                    
                }
            }
        }
    }
}
