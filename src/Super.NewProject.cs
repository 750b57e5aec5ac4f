/*
 * Creates new project databases and manages saved database connections for a partial static class,
 * and validates node observation input. A new project gets a folder named from its cleaned name, a
 * user database copied from a versioned template or freshly created, and a meta database that is
 * either new or reused by GUID. It then writes the project record, registers the databases in the
 * system database and sets the project directory's visibility. The outcome and any name change are
 * left in the shared m_project* fields for callers to read after the call. Both template file
 * names come from the version string returned by GetVersionFromMaster.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Data.Common;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.Core.UI;
using TORLATIX.WinCan;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.DrawGraph;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.App.WinCan.VX
{
    public static partial class Super
    {
        #region validations

        /// <summary>
        /// Warnings are collected in logEntry and shown together in one message box. A missing
        /// opcode or a failed shared check returns false at once, with no further checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Validate_NODOBS_PACP6_METER(CatalogHelper catHelper, List<NODOBS> allObs, NODOBS secObs)
        {
            System.Boolean functionReturnValue = false;
            String logEntry = "";

            // fields must be filled
            if (secObs.OBS_OpCode == null)
            {
                // With no opcode the other checks are skipped entirely and the caller gets false.
                System.Windows.Forms.MessageBox.Show("Sec State:" + System.Environment.NewLine + "Field value must be filled.", TORLATIX.WinCan.Common.Application.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return functionReturnValue;
            }
            System.Boolean varReturn1501 = false;
            // The shared checks run first and show their own messages, so a false result here ends
            // validation before the length check.
            varReturn1501 = Validate_NODOBS_PACP6_feetmeter(catHelper, allObs, secObs);
            if (varReturn1501 == false)
            {
                return functionReturnValue;
            }

            if (secObs.OBS_CD_Code2 == "DEF")
            {
                // A null length counts the same as a length below 1, so the warning appears for
                // both.
                if (secObs.V_OBS_ContDefectLength == null || secObs.V_OBS_ContDefectLength.GetValueOrDefault() < 1M)
                {
                    logEntry = logEntry + "check collapse defect, length should be normally ≥ 1" + System.Environment.NewLine;
                }
            }

            // Any collected warning makes the result false, even though the text reads as a soft
            // check.
            if (logEntry == "")
            {
                functionReturnValue = true;
            }
            else
            {
                // Removes the trailing newline from the last entry: the cut is Length -
                // NewLine.Length, so "abc\r\n" (length 5, newline length 2) becomes "abc".
                logEntry = logEntry.Substring(0, logEntry.Length - 1 - (System.Environment.NewLine.Length - 1));
                // Doubles the line breaks between entries so that each warning stands in its own
                // paragraph.
                logEntry = logEntry.Replace(System.Environment.NewLine, System.Environment.NewLine + System.Environment.NewLine);
                System.Windows.Forms.MessageBox.Show(logEntry, TORLATIX.WinCan.Common.Application.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                functionReturnValue = false;
            }
            return functionReturnValue;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Validate_EDIT_NODOBS(CatalogHelper catHelper, NODINSP secInsp, NODOBS secObs)
        {
            // Converts the node inspection through the user database and forwards it to the
            // overload below.
            return Validate_EDIT_NODOBS(catHelper, TORLATIX.WinCan.Common.Application.Environment.UserDatabase.Cast(secInsp), secObs);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Validate_EDIT_NODOBS(CatalogHelper catHelper, TORLATIX.WinCan.Business.NodeInspection secInsp, NODOBS secObs)
        {
            // Returns true for any input, so both overloads accept every edit.
            return true;
        }

        #endregion
        #region database functionalities

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EditDBConnection(string name)
        {
            // Opens the connection manager in edit mode (first argument false) with the saved
            // connection for this name.
            ConnectionInfo connInfo = TORLATIX.WinCan.UI.WinCanUI.ShowConnectionManager(false, TORLATIX.WinCan.WinCan.GetLoginConnectionInfo(name), null, "");
            if (connInfo != null)
            {
                // Saves only when the manager returns a connection, and keeps the existing name.
                TORLATIX.WinCan.WinCan.SaveLoginConnectionInfo(connInfo, name, false);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ConnectionInfo NewDBConnection(bool saveAsLoginConnection, string name)
        {
            // Opens the manager in new-connection mode with no starting connection.
            ConnectionInfo connInfo = TORLATIX.WinCan.UI.WinCanUI.ShowConnectionManager(true, null, null, "");
            if (connInfo != null)
            {
                // The caller supplies the name, and the connection info is returned even when it
                // is not saved as a login connection.
                TORLATIX.WinCan.WinCan.SaveLoginConnectionInfo(connInfo, name, saveAsLoginConnection);
            }
            return connInfo;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string NewDBConnection(bool saveAsLoginConnection = false)
        {
            string name = "";
            ConnectionInfo connInfo = TORLATIX.WinCan.UI.WinCanUI.ShowConnectionManager(true, null, null, "");
            if (connInfo != null)
            {
                // An empty name is passed, so the name comes back from SaveLoginConnectionInfo;
                // the result stays "" when the manager returns null.
                name = TORLATIX.WinCan.WinCan.SaveLoginConnectionInfo(connInfo, "", saveAsLoginConnection);
            }
            return name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetVersionFromMaster()
        {
            // Points the master generator at the configured master, script and protocol folders
            // before loading.
            TORLATIX.WinCan.Master.Generator result2 = new TORLATIX.WinCan.Master.Generator();
            result2.ExternalMasterPath = TORLATIX.WinCan.Common.Application.Environment.MasterPath;
            result2.ScriptOutputPath = TORLATIX.WinCan.Common.Application.Environment.ScriptPath;
            result2.ProtocolRoot = TORLATIX.WinCan.Common.Application.Environment.ProtocolPath;
            string result = null;
            // Loads with archive-file priority; the version string comes back through the out
            // parameter.
            result2.LoadFromPriority(TORLATIX.WinCan.Master.MasterPriorityType.ArchiveFile, out result);
            // The generator is disposed right after reading, so the string is the only thing kept.
            result2.Dispose();
            result2 = null;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TORLATIX.WinCan.Database.UserDatabase CreateNewProject(ConnectionInfo connInfo, string projectName, string projectsRootFolder, Guid useMetaDB)
        {
            UserDatabase functionReturnValue = null;
            // Passes createNewMeta = false with the given GUID, so this path can reuse an existing
            // meta database and skips the report-layout template step below.
            functionReturnValue = CreateNewProject_UserDatabase(connInfo, projectName, projectsRootFolder, false, useMetaDB);
            return functionReturnValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TORLATIX.WinCan.Database.UserDatabase CreateNewProject(string projectName, string projectsRootFolder, Guid useMetaDB)
        {
            return CreateNewProject(TORLATIX.WinCan.Common.Application.Environment.SystemConnector.Information, projectName, projectsRootFolder, useMetaDB);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TORLATIX.WinCan.Database.UserDatabase CreateNewProject(ConnectionInfo connInfo, string projectName, string projectsRootFolder)
        {
            UserDatabase functionReturnValue = null;
            // Passes createNewMeta = true and Guid.Empty, so a new meta database is always
            // created.
            functionReturnValue = CreateNewProject_UserDatabase(connInfo, projectName, projectsRootFolder, true, Guid.Empty);
            if (functionReturnValue != null)
            {
                //DEVELOPER INFO:
                //A master for new projects (the core templates) is still under development, in the meantime we use our default template
                //In anyway, when coding the master generator, these templates could be considered to be part of the master
                // and the following code should be replaced.

                string _templateFile = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ResourcesPath, "TEMPLATES", "DefaultLP.accde");
                // The layout step runs only when the template file exists; without it the project
                // is returned without report layouts.
                if (System.IO.File.Exists(_templateFile))
                {
                    TORLATIX.Core.ProgressNotification.ProgressSimple(null, -1, Translation.Msg("TORLATIX.App.WinCan.VX.Super", "CreatingReportLayout", "Creating report layout, please wait..."));
                    TORLATIX.Data.ConnectionInfo _connection = null;
                    // Opens the template file as an Access 2007 database, with folder and file
                    // name taken from the template path.
                    _connection = new TORLATIX.Data.ConnectionInfo(DatabaseType.MsAccess2007);
                    _connection.ServerOrPath = System.IO.Path.GetDirectoryName(_templateFile);
                    _connection.DatabaseName = System.IO.Path.GetFileName(_templateFile);
                    _connection.Authentication = AuthenticationType.Windows;
                    var _connector = new TORLATIX.Data.DataConnector(_connection);

                    // Wraps the template in a user database through a "WCPRJ" connector so that it
                    // can serve as the distribution source.
                    TORLATIX.WinCan.Database.UserDatabase _stdsource = new TORLATIX.WinCan.Database.UserDatabase(new TORLATIX.Data.DataConnector(_connector, "WCPRJ", true), false);
                    List<AdvancedItem> _ailist = new List<AdvancedItem>();
                    // Builds a one-item list whose target is the new project's key, marked
                    // checked.
                    AdvancedItem _ai = new AdvancedItem(new string[0], functionReturnValue.CurrentProject().Data.PRJ_PK, -1);
                    _ai.Checked = true;
                    _ailist.Add(_ai);

                    TORLATIX.WinCan.TemplateCreator _tplCreator = new TORLATIX.WinCan.TemplateCreator();
                    _tplCreator.SystemDatabase = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase;
                    _tplCreator.DistributeToUser(_stdsource, _ailist);
                    _tplCreator = null;

                    // The source database is disposed before the connector it was built on is
                    // closed and disposed.
                    _stdsource.Dispose();
                    _stdsource = null;
                    _connector.Close();
                    _connector.Dispose();
                    _connector = null;
                }
            }
            return functionReturnValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TORLATIX.WinCan.Database.UserDatabase CreateNewProject(string projectName, string projectsRootFolder)
        {
            return CreateNewProject(TORLATIX.WinCan.Common.Application.Environment.SystemConnector.Information, projectName, projectsRootFolder);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DatabaseType GetCurrentWCSYSDataType()
        {
            // Stays 0 when there is no system database.
            DatabaseType functionReturnValue = 0;

            if (TORLATIX.WinCan.Common.Application.Environment.SystemDatabase != null)
            {
                // Prefers the environment's system connector and falls back to the system
                // database's own connector.
                if (TORLATIX.WinCan.Common.Application.Environment.SystemConnector != null)
                {
                    functionReturnValue = TORLATIX.WinCan.Common.Application.Environment.SystemConnector.GetDatabaseType();
                }
                else
                {
                    functionReturnValue = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Connector.GetDatabaseType();
                }
            }
            return functionReturnValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static TORLATIX.WinCan.Database.UserDatabase CreateNewProject_UserDatabase(ConnectionInfo connInfoTemplate, string projectName, string projectsRootFolder, bool createNewMeta, Guid useMeta)
        {
            UserDatabase functionReturnValue = null;

            string projectFolder = "";
            // Cleans the name for use as a folder and file name; the result names the folder,
            // database and meta database.
            string cleanedName = TORLATIX.Core.LOGIC.V9FileStructure.GetValidFolderAndFilename(projectName);
            string tempstr2 = GetVersionFromMaster();
            // Takes the text between the first and second dots of the master version: "1.23.4"
            // gives "23", which goes into the project record as "Master V23".
            string masterVersion = tempstr2.Substring(tempstr2.IndexOf(".") + 1).Trim();
            masterVersion = masterVersion.Substring(0, masterVersion.IndexOf(".")).Trim();
            // Takes the text after the last dot, so "1.23.4" gives template name "LP_4.accdb".
            string _ver = "LP_" + TORLATIX.Core.LOGIC.V9FileStructure.GetValidFolderAndFilename(tempstr2.Substring(tempstr2.LastIndexOf(".") + 1).Trim());

            string _templateFile = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ResourcesPath, "TEMPLATES", _ver + ".accdb");
            int dupFolder;
            TORLATIX.Core.LOGIC.V9FileStructure projectRoot = null;
            object dummy;
            ConnectionInfo connInfo = null;
            TORLATIX.WinCan.Database.MetaDatabase metaTemp = null;
            ConnectionInfo connInfoMetaTemp = null;

            functionReturnValue = null;

            // Resets the shared result so that a stale value from an earlier call is not read
            // after this one.
            m_projectCreationResult = ProjectCreationEnum.NotSet;

            // An empty cleaned name fails before any folder or database is created.
            if (cleanedName == null || cleanedName.Equals(string.Empty))
            {
                m_projectCreationResult = Super.ProjectCreationEnum.Failed;
                return null;
            }

            projectFolder = System.IO.Path.Combine(projectsRootFolder, TORLATIX.Core.LOGIC.V9FileStructure.GetValidFolderAndFilename(cleanedName));
            dupFolder = 1;
            if (System.IO.Directory.Exists(projectFolder))
            {
                // Appends the first free suffix: if "Proj" and "Proj_1" exist, the folder becomes
                // "Proj_2".
                while (System.IO.Directory.Exists(projectFolder + "_" + dupFolder)) { dupFolder += 1; }
                projectFolder = projectFolder + "_" + dupFolder;
            }

            projectRoot = new TORLATIX.Core.LOGIC.V9FileStructure(projectFolder);
            projectRoot.Create();

            // Works on a copy so that the caller's template connection is not changed; only the
            // database name is replaced.
            connInfo = new ConnectionInfo(connInfoTemplate);
            connInfo.DatabaseName = cleanedName;
            if (connInfo.DatabaseType == DatabaseType.MsAccess2007)
            {
                connInfo.DataSource = projectRoot.DatabasePath;
                if (System.IO.File.Exists(_templateFile))
                {
                    // With a template present, the new Access database is a plain file copy and no
                    // Create call is made.
                    System.IO.File.Copy(_templateFile, System.IO.Path.Combine(projectRoot.DatabasePath, cleanedName + ".accdb"));
                    dummy = null;
                }
                else
                {
                    string tempOriginalPassword = connInfo.Password;
                    connInfo.Password = TORLATIX.Core.Core.CryptoLib.EncryptString(connInfo.Password); //do not ask me why, but it must be encrypted here, it not the db creation reports a decrypted password
                    dummy = TORLATIX.WinCan.Database.UserDatabase.Create(20, connInfo, projectRoot.Root);
                    // The original password is restored so that the connector and registration
                    // below use the same value as the caller.
                    connInfo.Password = tempOriginalPassword;
                    // Copies the newly created database to the template path, so later projects of
                    // this version take the copy branch.
                    System.IO.File.Copy(System.IO.Path.Combine(projectRoot.DatabasePath, cleanedName + ".accdb"), _templateFile);

                }
            }
            else
            {
                string tempOriginalPassword = connInfo.Password;
                connInfo.Password = TORLATIX.Core.Core.CryptoLib.EncryptString(connInfo.Password); //do not ask me why, but it must be encrypted here, it not the db creation reports a decrypted password
                // Non-Access databases are created with the project folder instead of the
                // structure root.
                dummy = TORLATIX.WinCan.Database.UserDatabase.Create(20, connInfo, projectFolder);
                connInfo.Password = tempOriginalPassword;
            }

            // createNewMeta is true only for the overloads without a meta GUID. Callers that pass
            // Guid.Empty get a new meta database; callers that pass another GUID reuse that meta
            // database, or get a new one if the GUID is unknown to the system database.
            if (createNewMeta || useMeta == Guid.Empty)
            {
                connInfoMetaTemp = new ConnectionInfo(connInfo);
                // The meta database name is the project database name plus "Meta", e.g. "Proj"
                // becomes "ProjMeta".
                connInfoMetaTemp.DatabaseName = connInfoMetaTemp.DatabaseName + "Meta";
                metaTemp = CreateNewProject_MetaDatabase(connInfoMetaTemp, projectRoot);
            }
            else 
            {
                // Guid.Empty is handled by the branch above, so a GUID is always given here.
                if (useMeta != Guid.Empty)
                {
                    // Looks up the meta directory record for the given GUID in the system
                    // database.
                    TORLATIX.WinCan.Business.MetaDir dir = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.FindMetaDirByPK(useMeta);
                    if (dir == null || dir.Data == null)
                    {
                        connInfoMetaTemp = new ConnectionInfo(connInfo);
                        connInfoMetaTemp.DatabaseName = connInfoMetaTemp.DatabaseName + "Meta";

                        metaTemp = CreateNewProject_MetaDatabase(connInfoMetaTemp, projectRoot);
                    }
                    else
                    {
                        // Reuses the existing meta database through the connection stored in its
                        // directory record.
                        connInfoMetaTemp = dir.GetConnection();
                        metaTemp = new TORLATIX.WinCan.Database.MetaDatabase(new DataConnector(new DataConnector(connInfoMetaTemp), "WCMETA", true), false);
                    }
                }
            }

            DataConnector connCurrentProj = new DataConnector(connInfo);
            // Opens the new project database through a "WCPRJ" connector; this object is what the
            // method returns.
            functionReturnValue = new TORLATIX.WinCan.Database.UserDatabase(new DataConnector(connCurrentProj, "WCPRJ", true), false);


            Guid Pk = Guid.NewGuid();
            // A demo key changes the class value written into the project record.
            int pClass = 71;
            if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.IsDemo)
            {
                pClass = 583;
            }

            // Pk becomes the project's key and is used below to find its directory row; both
            // origin GUIDs link the project to the system and meta databases.
            functionReturnValue.SetProject(Pk,
                                               projectName.Trim(),
                                               "", string.Empty, string.Empty, 7,
                                               pClass, projectRoot.Root, "",
                                               "Master V" + masterVersion,
                                               TORLATIX.WinCan.Common.Application.CurrentUser.UserName,
                                               TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.OriginGUID(),
                                               metaTemp.OriginGUID());


            // Links the project to its meta database connector before the first commit.
            functionReturnValue.SetMetaDbInfo(metaTemp.Connector, null);
            functionReturnValue.Commit(true);

            // Database errors are ignored only around the registration and commit, then the flag
            // is reset.
            IgnoreDatabaseError = true;
            TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.RegisterUserDb(connInfo, "User project");
            // Registers the meta database under the same condition that created a new one in the
            // first branch; a reused meta database is not registered again.
            if (createNewMeta || useMeta == Guid.Empty)
            {
                TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.RegisterMetaDb(connInfoMetaTemp, "User project");
            }
            TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Commit(true);
            IgnoreDatabaseError = false;

            var _someprojdirs = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Entity.PROJDIR;
            PROJDIR _dummydir4;
            // Finds the directory row whose key equals the new project's key; when none is found
            // the visibility settings are skipped.
            var sTemp21 = from n in _someprojdirs where n.PDIR_PK == Pk select n;
            _dummydir4 = sTemp21.FirstOrDefault();
            if (_dummydir4 != null)
            {
                _dummydir4.PDIR_GlobalVisible = TORLATIX.WinCan.UISettings.Current.Presets_NewProjectsPublic; //26.06.2012: default value is false, but missions should be visible for other users as well. the default value for global userright for a project should be true.
                _dummydir4.PDIR_WebVisible = false;
                TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Commit(true);
            }
            // The meta database is disposed only after its origin GUID and connector have been
            // taken above.
            metaTemp.Dispose();
            metaTemp = null;

            // Only a name change counts as a modification; a numbered folder suffix alone still
            // gives Successful.
            if (projectName.Equals(cleanedName))
                m_projectCreationResult = ProjectCreationEnum.Successful;
            else
            {
                // Records the input name, the created name and folder so that callers can report
                // the change.
                m_projectNameInput = projectName;
                m_projectNameCreated = cleanedName;
                m_projectFolderCreated = projectRoot.Root.ToString();
                m_projectCreationResult = ProjectCreationEnum.SuccessfulWithModification;
            }

            return functionReturnValue;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static MetaDatabase CreateNewProject_MetaDatabase(ConnectionInfo connInfoMeta, TORLATIX.Core.LOGIC.V9FileStructure projectRoot)
        {
            MetaDatabase functionReturnValue = null;
            string tempstr2 = GetVersionFromMaster();
            // The meta template name is "MD" plus the text after the last dot of the master
            // version, e.g. "MD4.accdb" for "1.23.4".
            string _templateFileMeta = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ResourcesPath, "TEMPLATES", "MD" + TORLATIX.Core.LOGIC.V9FileStructure.GetValidFolderAndFilename(tempstr2.Substring(tempstr2.LastIndexOf(".") + 1).Trim()) + ".accdb");

            if (connInfoMeta.DatabaseType == DatabaseType.MsAccess2007)
            {
                if (System.IO.File.Exists(_templateFileMeta))
                {
                    // With a template present, the meta database is copied into the database
                    // folder under its connection name.
                    System.IO.File.Copy(_templateFileMeta, System.IO.Path.Combine(projectRoot.DatabasePath, connInfoMeta.DatabaseName + ".accdb"));
                }
                else
                {
                    string tempOriginalPassword = connInfoMeta.Password;
                    connInfoMeta.Password = TORLATIX.Core.Core.CryptoLib.EncryptString(connInfoMeta.Password); //do not ask me why, but it must be encrypded here, it not the db creation reports a decrypted password
                    // The meta database is created in the database folder in both branches, unlike
                    // the project database in the method above.
                    TORLATIX.WinCan.Database.MetaDatabase.Create(20, connInfoMeta, projectRoot.DatabasePath);
                    connInfoMeta.Password = tempOriginalPassword;
                    // Stores the freshly created meta database as the template for later projects.
                    System.IO.File.Copy(System.IO.Path.Combine(projectRoot.DatabasePath, connInfoMeta.DatabaseName + ".accdb"), _templateFileMeta);
                }
            }
            else
            {
                string tempOriginalPassword = connInfoMeta.Password;
                connInfoMeta.Password = TORLATIX.Core.Core.CryptoLib.EncryptString(connInfoMeta.Password); //do not ask me why, but it must be encrypded here, it not the db creation reports a decrypted password
                TORLATIX.WinCan.Database.MetaDatabase.Create(20, connInfoMeta, projectRoot.DatabasePath);
                connInfoMeta.Password = tempOriginalPassword;
            }
            DataConnector connMeta = new DataConnector(connInfoMeta);
            // Opens the meta database through a "WCMETA" connector; the caller is responsible for
            // disposing it.
            functionReturnValue = new TORLATIX.WinCan.Database.MetaDatabase(new DataConnector(connMeta, "WCMETA", true), false);
            return functionReturnValue;
        }


        #endregion
    }
}
