/*
 * Runs one of three wizards (login, new project, new manhole node) in a WizardDialog and carries
 * out the chosen wizard's work when it finishes. Run picks the tab control and titles for the
 * wizard, builds one dialog step per tab, sets the initial button state and reads
 * m_LastExecuteResult after the dialog returns. Execute fills that field, handing off to
 * Execute_LOGIN or Execute_PROJECTNEW. UpdateWizardState recomputes which of Next and Finish are
 * enabled, and for the node wizard it also builds the preset. Both read m_CurrentWizard and
 * m_WizardDialog, which only Run sets, so Run has to be called first.
 */
using TORLATIX.App.WinCan.VX.LOGIC;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Data;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using Infragistics.Win.UltraWinTabControl;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.WinCan.VX
{
    public partial class VXWizardPanels : System.Windows.Forms.Form
    {
        #region --- Eventhandler ---

        /// <summary>
        /// Checks the new project name when its text box is validated. The name is rejected if it
        /// is empty, if a folder of that name already exists under the project root, or if the
        /// system database already has a project dir with that key. The checks run in that order
        /// and the first failure stops the rest. Each rejection shows an error and puts
        /// m_defProjectName back.
        /// </summary>
        void TextBox_Validated(object sender, EventArgs e)
        {
            // The handler may receive other senders, and those are ignored; only the project name
            // box is checked.
            if (sender == txtPROJECTNEW_STANDARD_ProjectName)
            {
                string newName = txtPROJECTNEW_STANDARD_ProjectName.Text;
                if (String.IsNullOrEmpty(newName))
                {
                    MessageBox.Show(Translation.Msg("TORLATIX.App.WinCan.VX.VXWizardPanels", "kayOfYoxSxooNJxBIHXl", "dHacioCjYKTNxrXGFCbP"), Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The bad text is replaced with the default name, not cleared, so the field is
                    // never left empty after validation.
                    txtPROJECTNEW_STANDARD_ProjectName.Text = m_defProjectName;
                }
                else
                {
                    // Path.Combine joins the root and the name, so root R and name A checks the
                    // folder R\A.
                    if (Directory.Exists(Path.Combine(Common.Application.Environment.ProjectRoot, newName)))
                    {
                        MessageBox.Show(Translation.Msg("TORLATIX.App.WinCan.VX.VXWizardPanels", "mlkicPFaiZqaLCMyQsGO", "hrTJxCIsFYLGasYrgJIQ"), Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtPROJECTNEW_STANDARD_ProjectName.Text = m_defProjectName;
                    }
                    else
                    {
                        // The folder check covers the disk only. This lookup also catches a name
                        // that the system database already knows even when its folder is gone.
                        TORLATIX.WinCan.Business.ProjectDir project = Common.Application.Environment.SystemDatabase.FindProjectDirByKey(newName);
                        if (TORLATIX.WinCan.Business.BaseObjects.IsFound(project))
                        {
                            MessageBox.Show(Translation.Msg("TORLATIX.App.WinCan.VX.VXWizardPanels", "smoHvwqzrEshTPexxwhB", "ZOBoOIrYbbCtRcTJClBz"), Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtPROJECTNEW_STANDARD_ProjectName.Text = m_defProjectName;
                        }
                    }
                }
            }
        }

        #endregion

        #region --- Möglichkeiten ---

        /// <summary>
        /// Startet den Wizard.
        /// </summary>
        public bool Run(VXWizardPanels.Wizards wizard)
        {
            // A new WizardDialog is created on every call, and m_CurrentWizard is set before
            // anything reads it. The method returns true only when the result is Success or
            // SuccessAndExit.
            bool retVal = false;
            m_CurrentWizard = wizard;
            m_WizardDialog = new WizardDialog(this);

            switch (wizard)
            {
                case VXWizardPanels.Wizards.LOGIN:
                    m_TabControl = tabLOGIN;
                    // The application name is passed as a formatting argument to the title text.
                    m_WizardDialog.SetTitles(Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "oqHVdgXCavCiKpcfOFzH", "bEkBbvLPucKucrPTXzDV", Common.Application.Name)
                        , Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "llZtTsPJnRBNhTMwuvmd", "zPVofkHovAeGtbsBofBl"));
                    break;

                case VXWizardPanels.Wizards.PROJECTNEW:
                    m_TabControl = tabPROJECTNEW;
                    m_WizardDialog.SetTitles(Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "lwRWEwRfOJNMakzcTnqe", "owfTTpSWyOdwqFsdQzYE", Common.Application.Name)
    , Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "CQRSidERvZIPXoVPrOzH", "ENyITavarJPdMgUSiYSf"));
                    break;

                case VXWizardPanels.Wizards.NODENEW:
                    m_TabControl = tabMANHOLENEW;
                    m_WizardDialog.SetTitles(Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "UcXfvBaQVdmHdUyDiIjV", "BdlGXEScAGvIHUpPnLmL"),
                        Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "LxRwbQkhcHnWPSkysDSi", "whqImqNAsxebTJpJGFBk"));
                    // The delete-preset button starts disabled, and the dialog's save-preset
                    // action is routed to SavePreset.
                    btnDeletePreset.Text = m_DeletePreset;
                    btnDeletePreset.Enabled = false;
                    m_WizardDialog.SetSavePresetEvent(new EventHandler(SavePreset));
                    if (m_ManholePresets != null && m_ManholePresets.Count > 0)
                        m_ManholePresets.Clear();

                    // Presets are re-read from the presets file on every run, so the name
                    // uniqueness check in UpdateWizardState compares against the file's current
                    // contents.
                    m_ManholePresets = ManholePreset.ReadFromPresetsFile();
                    CurrentPreset = new ManholePreset();

                    LoadPreviewPanelSpecification();
                    break;
            }

            // Alle Wizards
            PrepareSettings(wizard);
            // Steps are added in tab order from the selected tab control. Settings are prepared
            // first, and UpdateWizardState runs after Prepare so that the first button state
            // reflects both.
            PrepareWizardSteps(m_TabControl);
            m_WizardDialog.Prepare();
            UpdateWizardState();

            // Reset before the dialog runs. If the dialog closes without anything setting a
            // result, such as a cancel that never reaches Execute, Run returns false.
            m_LastExecuteResult = VXWizardPanels.WizardExecuteResult.Failed;
            // m_LastExecuteResult is read as soon as this call returns.
            m_WizardDialog.Run(this);
            switch (m_LastExecuteResult)
            {
                case VXWizardPanels.WizardExecuteResult.Success:
                case VXWizardPanels.WizardExecuteResult.SuccessAndExit:
                    retVal = true;
                    break;

                default:
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Führt beim Beenden des Wizard die entsprechenden Schritte aus.
        /// </summary>
        public VXWizardPanels.WizardExecuteResult Execute()
        {
            // Shows a wait cursor, resets the result to Failed and calls the handler for the
            // current wizard. Every successful wizard maps to SuccessAndExit; Success is never set
            // here.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            m_LastExecuteResult = VXWizardPanels.WizardExecuteResult.Failed;
            bool execOk = false;

            switch (m_CurrentWizard)
            {
                case VXWizardPanels.Wizards.LOGIN:
                    execOk = Execute_LOGIN();
                    if (execOk)
                    {
                        m_LastExecuteResult = VXWizardPanels.WizardExecuteResult.SuccessAndExit;
                    }
                    break;

                case VXWizardPanels.Wizards.PROJECTNEW:

                    execOk = Execute_PROJECTNEW();
                    if (execOk)
                    {
                        m_LastExecuteResult = VXWizardPanels.WizardExecuteResult.SuccessAndExit;
                    }

                    break;

                // Kein execute needed!
                case VXWizardPanels.Wizards.NODENEW:
                    // Nothing to do at finish: UpdateWizardState already built CurrentPreset on
                    // the last step, so this wizard always reports success.
                    execOk = true;
                    if (execOk)
                    {
                        m_LastExecuteResult = VXWizardPanels.WizardExecuteResult.SuccessAndExit;
                    }
                    break;
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            return m_LastExecuteResult;
        }

        /// <summary>
        /// Logs in with the user, password and connection string taken from the settings.
        /// Configuration is written only if the login succeeds; a failure shows an error and saves
        /// nothing.
        /// </summary>
        private bool Execute_LOGIN()
        {
            bool execOk = false;

            // 1. USER INFO ------------
            string user = Convert.ToString(GetFirstSettingItemValue("LOGIN_LOGIN_User"));
            string pwdOpen = Convert.ToString(GetFirstSettingItemValue("LOGIN_LOGIN_PwdOpen"));
            // The direct cast needs this setting to hold a boxed bool; a null or non-bool value
            // throws.
            bool pwdOpenSelected = (bool)GetFirstSettingItemValue("LOGIN_SaveAllLoginInfos");

            // ----------- open default connection -----------------
            TORLATIX.Data.ConnectionInfo loginInfo = TORLATIX.WinCan.WinCan.GetLoginConnectionInfo(Convert.ToString(GetFirstSettingItemValue("LOGIN_ConnectionStr")));
            // Login_WCSYS's bool result decides whether the login settings below are saved.
            execOk = Super.TheMainForm.Login_WCSYS(new DataConnector(loginInfo), user, pwdOpen);

            // --- Prepare the next configurations
            if (execOk)
            {
                Common.Application.Configuration.SetLogin("LOGIN_User", ConfigControl.Settings, user);
                Common.Application.Configuration.SetLogin("LOGIN_SaveAllLoginInfos", ConfigControl.Settings, pwdOpenSelected);
                // The password is stored only when the user chose to save all login infos.
                // Otherwise an empty string overwrites any password saved before.
                if (pwdOpenSelected)
                    Common.Application.Configuration.SetLogin("LOGIN_PwdOpen", ConfigControl.Settings, pwdOpen);
                else
                    Common.Application.Configuration.SetLogin("LOGIN_PwdOpen", ConfigControl.Settings, String.Empty);

                Common.Application.Configuration.SetLogin("LOGIN_SaveLoginInfo", ConfigControl.Settings, (bool)GetFirstSettingItemValue("LOGIN_SaveLoginInfo"));

                // The connection string becomes the default only when this check box is ticked.
                // That choice is read from the control itself, not from a setting.
                if (xchkLOGIN_LOGIN_SaveAsDefaultConnection.Checked)
                    Common.Application.Configuration.SetLogin("LOGIN_ConnectionStr", ConfigControl.Settings, (string)GetFirstSettingItemValue("LOGIN_ConnectionStr"));
            }
            else
            {
                MessageBox.Show(Translation.Msg("TORLATIX.App.WinCan.VX.VXWizardPanels", "gbbgFBCylExspJwDieya", "cRDlniviTJKLhUsBgmIP"), Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // 1. USER INFO ------------

            return execOk;
        }
        /// <summary>
        /// Creates the project, its default job with catalogs, templates and participants, its
        /// region settings and its report templates, then commits. The only early false is when no
        /// user database comes back; after that the method returns true.
        /// </summary>
        private bool Execute_PROJECTNEW()
        {
            bool execOk = false;
            V9FileStructure projectFolders = null;
            UserDatabase userDB = null;
            Guid prjPk = Guid.Empty;

            // Step 1: Create the project (the project is created into the Project structure (DB/file V9 version)
            System.Guid.TryParse(Convert.ToString(GetFirstSettingItemValue("PROJECTNEW_STANDARD_ProjectUID")), out prjPk);
            // Guid.TryParse leaves prjPk as Guid.Empty when the UID setting is empty or not a
            // GUID. In that case the project is created without a given key; otherwise the parsed
            // key is used.
            if (prjPk == Guid.Empty)
                userDB = Super.CreateNewProject((string)GetFirstSettingItemValue("PROJECTNEW_STANDARD_ProjectName"), UISettings.Current.Presets_ProjectsRoot);
            else
                userDB = Super.CreateNewProject((string)GetFirstSettingItemValue("PROJECTNEW_STANDARD_ProjectName"), UISettings.Current.Presets_ProjectsRoot, prjPk);
            if (userDB == null)
                return false;

            // Takes the project row that CreateNewProject wrote into the new user database. Its
            // path gives the folder layout, and its key is kept for callers in
            // m_ResultCreatedProjectPk.
            TORLATIX.WinCan.Data.EF.PROJECT EntityProject = userDB.Entity.PROJECT.FirstOrDefault();
            projectFolders = new V9FileStructure(EntityProject.PRJ_Path);
            m_ResultCreatedProjectPk = EntityProject.PRJ_PK;

            // Step 2: Create the default Job in the database
            TORLATIX.WinCan.Business.Job job = userDB.NewJob(Common.Translation_DefaultValues.DefJOBJobName_Txt, Common.Translation_DefaultValues.DefJOBJobCode_Txt, false);
            // The job is marked as the project's default job before its catalog and template
            // references are filled in.
            job.Data.JOB_IsDefault = true;
            // The catalog combos are cast to CATDIR and the template combos to Guid.
            // UpdateWizardState enables Finish only when all six combos have a selection, so none
            // of these is null when Finish is used.
            job.Data.JOB_DefSectionCat_REF = ((TORLATIX.WinCan.Data.EF.CATDIR)xcboPROJECTNEW_STANDARD_CatalogSection.SelectedItem).CDIR_PK;
            job.Data.JOB_DefLateralCat_REF = ((TORLATIX.WinCan.Data.EF.CATDIR)xcboPROJECTNEW_STANDARD_CatalogLateral.SelectedItem).CDIR_PK;
            job.Data.JOB_DefNodeCat_REF = ((TORLATIX.WinCan.Data.EF.CATDIR)xcboPROJECTNEW_STANDARD_CatalogManhole.SelectedItem).CDIR_PK;
            job.Data.JOB_DefSectionTpl_REF = (Guid)xcboPROJECTNEW_STANDARD_TemplateSection.SelectedValue;
            job.Data.JOB_DefLateralTpl_REF = (Guid)xcboPROJECTNEW_STANDARD_TemplateLateral.SelectedValue;
            job.Data.JOB_DefNodeTpl_REF = (Guid)xcboPROJECTNEW_STANDARD_TemplateManhole.SelectedValue;

            // Step 3: add the participants to the Job
            TORLATIX.WinCan.Business.JobPX clientPX;
            // Each participant is optional; a combo with no selection adds nothing. Each selected
            // one is added under its own role key and inserted straight away. The clientPX
            // variable is reused for all three.
            if (cboPROJECTNEW_STANDARD_ParticipantClient.SelectedItem != null)
            {
                clientPX = job.AddParticipantAs(userDB.FindParticipantByPK((Guid)cboPROJECTNEW_STANDARD_ParticipantClient.SelectedValue), "JOBPX_COMPKIND");
                userDB.Insert(clientPX);
            }
            if (cboPROJECTNEW_STANDARD_ParticipantContractor.SelectedItem != null)
            {
                clientPX = job.AddParticipantAs(userDB.FindParticipantByPK((Guid)cboPROJECTNEW_STANDARD_ParticipantContractor.SelectedValue), "JOBPX_COMPKIND2");
                userDB.Insert(clientPX);
            }
            if (cboPROJECTNEW_STANDARD_ParticipantManager.SelectedItem != null)
            {
                clientPX = job.AddParticipantAs(userDB.FindParticipantByPK((Guid)cboPROJECTNEW_STANDARD_ParticipantManager.SelectedValue), "JOBPX_COMPKIND3");
                userDB.Insert(clientPX);
            }


            // Setp 3.1: Region Settings
            EntityProject.PRJ_Country = (string)cboPROJECTNEW_STANDARD_Country.SelectedValue;
            // The project's default template is the job's section template.
            EntityProject.PRJ_Language = (string)cboPROJECTNEW_STANDARD_Language.SelectedValue;
            EntityProject.PRJ_DefTemplate_REF = job.Data.JOB_DefSectionTpl_REF;

            // Builds the report templates in the project's report folder from the country, the
            // language and the three catalog/template pairs (section, node, lateral).
            TORLATIX.WinCan.Common.PrepareReportTemplates(projectFolders.MiscReportPath
                , EntityProject.PRJ_Country, EntityProject.PRJ_Language
                , job.Data.JOB_DefSectionCat_REF, job.Data.JOB_DefSectionTpl_REF
                , job.Data.JOB_DefNodeCat_REF, job.Data.JOB_DefNodeTpl_REF
                , job.Data.JOB_DefLateralCat_REF, job.Data.JOB_DefLateralTpl_REF);


            // An exact, case-sensitive match on the country code.
            if (EntityProject.PRJ_Country.Equals("de-DE"))
            {
                // Country = GERMANY: Always copy the JPG Icon Picture to the Project's report path
                if (File.Exists(Path.Combine(
                    Common.Application.Environment.DataRoot,
                    "632",
                    @"TORLATIX_IconKA-Abfrage-PictureOnly.JPG")))
                {
                    // The picture is copied only if the source file exists under the data root; a
                    // missing source is skipped without a message. File.Copy with no overwrite
                    // flag throws if the target already exists.
                    File.Copy(Path.Combine(
                        Common.Application.Environment.DataRoot,
                        "632",
                        @"TORLATIX_IconKA-Abfrage-PictureOnly.JPG")
                        , Path.Combine(projectFolders.MiscReportPath, @"TORLATIX_IconKA-Abfrage-PictureOnly.JPG"));
                }
            }

            // Now update the job
            userDB.Insert(job);

            // The project is already created -> Commit and close the user-database connection
            userDB.Commit();
            // The job is inserted last, after its region and template data are final, and the
            // commit before this writes everything at once.
            execOk = true;

            return execOk;
        }

        /// <summary>
        /// Recomputes the Next and Finish buttons for the current wizard. Both are disabled first
        /// and then re-enabled only from the flags computed here, so each call starts from a clean
        /// state. For the login and project wizards, Next is never enabled.
        /// </summary>
        public void UpdateWizardState()
        {
            bool allowNext = false;
            bool allowFinish = false;
            bool openExpertTab = false;

            m_WizardDialog.DisableNextStep();
            m_WizardDialog.DisableFinish();

            // We have to manage for each wizard its finish state
            switch (m_CurrentWizard)
            {
                case VXWizardPanels.Wizards.LOGIN:
                    // Finish needs the connection string, user and password settings all present
                    // and set.
                    if (GetFirstSetting("LOGIN_ConnectionStr") != null && GetFirstSetting("LOGIN_ConnectionStr").IsSet
                        && GetFirstSetting("LOGIN_LOGIN_User") != null && GetFirstSetting("LOGIN_LOGIN_User").IsSet
                        && GetFirstSetting("LOGIN_LOGIN_PwdOpen") != null && GetFirstSetting("LOGIN_LOGIN_PwdOpen").IsSet)
                    {
                        allowFinish = true;
                    }
                    // If NOT_SET then don't fill-in the password (and SWITCH-TO THE EXPERT-tab)
                    if (GetFirstSetting("LOGIN_ConnectionStr") != null && GetFirstSetting("LOGIN_ConnectionStr").IsSet == false)
                    {
                        openExpertTab = true;
                    }
                    break;

                case VXWizardPanels.Wizards.PROJECTNEW:
                    // Finish needs the project name and country set and all six catalog and
                    // template combos selected. Execute_PROJECTNEW's casts depend on this.
                    if (GetFirstSetting("PROJECTNEW_STANDARD_ProjectName") != null && GetFirstSetting("PROJECTNEW_STANDARD_ProjectName").IsSet
                        && GetFirstSetting("PROJECTNEW_STANDARD_Country") != null && GetFirstSetting("PROJECTNEW_STANDARD_Country").IsSet)
                    {
                        allowFinish = true;
                    }
                    if (xcboPROJECTNEW_STANDARD_CatalogLateral.SelectedItem == null || xcboPROJECTNEW_STANDARD_CatalogManhole.SelectedItem == null || xcboPROJECTNEW_STANDARD_CatalogSection.SelectedItem == null ||
                        xcboPROJECTNEW_STANDARD_TemplateLateral.SelectedItem == null || xcboPROJECTNEW_STANDARD_TemplateManhole.SelectedItem == null || xcboPROJECTNEW_STANDARD_TemplateSection.SelectedItem == null)
                    {
                        allowFinish = false;
                    }
                    break;

                case VXWizardPanels.Wizards.NODENEW:
                    // Before the last step, only Next is allowed. On the last step, the preset is
                    // rebuilt from the current inputs on every call.
                    if (m_WizardDialog.IsLastStep())
                    {
                        CurrentPreset.NumberOfInlets = (int)numUpDownInlets.Value;
                        CurrentPreset.NumberOfOutlets = (int)numUpDownOutlets.Value;

                        CurrentPreset.ClearAllParts();
                        // With 2 inlets, 1 outlet and one checked part with key K, the name
                        // becomes "I 2 O 1 Parts; K".
                        CurrentPreset.Name = "I " + CurrentPreset.NumberOfInlets + " O " + CurrentPreset.NumberOfOutlets + " Parts";
                        foreach (string item in checkedListManholeParts.CheckedItems.OfType<string>().ToList())
                        {
                            // Checked entries are display texts; each is mapped back to its part
                            // key through AllManholeParts.
                            string key = ManholeWizardDialog.AllManholeParts.FirstOrDefault(x => x.Value == item).Key;
                            CurrentPreset.InsertPart(key);
                            CurrentPreset.Name += "; " + key;
                        }

                        allowNext = false;
                        allowFinish = true;

                        // Makes the name unique among the loaded presets by rescanning the whole
                        // list after each rename. If "X" and "X-2 " both exist, the first pass
                        // hits "X" and tries "X-2 ". The next pass hits that and tries "X-3 ". The
                        // third pass finds no match, so the name is "X-3 ", trailing space
                        // included.
                        string originalPresetName = CurrentPreset.Name;
                        bool changed = true;
                        int i = 2;
                        while (changed)
                        {
                            changed = false;
                            foreach (ManholePreset pre in m_ManholePresets)
                            {
                                if (pre.Name == originalPresetName)
                                {
                                    originalPresetName = CurrentPreset.Name + "-" + i + " ";
                                    i++;
                                    changed = true;
                                    break;
                                }
                            }
                        }

                        CurrentPreset.Name = originalPresetName;
                        // The final name goes to the dialog's preset name, and the summary is
                        // refreshed to match.
                        m_WizardDialog.SetPresetName(CurrentPreset.Name);

                        SetSummaryNODENEW();
                    }
                    else
                    {
                        allowNext = true;
                    }
                    // The node wizard never opens expert mode automatically.
                    openExpertTab = false;
                    break;
            }
            // Automatic-Panel logic:
            // Open EXPERT-PANEL if required
            if (openExpertTab && m_WizardDialog.ExpertModeActive == false)
            {
                m_WizardDialog.ToggleExpertMode(true);
            }
            if (allowNext)
            {
                m_WizardDialog.EnableNextStep();
            }
            if (allowFinish)
            {
                m_WizardDialog.EnableFinish();
            }
        }

        /// <summary>
        /// Anhand des übergebenen Tab-Control die einzelnen Seiten für den Wizard vorbereiten.
        /// </summary>
        private void PrepareWizardSteps(UltraTabControl tabControl)
        {
            // Each tab becomes one dialog step with its page and caption, in the collection's
            // order.
            foreach (UltraTab tab in tabControl.Tabs)
            {
                m_WizardDialog.AddStep(tab.TabPage, tab.Text);
            }
        }

        #endregion
    }
}
