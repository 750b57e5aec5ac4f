/*
 * Starts a working session on the main form. Login either signs in automatically with a stored
 * user, password and connection string, or falls back to the login wizard. After a successful
 * sign-in it checks the key, fills the system cache, applies licensing and lists the projects.
 * Login_WCSYS does the database work: CheckViewerMode and a probe read of CATDIR decide whether
 * the system database must be used read-only, and the chosen connector becomes the shared
 * SystemConnector and SystemDatabase. That SystemDatabase reports errors and deletions through
 * OnDatabaseError and OnDatabaseDeleted, which show a status dialog.
 */
namespace TORLATIX.App.WinCan.VX
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinDock;
    using Infragistics.Win.UltraWinStatusBar;
    using Infragistics.Win.UltraWinToolbars;

    using TORLATIX.App.WinCan.SHARED;
    using TORLATIX.Core;
    using TORLATIX.Core.UI;
    using TORLATIX.Data;
    using TORLATIX.Net;
    using TORLATIX.WinCan;
    using TORLATIX.WinCan.Data.EF;
    using TORLATIX.WinCan.Business;
    using TORLATIX.WinCan.Data;
    using TORLATIX.WinCan.Database;
    using TORLATIX.WinCan.SplashScreen;
    using TORLATIX.WinCan.UI;
    using TORLATIX.WinCan.UI.Common;

    using Application = TORLATIX.WinCan.Common.Application;

    #endregion


    public partial class MainForm : Form
    {
        #region Login, WorkStart, WorkEnd, Work

        /// <summary>
        /// Builds a catalog connector from the first CATDIRS entry and stores it, with a
        /// CatalogDatabase on top of it, in the shared environment. Any exception leaves the
        /// catalog unset, including First() finding no entry.
        /// </summary>
        private void ConnectWCCAT()
        {
            try
            {
                // An already attached catalog, or a system database that is not SQL Server
                // Compact, skips the whole setup.
                if (Application.Environment.CatalogDatabase == null && Application.Environment.SystemDatabase.Connector.InformationEx.DatabaseType == DatabaseType.MicrosoftSqlServerCompact)
                {
                    CATDIR cd = Application.Environment.SystemDatabase.CATDIRS("", "", 0, 0).First();
                    CatalogDir cdi = Application.Environment.SystemDatabase.Cast(cd);
                    ConnectionInfo cn = cdi.GetConnection();

                    DataConnector dc = new DataConnector(cn);
                    Application.Environment.CatalogConnector = new DataConnector(dc, Txt.VX("sdf.cul255.cul"), true);
                    Application.Environment.CatalogDatabase = new CatalogDatabase(Application.Environment.CatalogConnector, false);
                }
            }
            catch (Exception)
            {
                // Kein Katalog vorhanden
            }
        }

        /// <summary>
        /// Attached to SystemDatabase.OnError in Login_WCSYS. The sender is cast to Database, so
        /// only a Database may raise it. Super.IgnoreDatabaseError turns the dialog off globally.
        /// </summary>
        private void OnDatabaseError(object sender, string fromMethod, ObjectState currentState, ObjectState priorState)
        {
            if (!Super.IgnoreDatabaseError)
            {
                DatabaseStatus ds = new DatabaseStatus(Application.Title);
                ds.ShowDialog((TORLATIX.WinCan.Database.Database)sender, fromMethod, currentState, priorState, null);
            }
        }

        /// <summary>
        /// Unlike OnDatabaseError, this ignores Super.IgnoreDatabaseError and passes the deleted
        /// object on to the dialog.
        /// </summary>
        private void OnDatabaseDeleted(object sender, string fromMethod, ObjectState currentState, ObjectState priorState, BaseObjects obj)
        {
            DatabaseStatus ds = new DatabaseStatus(Application.Title);
            ds.ShowDialog((TORLATIX.WinCan.Database.Database)sender, fromMethod, currentState, priorState, obj);
        }

        /// <summary>
        /// auto only permits the stored-credential attempt. When auto is false or that attempt
        /// fails, the wizard decides instead. Any user who is still signed in is logged out first,
        /// so calling this again switches users.
        /// </summary>
        private void Login(bool auto = false)
        {
            bool ok = false;

            string username = "";
            string password = "";
            string constring = "";
            ConnectionInfo dbInfo = null;

            Cursor = Cursors.WaitCursor;
            this.Refresh();

            if (Application.CurrentUser != null)
            {
                this.Logout();
            }

            SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", Txt.VX(168022), Txt.VX(168106)));

            bool automaticLoginEnabled = Application.Configuration.GetFirstLoginBool(Txt.VX(168160), false);
            bool saveLoginEnabled = Application.Configuration.GetFirstLoginBool(Txt.VX(168188), false);

            // All conditions must hold, and holding Shift skips the automatic login. For example,
            // auto true, both flags true and Shift pressed lead to the wizard.
            if (auto && saveLoginEnabled && automaticLoginEnabled && ModifierKeys != Keys.Shift)
            {
                username = Application.Configuration.GetFirstLoginString(Txt.VX(168210), "");
                password = Application.Configuration.GetFirstLoginString(Txt.VX(168230), "");
                constring = Application.Configuration.GetFirstLoginString(Txt.VX(168258), "");

                // The stored connection string becomes a ConnectionInfo, and Login_WCSYS opens the
                // database and verifies the user in one call.
                dbInfo = WinCan.GetLoginConnectionInfo(constring, null);
                if (Login_WCSYS(new DataConnector(dbInfo), username, password))
                {
                    ok = true;
                }
            }

            if (!ok)
            {
                // The splash screen is closed before the modal login wizard runs.
                SplashScreenGateway.Close();

                VXWizardPanels vxwp = new VXWizardPanels();
                // On this path ok follows the wizard's result alone.
                bool login_ok = vxwp.Run(VXWizardPanels.Wizards.LOGIN);
                if (login_ok)
                {
                    ok = true;
                }
                vxwp = null;
            }

            if (ok)
            {
                // In viewer mode the splash screen is not closed here, and the key is checked
                // against a fixed id instead of the current key's own KeyId.
                if (!Super.ViewerMode)
                {
                    SplashScreenGateway.Close();
                    Application.Environment.CurrentKey.CheckKey(Application.Environment.CurrentKey.KeyId);
                }
                else
                {
                    Application.Environment.CurrentKey.CheckKey(Txt.VX(168288));
                }

                // Copies the key state into Net after CheckKey, so Net holds the checked values.
                Net.VXKeyId = Application.Environment.CurrentKey.KeyId;
                Net.VXKeyMode = Application.Environment.CurrentKey.KeyMode;
                Net.VXKeyDisconnected = Application.Environment.CurrentKey.Disconnected;
                Net.VXKeyIsDemo = Application.Environment.CurrentKey.IsDemo;

                // Load SystemCache
                System.Data.DataSet dsSystemCache = PrepareCacheWCSYS(Application.Environment.SystemDatabase.Connector.Connector.Connection, Super.ViewerMode);
                // The DataSet prepared from the open system connection is handed to the cache
                // before Fill is called.
                SystemCache systemCache = new SystemCache(Application.Environment.SystemDatabase);
                systemCache.PresetDataTable(dsSystemCache);
                systemCache.Fill();


                // Show permanent status light panel - opened project / license status
                this.UpdateStatusBarLicensePanel();

                // check for panels etc to hide / disable when in limited license status
                this.ApplyLicensingToInterface();

                // The loading box covers only ShowProjects. Shared.AfterLogin runs after the box
                // is closed.
                LoadingBoxGateway.Show(this, null);
                // Show all projects
                this.ShowProjects();
                LoadingBoxGateway.Close(false);

                Shared.AfterLogin();
            }
            else
            {
                // Shown when neither the automatic login nor the wizard succeeded.
                ProgressNotification.ProgressSimple(this, 102,
                    Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", Txt.VX(168304), Txt.VX(168344), Application.Title),
                    new string[] { });
            }
            // Reached on both the success and the failure path.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Only SQL Server Compact 3.5 databases are examined; any other type returns false and
        /// touches nothing. Viewer mode is chosen from the "data" folder next to the database file,
        /// a fixed subfolder inside it, and a small marker file. When viewer mode results, the
        /// database file and each culture folder's "0" files are copied into a new writable folder
        /// kept in m_ViewerTempDir, which Login_WCSYS then connects to.
        /// </summary>
        private bool CheckViewerMode(DataConnector dataCon)
        {
            bool viewerMode = false;  // Set to true when the database is in use and cannot be adapted (such as read only databases)

            TORLATIX.Data.ConnectionInfo info = dataCon.InformationEx;
            if (info.DatabaseType == DatabaseType.MicrosoftSqlServerCompactEdition35)
            {
                // DataSource is the folder and DatabaseName the file name, so mdfInfo points at
                // the database file itself.
                FileInfo mdfInfo = new FileInfo(Path.Combine(info.DataSource, info.DatabaseName));
                DirectoryInfo dataDir = new DirectoryInfo(Path.Combine(mdfInfo.Directory.FullName, "data"));
                DirectoryInfo cultureDir = new DirectoryInfo(Path.Combine(dataDir.FullName, "DDE41EC5-4C44-4399-87E4-F2CBF05BFDAA"));

                bool rootReadOnly = mdfInfo.Directory.Root.Attributes.HasFlag(FileAttributes.ReadOnly);
                bool cultureExists = cultureDir.Exists;
                bool dataExists = dataDir.Exists;
                bool cultureReadOnly = cultureDir.Attributes.HasFlag(FileAttributes.ReadOnly);
                bool dataReadOnly = dataDir.Attributes.HasFlag(FileAttributes.ReadOnly);
                // The second branch needs the same folder conditions without the root check. So
                // read-only data and culture folders give true whether or not the drive root is
                // read-only.
                if (rootReadOnly && dataExists && cultureExists && cultureReadOnly && dataReadOnly)
                {
                    viewerMode = true;
                }
                else if (dataExists && cultureExists && cultureReadOnly && dataReadOnly)
                {
                    viewerMode = true;
                }
                else if (dataExists && cultureExists)
                {
                    // With writable folders, a file named "1031" directly in the data folder that
                    // is shorter than 15 bytes also selects viewer mode. A missing file leaves the
                    // result false.
                    var file = dataDir.GetFiles("1031").FirstOrDefault();
                    if (file != null && file.Length < 15)
                    {
                        viewerMode = true;
                    }
                }

                if (viewerMode)
                {
                    // Application data is the preferred copy target. The system temp path is used
                    // when application data is missing or read-only.
                    DirectoryInfo temp = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                    if (!temp.Exists || temp.Attributes.HasFlag(FileAttributes.ReadOnly))
                    {
                        temp = new DirectoryInfo(System.IO.Path.GetTempPath());
                    }
                    if (!temp.Exists || temp.Attributes.HasFlag(FileAttributes.ReadOnly))
                    {
                        temp = new DirectoryInfo(System.IO.Path.GetTempPath());
                    }

                    // If no writable folder is found, true is still returned, but nothing is
                    // copied and m_ViewerTempDir is not assigned.
                    if (temp.Exists && !temp.Attributes.HasFlag(FileAttributes.ReadOnly))
                    {
                        // The GUID with its hyphens removed gives each call its own folder, so
                        // repeated viewer logins don't collide.
                        m_ViewerTempDir = temp.CreateSubdirectory("youngyV4_View_" + Guid.NewGuid().ToString().Replace("-", ""));
                        FileInfo mdfNew = mdfInfo.CopyTo(Path.Combine(m_ViewerTempDir.FullName, mdfInfo.Name), true);
                        // Resetting the attributes to Normal lets the copy be written even when
                        // the source file was read-only.
                        mdfNew.Attributes = FileAttributes.Normal;
                        foreach (DirectoryInfo pretty in cultureDir.GetDirectories())
                        {
                            Directory.CreateDirectory(Path.Combine(m_ViewerTempDir.FullName, pretty.Name));
                            DirectoryInfo target = Directory.CreateDirectory(Path.Combine(m_ViewerTempDir.FullName, pretty.Name, "0"));
                            // Only the "0" subfolder of each culture folder is copied, into
                            // <temp>\<name>\0.
                            FileInfo[] files = pretty.GetDirectories("0").FirstOrDefault().GetFiles("*");
                            foreach (FileInfo file in files)
                            {
                                FileInfo newFile = file.CopyTo(Path.Combine(target.FullName, file.Name));
                                newFile.Attributes = FileAttributes.Normal;
                            }
                        }
                    }
                }
            }
            return viewerMode;
        }

        /// <summary>
        /// Returns true only when the database opens and Application.Login accepts the user and
        /// password. If the probe connection cannot be opened, it returns false before
        /// SystemConnector is touched. Otherwise the chosen connector replaces SystemConnector and
        /// SystemDatabase even when the user check later fails.
        /// </summary>
        public bool Login_WCSYS(DataConnector dataCon, string username, string password)
        {
            bool ok = false;

            DataConnector workCon = null;
            ConnectionInfo dbInfo = dataCon.InformationEx;

            bool viewerMode = false;  // Set to true when the database is in use and cannot be adapted (such as read only databases)
            bool catchConnectionErrors = false;

            viewerMode = CheckViewerMode(dataCon);
            if (viewerMode)
            {
                Super.ViewerMode = viewerMode;
                // The session works on the copy in m_ViewerTempDir with the original options, not
                // on the read-only source.
                dataCon = new DataConnector(dbInfo.DatabaseType, this.m_ViewerTempDir.FullName, dbInfo.DatabaseName, dbInfo.UserName, dbInfo.Password, dbInfo.IntegratedSecurity, dbInfo.Encrypted, dbInfo.Options);
            }
            else
            {
                // Establish connection
                if (dataCon.State == ConnectionState.Open)
                {
                    dataCon.Close();
                }
                // check mdf for write protection, if yes switch to viewer mode
                if (dbInfo.DatabaseType == DatabaseType.MicrosoftSqlServerCompactEdition35)
                {
                    // Check for viewer mode
                    workCon = new DataConnector(dbInfo.DatabaseType, dbInfo.DataSource, dbInfo.DatabaseName, dbInfo.UserName, dbInfo.Password, dbInfo.IntegratedSecurity, dbInfo.Encrypted, "File Mode=Read Only");
                }
                else
                {
                    // Use configured connection
                    workCon = new DataConnector(dbInfo.DatabaseType, dbInfo.DataSource, dbInfo.DatabaseName, dbInfo.UserName, dbInfo.Password, dbInfo.IntegratedSecurity, dbInfo.Encrypted, dbInfo.Options);
                }

                IDbConnection con = workCon.Connection;
                if (con.State != ConnectionState.Open)
                {
                    try
                    {
                        con.Open();
                    }
                    catch
                    {
                        // The caller then falls back to the wizard or to the failure message.
                        con = null;
                        workCon.Dispose();
                        workCon = null;

                        return false;
                    }
                }

                IDbCommand comm = null;
                comm = con.CreateCommand();
                // Only the first two rows matter. The columns are read by position: column 0 as a
                // key and column 1 as a path.
                comm.CommandText = "select top 1 * from [CATDIR]";

                IDataReader reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    if (reader.GetString(0) == "0")
                    {
                        string path = reader.GetString(1);
                        // A path counts as absolute when it has a colon as its second character,
                        // starts with a backslash, or contains ":\". So "C:\Cat" is absolute and
                        // "Cat" is relative. A single CATDIR row with key "0" and a relative path
                        // switches to viewer mode.
                        if (!(path.Substring(1, 1) == ":" || path.StartsWith("\\") || path.Contains(":\\")))
                        {
                            // Check for second record (not possible in viewer mode)
                            if (!reader.Read())
                            {
                                viewerMode = true;
                            }
                        }
                    }
                }

                reader.Close();
                reader.Dispose();
                reader = null;

                comm.Dispose();
                comm = null;

                // Set before the main connection is opened, so the probe's result is global even
                // if that open fails.
                Super.ViewerMode = viewerMode;

                workCon.Close();
                workCon.Dispose();
                workCon = null;

                if (!viewerMode)
                {
                    // Use configured connection
                    if (dataCon.State != ConnectionState.Open)
                    {
                        try
                        {
                            dataCon.Open();
                        }
                        catch
                        {
                            // For compact databases a failed open is tolerated and handled below
                            // by reopening read-only. For other types the exception is swallowed
                            // and no flag is set.
                            if (dbInfo.DatabaseType == DatabaseType.MicrosoftSqlServerCompactEdition35)
                            {
                                catchConnectionErrors = true;
                            }
                        }
                    }
                }

                if (dbInfo.DatabaseType == DatabaseType.MicrosoftSqlServerCompactEdition35)
                {
                    if (viewerMode || catchConnectionErrors)
                    {
                        // Both viewer mode and a failed open end with a new read-only connector to
                        // the original file. After a failed open, Super.ViewerMode stays false.
                        dataCon = new DataConnector(dbInfo.DatabaseType, dbInfo.DataSource, dbInfo.DatabaseName, dbInfo.UserName, dbInfo.Password, dbInfo.IntegratedSecurity, dbInfo.Encrypted, "File Mode=Read Only");
                    }
                }
            }

            DateTime? dtVersion = null;
            // The update check runs only on a connection that opened normally outside viewer mode.
            // Its returned date is written to SYSVER below.
            if (!viewerMode && !catchConnectionErrors)
            {
                dtVersion = CheckForUpdateWCSYS(dataCon);
            }

            // Creation of Connector to have the same context
            // If live is db is changed the update disconnects the local record set
            Application.Environment.SystemConnector = dataCon;
            // SystemConnector keeps dataCon itself, while SystemDatabase gets its own connector
            // that wraps dataCon.
            Application.Environment.SystemDatabase = new SystemDatabase(new DataConnector(dataCon, "wcsys.wcsys", true), false);

            if (dtVersion.HasValue)
            {
                // Only the first SYSVER row is changed and committed, and only when
                // CheckForUpdateWCSYS returned a date.
                SYSVER sys = Application.Environment.SystemDatabase.Entity.SYSVER.FirstOrDefault();
                sys.VER_Date = dtVersion; // don't update while DB is read only / viewer mode
                Application.Environment.SystemDatabase.Commit(true, null);
            }

            // Attached to each SystemDatabase that a login creates.
            Application.Environment.SystemDatabase.OnError += OnDatabaseError;
            Application.Environment.SystemDatabase.OnDeleted += OnDatabaseDeleted;

            // Configuration is loaded after GlobalConfig points at the new system database.
            Application.GlobalConfig = Application.Environment.SystemDatabase;
            Application.Configuration.Load();
            // Registration and the Save below are skipped when the database could only be reopened
            // read-only after a failed open.
            if (!catchConnectionErrors)
            {
                Common.RegisterProgram(Txt.VX(168710), 1);
            }
            Application.Configuration.SetOnce(Txt.VX(168738), Application.WorkstationID.ToString(), ConfigControl.FreedomWorkstation, Application.WorkstationName);
            User user = Application.Environment.SystemDatabase.FindUserByKey(username);
            // A user object whose Data is null fails the login before the password is checked.
            if (user.Data != null && Application.Login(user,password))
            {
                ok = true;
                // The window title shows the signed-in user's key.
                this.Text = Application.Title + Txt.VX(168768) + user.Data.USER_Key + ")";
                Application.Configuration.UserID = Application.CurrentUser.PrimaryKey;
                Application.Configuration.SetLogin(Txt.VX(168776), ConfigControl.UserDefined, DateTime.Now);
                Application.Configuration.SetColor(Txt.VX(168798), ConfigControl.UserLoginColor, 111);
                Application.Configuration.SetColor(Txt.VX(168798), ConfigControl.UserDefinedColor, 333);
                if (!catchConnectionErrors)
                {
                    Application.Configuration.Save();
                }
                ProgressNotification.ProgressSimple(this, 102,
                    Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", Txt.VX(168810), Txt.VX(168844), Application.Title, Application.CurrentUser.UserName),
                    new string[] { });
                // The status bar panel shows the database name, with server or path and service in
                // its tooltip.
                barStatus.Panels[Txt.VX(104174)].ToolTipText = string.Format(Txt.VX(168938), Application.Environment.SystemConnector.InformationEx.ServerOrPath, Application.Environment.SystemConnector.InformationEx.Service);
                barStatus.Panels[Txt.VX(104174)].Text = string.Format(Txt.VX(76524), Application.Environment.SystemConnector.InformationEx.DatabaseName);
                // The UserLogin message is broadcast only after the user, configuration and status
                // bar are set.
                Messaging.SpreadMessage(this, Messages.UserLogin, Application.CurrentUser);
                // The logged-in user's catalogs: the first catalog directory's database is attached.
                ConnectCatalogCallback();
            }
            return ok;
        }

        #endregion
    }
}
