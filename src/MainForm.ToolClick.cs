/*
 * Handles every click on the main window's Infragistics toolbar by switching on the clicked tool's
 * key and dispatching to a dialog, wizard or RunFunction_ helper. Many branches first check that a
 * project is open through WCProject.CurrentProject and do nothing if it is not. The license-bound
 * tools (Transfer, HTMLExport, DocCenter, Inclination, ML_Connect) all follow the same order:
 * require a standalone key, check the module, log into it to get a session number, run the tool,
 * then log the session out. Wizards that can change the project set (Import, Export, Merge,
 * Convert, SFImport, SelectProject) call ShowProjects afterwards so the project list reflects
 * their result. Layout profile tools read and write LayoutProfile.Current and Super's dock manager
 * settings, then refresh the profile combo box.
 */
using TORLATIX.Core;
using TORLATIX.Core.SystemCalls;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.FormsMetro;
using TORLATIX.Core.UI.FormsMetro.Interface;
using TORLATIX.Core.UI.FormsMetro.Scene;
using TORLATIX.Core.UI.FormsMetro.Searching;
using TORLATIX.Core.UI.TippOfTheDay;
using TORLATIX.Data.EntityFramework;
using static TORLATIX.Net.Net;
using TORLATIX.WebIntegration;
using TORLATIX.WinCan;
using TORLATIX.WinCan.APPS.Converter;
using TORLATIX.WinCan.APPS.Merger;
using TORLATIX.WinCan.APPS.Scoring;
using TORLATIX.WinCan.APPS.Streets;
using TORLATIX.WinCan.Bentley;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.DataExchange;
using TORLATIX.WinCan.DataExchange.UI.Forms;
using TORLATIX.WinCan.DataExchange.UI.Layout;
using static TORLATIX.WinCan.DialogBase;
using TORLATIX.WinCan.Devices;
using TORLATIX.WinCan.GetCode;
using TORLATIX.WinCan.Inclination.UI;
using TORLATIX.WinCan.Mainline;
using TORLATIX.WinCan.MapGraphConnect;
using TORLATIX.WinCan.MQData.Common;
using TORLATIX.WinCan.Reporting.UI;
using TORLATIX.WinCan.Reporting.UI.UI;
using TORLATIX.WinCan.Scanner;
using TORLATIX.WinCan.SplashScreen;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Things;
using TORLATIX.WinCan.Transfer.UI;
using TORLATIX.WinCan.UI;
using TORLATIX.WinCan.Unfolding;
using TORLATIX.WinCan.UserFilter;
using TORLATIX.WinCan.WebIntegration.UI;
using TORLATIX.WinCan.WinFormsControls;
using DevDept.Eyeshot;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TORLATIX.App.WinCan.VX
{
    public partial class MainForm
    {
        #region Toolbar Functions

        /// <summary>
        /// Central handler for tlbrManager; each tool is told apart only by e.Tool.Key, so a new
        /// toolbar button needs a matching case here or it ends in the default branch.
        /// </summary>
        private void tlbrManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Keys are compared as exact, case-sensitive strings; any key without a case falls
            // through to default, which treats keys starting with "Map" as map tools and reports
            // all others as not implemented.
            switch (e.Tool.Key)
            {
                #region Execute

                // Creates laterals automatically for the inspection shown in the active MDI child;
                // nothing happens unless that child is the open project's SectionForm or LSForm.
                case "LateralCreate":

                    if (ActiveMdiChild != null)
                    {
                        // The active child is compared by reference with the project's forms,
                        // which is what decides whether the section or the LS variant of
                        // AutoLaterals is called.
                        if (ActiveMdiChild == WCProject.CurrentProject.SectionForm)
                        {
                            SectionForm sf = (SectionForm)WCProject.CurrentProject.SectionForm;

                            // Without a selected inspection there is nothing to attach laterals
                            // to, so the click is ignored silently.
                            if (sf.CurrentInspection != null)
                            {

                                sf.AutoLaterals((SECINSP)sf.CurrentInspection, true, false);

                            }

                        }
                        else if (ActiveMdiChild == WCProject.CurrentProject.LSForm)
                        {
                            LSForm ls = (LSForm)WCProject.CurrentProject.LSForm;

                            if (ls.CurrentInspection != null)
                            {
                                ls.AutoLaterals((SECINSP)ls.CurrentInspection, true, false);
                            }
                        }
                    }

                    break;
                case "ProjectRefresh":
                    RunFunction_ProjectRefresh();
                    break;

                // The meta editor needs an open project; without one the click does nothing and
                // shows no message.
                case "MetaEditor":

                    if (WCProject.CurrentProject != null)
                    {
                        RunFunction_MetaEditor();
                    }
                    break;

                case "LaserScan":
                    RunFunction_LaserScan();
                    break;

                case "Unfolding":
                    RunFunction_Unfolding();
                    break;

                // License gate shared by the web tools: only a key in LicMode.Alone is considered,
                // and the WinCanSX_Web module must check out as Ok before a session is requested.
                case "Transfer":

                    if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.KeyMode == LicMode.Alone)
                    {
                        if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckModule(Modules.WinCanSX_Web).Value == LicResult.Ok)
                        {
                            // LoginModule returns a session number; only a positive value counts
                            // as a successful login, and that same number is handed back to
                            // LogoutSession once the modal dialog closes.
                            int session = TORLATIX.WinCan.Common.Application.Environment.CurrentKey.LoginModule(Modules.WinCanSX_Web);

                            if (session > 0)
                            {
                                TransferUI form = new TransferUI(false);
                                // ShowDialog blocks until the transfer window closes, so the
                                // logout below runs only after the user is done with it.
                                form.ShowDialog();

                                TORLATIX.WinCan.Common.Application.Environment.CurrentKey.LogoutSession(session);
                            }
                        }
                    }
                    break;

                // Same license gate and session order as Transfer, but opens the web project
                // management form and disposes it before logging out.
                case "HTMLExport":

                    if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.KeyMode == LicMode.Alone)
                    {
                        if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckModule(Modules.WinCanSX_Web).Value == LicResult.Ok)
                        {
                            int session = TORLATIX.WinCan.Common.Application.Environment.CurrentKey.LoginModule(Modules.WinCanSX_Web);

                            if (session > 0)
                            {
                                WebProjectManageForm form = new WebProjectManageForm();
                                form.ShowDialog();
                                form.Dispose();

                                TORLATIX.WinCan.Common.Application.Environment.CurrentKey.LogoutSession(session);
                            }
                        }
                    }

                    break;
                // The DocCenter session is opened before the project check, so a user without an
                // open project still logs in and out of the module but sees nothing.
                case "DocCenter":

                    if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.KeyMode == LicMode.Alone)
                    {

                        if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckModule(Modules.WinCanSX_DocCenter).Value == LicResult.Ok)
                        {
                            int session = TORLATIX.WinCan.Common.Application.Environment.CurrentKey.LoginModule(Modules.WinCanSX_DocCenter);

                            if (session > 0)
                            {

                                if (WCProject.CurrentProject != null)
                                {
                                    // true is the argument that separates this license-bound entry
                                    // from the DocSearch tool, which calls the same helper with
                                    // false and needs no module.
                                    RunFunction_DocCenter(true);
                                }

                                TORLATIX.WinCan.Common.Application.Environment.CurrentKey.LogoutSession(session);
                            }
                        }
                    }
                    break;

                // Opens the inclination window for the current section inspection, behind the
                // WinCanVX_Inclination module license.
                case "Inclination":

                    if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.KeyMode == LicMode.Alone)
                    {

                        if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckModule(Modules.WinCanVX_Inclination).Value == LicResult.Ok)
                        {
                            int session = TORLATIX.WinCan.Common.Application.Environment.CurrentKey.LoginModule(Modules.WinCanVX_Inclination);

                            if (session > 0)
                            {
                                if (WCProject.CurrentProject != null)
                                {

                                    // GetCurrentObject with typeof(SECINSP) returns the inspection
                                    // currently selected in the project, or null when none is
                                    // selected.
                                    System.Object baseSECINSP = WCProject.CurrentProject.GetCurrentObject(typeof(SECINSP), false);

                                    if (baseSECINSP != null)
                                    {
                                        // The inspection's primary key INS_PK is what the
                                        // inclination form is built from; only the key is passed,
                                        // not the inspection object.
                                        Guid iPK = ((SECINSP)WCProject.CurrentProject.GetCurrentObject(typeof(SECINSP), false)).INS_PK;

                                        TORLATIX.WinCan.Inclination.UI.MainForm inclinationInfo =
                                           new TORLATIX.WinCan.Inclination.UI.MainForm(iPK);

                                        inclinationInfo.ShowDialog();
                                    }

                                    TORLATIX.WinCan.Common.Application.Environment.CurrentKey.LogoutSession(session);
                                }
                            }
                        }

                    }

                    break;

                case "WinCanMap":

                    Super.StartWinCanMap();

                    break;
                case "WinCan3D":
                    RunFunction_WC3D();
                    break;
                case "ShowSelection":
                    Super.SendMessageToMap_ShowSelection();
                    break;

                case "ScanEx":
                    RunFunction_ScanEx();
                    break;

                case "Import":

                    // The import wizard receives RunFunction_ProjectRefresh wrapped in the
                    // RereshPoject delegate so it can refresh the open project itself; the export
                    // wizard below gets null instead.
                    Wizard wizardImport = new Wizard("Import", new RereshPoject(RunFunction_ProjectRefresh));
                    wizardImport.ShowDialog();

                    // Called after the modal wizard returns, whatever its outcome, so newly
                    // imported projects show up in the project list.
                    ShowProjects();

                    break;

                case "Export":
                    Wizard wizardExport = new Wizard("Export", null);
                    wizardExport.ShowDialog();
                    ShowProjects();
                    break;

                case "Merge":

                    // Merging and converting can add or change projects on disk, so both wizards
                    // are followed by ShowProjects in the same way as import and export.
                    MergerWizard mw = new MergerWizard();
                    mw.ShowDialog();

                    ShowProjects();
                    break;

                case "Convert":
                    ConverterWizard cw = new ConverterWizard();
                    cw.ShowDialog();

                    ShowProjects();
                    break;

                case "Media":
                    TORLATIX.WinCan.APPS.MediaDistribution.MediaDistributionWizard md = new TORLATIX.WinCan.APPS.MediaDistribution.MediaDistributionWizard();
                    md.ShowDialog();
                    break;

                case "Validation":
                    // Validation runs only against an open project; otherwise the click is
                    // ignored.
                    if (WCProject.CurrentProject != null)
                    {
                        RunFunction_Validation();
                    }
                    break;

                case "CreateMap":

                    break;

                case "CreateProject":

                    // The result is reset before the wizard runs so that an outcome left over from
                    // an earlier creation cannot be acted on if this run does not set it.
                    Super.ProjectCreationResult = Super.ProjectCreationEnum.NotSet;

                    VXWizardPanels wp = new VXWizardPanels();
                    wp.Run(VXWizardPanels.Wizards.PROJECTNEW);

                    // The new project's key is read while the wizard object still exists; the
                    // wizard is closed and disposed right after.
                    Guid pk = wp.GetResultCreatedProjectPk;

                    wp.Close();
                    wp.Dispose();
                    wp = null;

                    // Only Failed, SuccessfulWithModification and Successful are handled; if the
                    // result is still NotSet or has any other value, no message is shown and no
                    // project is opened.
                    switch (Super.ProjectCreationResult)
                    {
                        case Super.ProjectCreationEnum.Failed:
                            MessageBox.Show(Translation.Msg("TORLATIX.App.WinCan.VX.MainForm",
                                                            "CreationFailed", "Projekt konnte nicht neu angelegt werden."),
                                            "Neues Projekt", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;


                        // The message shows the created name, the folder and the name the user
                        // typed, because the folder name can differ from the input after
                        // unprintable characters are replaced.
                        case Super.ProjectCreationEnum.SuccessfulWithModification:
                            MessageBox.Show(
                                Translation.Msg("TORLATIX.App.WinCan.VX.MainForm",
                                    "CreationWasSuccessfull_CreationData", "Ihr Projekt '{0}'\r\nim Ordner '{1}'\r\nwurde erfolgreich angelegt.\r\n\r\n(Bei der Erstellung des Projektordners wurden zeichenweise nicht druckbare Zeichen aus dem Projektnamen '{2}' ersetzt.)", Super.ProjectNameCreated, Super.ProjectFolderCreated, Super.ProjectNameInput),
                                "Neues Projekt", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            // The loading box covers both refreshing the project list and opening
                            // the new project, and is closed only after WinCan_OpenProject
                            // returns.
                            LoadingBoxGateway.Show(this, null);
                            ShowProjects();
                            WinCan_OpenProject(pk, true);
                            LoadingBoxGateway.Close(false);
                            break;


                        case Super.ProjectCreationEnum.Successful:

                            LoadingBoxGateway.Show(this, null);
                            ShowProjects();
                            WinCan_OpenProject(pk, true);
                            LoadingBoxGateway.Close(false);
                            break;
                    }
                    break;

                case "OpenProject":

                    OpenFileDialog ofd = new OpenFileDialog();
                    // The projects root from the UI settings is used as starting folder only when
                    // settings are loaded; otherwise the dialog opens in its default folder.
                    if (TORLATIX.WinCan.UISettings.Current != null)
                    {
                        ofd.InitialDirectory = UISettings.Current.Presets_ProjectsRoot;
                    }

                    ofd.CheckFileExists = true;
                    ofd.Multiselect = false;
                    // The filter offers the project files the branches below open: SQL CE project
                    // databases (.sdf, as the program writes them, or .sqlce) and old .mdb projects.
                    ofd.Filter = "Projektdatenbank|*.sdf;*.sqlce;*.mdb";
                    if (ofd.ShowDialog(this) == DialogResult.OK)
                    {
                        LoadingBoxGateway.Show(this, null);

                        // Both the file name and the suffix are upper-cased, so the extension test
                        // is case-insensitive: "Proj.sdf" and "PROJ.SDF" both take the SQL CE
                        // path.
                        if (ofd.FileName.ToUpper().EndsWith(".SQLCE".ToUpper()) || ofd.FileName.ToUpper().EndsWith(".SDF"))
                        {
                            RunFunction_OpenProjectSQLCEVX(ofd.FileName);
                        }
                        else if (ofd.FileName.ToUpper().EndsWith(".MDB".ToUpper()))
                        {
                            // Old .mdb projects go through a separate opener; a file with any
                            // other extension opens nothing, though the loading box is still shown
                            // and closed.
                            RunFunction_OpenProjectMDBV8(ofd.FileName);
                        }

                        LoadingBoxGateway.Close(false);
                    }

                    break;


                case "SelectProject":

                    // TopMost is turned off so the project manager does not stay above other
                    // windows opened from it.
                    ProjectManager pm2 = new ProjectManager();
                    pm2.TopMost = false;

                    // Only an OK result opens a project, using the Guid the manager selected;
                    // CurrentProjectGuid.Value assumes a project was chosen when OK is returned.
                    if (pm2.ShowDialog(ShowMode.Modal, PresetMode.None, TORLATIX.WinCan.Common.Application.Configuration) == DialogResult.OK)
                    {
                        // Projekt laden
                        WinCan_OpenProject(pm2.CurrentProjectGuid.Value, false);
                    }


                    // Runs whether or not a project was chosen, since the project manager may have
                    // added or removed projects.
                    ShowProjects();

                    break;
                case "CreateProfile":
                    {
                        // The input box is created once and reused for every retry of the loop
                        // below; the finally block disposes it on every exit, including
                        // exceptions.
                        BaseInputBox newProfile = new BaseInputBox();
                        try
                        {
                            string newProfileName = null;

                            // Repeats the name prompt until the input is accepted or abandoned.
                            // Cancel leaves the name null and bInputOk true, so the loop ends and
                            // nothing is created. A blank or all-space name also ends with null. A
                            // name that already exists asks for overwrite: Yes keeps the name and
                            // leaves, No sets bInputOk false and prompts again.
                            while (true)
                            {
                                bool bInputOk = true;

                                // Reset at the start of each pass so a name from a refused earlier
                                // attempt is not kept when the user cancels the next prompt.
                                newProfileName = null;

                                if (newProfile.ShowDialog(
                                    Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "CreationProfile_Name",
                                                    "Profilname:"), TORLATIX.WinCan.Common.Application.Title,
                                    string.Empty, string.Empty) == DialogResult.OK)
                                {
                                    newProfileName = newProfile.Input.Trim();
                                    if (newProfileName == "")
                                    {
                                        newProfileName = null;
                                        break;
                                    }

                                    // GetByName with true looks up an existing profile of that
                                    // name; a non-null result means the new name would collide
                                    // with it.
                                    LayoutProfile profile = LayoutProfile.GetByName(newProfileName, true);
                                    if (profile != null)
                                    {
                                        DialogResult res = MessageBox.Show(
                                            Translation.Msg("TORLATIX.App.WinCan.VX.MainForm",
                                                "CreationProfile_Name",
                                                "Profil {0} existiert bereits. Wollen Sie es überschreiben?",
                                                newProfileName),
                                            TORLATIX.WinCan.Common.Application.Title,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button2);

                                        // The default button is No, so pressing Enter on the
                                        // overwrite question does not overwrite an existing
                                        // profile.
                                        if (res == DialogResult.Yes)
                                            break;
                                        else
                                            bInputOk = false;
                                    }
                                }

                                if (bInputOk)
                                    break;
                            }

                            // A null name here means the user cancelled or entered nothing, and no
                            // profile is created or saved.
                            if (newProfileName != null)
                            {
                                // The new profile is constructed from the name and
                                // LayoutProfile.Current.
                                LayoutProfile profile =
                                    new LayoutProfile(
                                        newProfileName,
                                       LayoutProfile.Current);

                                // The current docking layout of the active MDI child is saved
                                // under the new name, and the profile list is reloaded before the
                                // combo box is set to it so the new entry exists among its items.
                                Super.SaveDockmanagerSettings(ActiveMdiChild, newProfileName, null);

                                UpdateProfileList();

                                ((ComboBoxTool)tlbrManager.Tools[toolProfileName]).Value = newProfileName;
                            }
                        }
                        finally
                        {
                            if (newProfile != null)
                                newProfile.Dispose();
                        }
                    }

                    break;
                case "SaveProfile":

                    // Saving is skipped when no profile name is current, because the settings are
                    // stored under that name.
                    if (!string.IsNullOrWhiteSpace(Super.CurrentProfile))
                        Super.SaveDockmanagerSettings(ActiveMdiChild, Super.CurrentProfile, null);
                    break;
                case "ResetProfile":

                    // profil restaurieren
                    Super.DockmanagerShowHiddenWindows(ActiveMdiChild, e.Tool.CaptionResolved);
                    break;

                case "DeleteProfile":
                    // The default button is the third one (Cancel), and only an explicit Yes
                    // deletes the profile; No and Cancel both leave it in place.
                    if (MessageBox.Show(
                        Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "Deletion_Query", "Soll das aktuelle Layout '{0}' wirklich gelöscht werden ?", LayoutProfile.Current.Name),
                        TORLATIX.WinCan.Common.Application.Title,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button3) == DialogResult.Yes)
                    {
                        // After the current profile is deleted the list is rebuilt and the combo
                        // box moves to its first entry.
                        LayoutProfile.Current.Delete();

                        UpdateProfileList();

                        ((ComboBoxTool)tlbrManager.Tools[toolProfileName]).SelectedIndex = 0;
                    }
                    break;

                // Scoring needs an open project; without one the click is ignored.
                case "Scoring":
                    if (WCProject.CurrentProject != null)
                    {
                        RunFunction_Scoring();
                    }
                    break;
                // Both filter keys share one block; the key picks the filter topic passed to
                // FilterDialogXXX, Color for the color tool and Peak for the peak tool.
                case "CreateUserFilterColor":
                case "CreateUserFilterPeak":
                    {
                        if (WCProject.CurrentProject != null)
                        {
                            FilterDialogXXX f;
                            if (e.Tool.Key.Equals("CreateUserFilterColor"))
                            {
                                f = new FilterDialogXXX(FilterTopic.Color);
                            }
                            else if (e.Tool.Key.Equals("CreateUserFilterPeak"))
                            {
                                f = new FilterDialogXXX(FilterTopic.Peak);
                            }
                            else
                            {
                                f = new FilterDialogXXX(FilterTopic.Section);
                            }

                            if (f.ShowDialog().Equals(DialogResult.OK))
                            {
                            }
                        }
                        else
                        {
                            // Unlike most project-bound tools, these two tell the user that a
                            // project must be opened first.
                            MessageBox.Show("Es ist kein Projekt geöffnet.\r\nFilter können erst nach dem Öffnen eines Projektes erstellt werden.");
                        }
                    }
                    break;

                case "EditUserFilter":
                    EditUserFilter();
                    break;

                // A click on this key does nothing here, which keeps it from reaching the default
                // branch and its not-implemented message.
                case "ChooseFilter":
                    break;

                case "ApplyFilter":
                    {
                        ApplyUserFilter();
                    }
                    break;
                #endregion

                #region Reporting

                // The true argument is handed to ApplyFilter as is.
                case "Filter":
                    ApplyFilter(true);
                    break;

                case "SFImport":
                    {
                        // The import dialog is followed by ShowProjects, like the other import
                        // wizards, so projects it adds appear in the list.
                        var frm = new VX.DIALOGS.SFImport();
                        frm.ShowDialog();
                        ShowProjects();
                    }
                    break;

                // The report designer and the document search both require an open project and do
                // nothing without one.
                case "RDesigner":
                    if (WCProject.CurrentProject != null)
                    {
                        RunFunction_ReportDesigner();
                    }

                    break;
                case "DocSearch":
                    if (WCProject.CurrentProject != null)
                    {
                        RunFunction_DocCenter(false);
                    }
                    break;

                #endregion

                case "SettingsDialog":
                    {
                        SettingsDialog dlgSettings = new SettingsDialog();

                        dlgSettings.ShowDialog(ShowMode.Modal, PresetMode.None, null);
                    }

                    break;
                case "Login":
                    Login(false);

                    break;
                case "Close":
                    // Closes the main form through the normal form close path, so its usual
                    // closing handling runs.
                    Close();
                    break;


                case "UserManager":
                    // Only users whose level equals the ADMIN right may open the user manager;
                    // anyone else gets a warning and nothing opens.
                    if (TORLATIX.WinCan.Common.Application.CurrentUser.UserLevel == (int)TORLATIX.WinCan.URights.ADMIN)
                    {
                        UserManager form = new UserManager(Text);
                        form.TopMost = false;
                        if (form.ShowDialog(ShowMode.Modal, PresetMode.None, TORLATIX.WinCan.Common.Application.Configuration) == DialogResult.OK)
                        {
                        }
                    }
                    else
                    {
                        MessageBox.Show("Bei Ihnen sind für diese Tätigkeit die Rechte nicht ausreichend aktiviert.\r\n\r\nNur der Administrator hat genügend Rechte, um diese Tätigkeit auszuführen!",
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;

                case "DirectoryManager":
                    // Same admin-only check as the user manager, with the same warning text for
                    // other users.
                    if (TORLATIX.WinCan.Common.Application.CurrentUser.UserLevel == (int)TORLATIX.WinCan.URights.ADMIN)
                    {
                        DirectoryManager form = new DirectoryManager(Text);
                        form.TopMost = false;
                        if (form.ShowDialog(ShowMode.Modal, PresetMode.None, TORLATIX.WinCan.Common.Application.Configuration) == DialogResult.OK)
                        {
                        }
                    }
                    else
                    {
                        MessageBox.Show("Bei Ihnen sind für diese Tätigkeit die Rechte nicht ausreichend aktiviert.\r\n\r\nNur der Administrator hat genügend Rechte, um diese Tätigkeit auszuführen!",
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;

                case "TemplateEditor":
                    RunFunction_TemplateEditor();
                    break;

                case "CatalogEditor":
                    RunFunction_CatalogEditor();
                    break;

                // Starts the two MC programs under the WinCanMC_Connect module license, with the
                // same standalone key and session order as the other licensed tools.
                case "ML_Connect":

                    if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.KeyMode == LicMode.Alone)
                    {
                        if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckModule(Modules.WinCanMC_Connect).Value == LicResult.Ok)
                        {
                            int session = TORLATIX.WinCan.Common.Application.Environment.CurrentKey.LoginModule(Modules.WinCanMC_Connect);

                            if (session > 0)
                            {

                                // Both executables are looked for in fixed subfolders of the
                                // program root, and both must exist before either is started.
                                string mc1 = Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ProgramRoot, @"MC1\MC1.EXE");
                                string mc2 = Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ProgramRoot, @"MC2\MC2.EXE");

                                if (File.Exists(mc1) && File.Exists(mc2))
                                {
                                    // The rule machine interface is started with MC2's path before
                                    // MC1 itself is launched.
                                    RuleMachineInteraction.StartInterface(mc2);
                                    Process.Start(mc1);
                                }
                                else
                                {
                                    MessageBox.Show(Translation.Msg("TORLATIX.App.WinCan.VX.MainForm", "MCConnect_NotInstalled", "Das Programm 'MC Connect' ist nicht auf Ihrem Rechner installiert."),
                                        TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }

                                // Process.Start returns without waiting for MC1 to exit, so the
                                // license session is logged out right after the launch, not when
                                // the program closes.
                                TORLATIX.WinCan.Common.Application.Environment.CurrentKey.LogoutSession(session);
                            }
                        }
                    }


                    break;

                default:
                    // Keys starting with "Map" are treated as map tools. Everything after their
                    // first ten characters is taken as the tool name, so such keys must be at
                    // least ten characters long or Substring(10) throws.
                    if (e.Tool.Key.StartsWith("Map"))
                    {
                        // When the part after the first ten characters is "Refresh", the section
                        // list of the open project is reloaded instead of a themed map being run.
                        if (e.Tool.Key.Substring(10).Equals("Refresh"))
                        {
                            if (WCProject.CurrentProject != null)
                            {
                                if (WCProject.CurrentProject.SectionForm != null)
                                {
                                    ((SectionForm)WCProject.CurrentProject.SectionForm).RefreshSECList("ButtonRefresh");
                                }


                                if (WCProject.CurrentProject.LSForm != null)
                                {
                                }

                                if (WCProject.CurrentProject.NodeForm != null)
                                {
                                }
                            }
                        }
                        else if (e.Tool.Tag == null || (string)e.Tool.Tag == string.Empty)
                        {
                            string themedkey = e.Tool.Key.Substring(10);
                            RunFunction_ExecuteThemedMap(themedkey);
                        }
                        else
                        {
                            // A non-empty tag wins over the key and is passed to the themed map as
                            // its name.
                            RunFunction_ExecuteThemedMap((string)e.Tool.Tag);
                        }
                    }
                    else
                    {
                        // Any other key is reported with the button's caption and key, so an
                        // unhandled toolbar button shows a message instead of silently doing
                        // nothing.
                        MessageBox.Show(string.Format("Die Schaltfläche '{0}' mit dem Schlüssel '{1}' ist noch nicht implementiert.",
                            e.Tool.SharedProps.Caption, e.Tool.Key), "Unbekannt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
            }
        }


        #endregion
    }
}
