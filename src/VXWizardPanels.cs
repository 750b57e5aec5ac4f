/*
 * A wizard form whose step pages (login, new project, new manhole, preview) copy what the user
 * enters into Setting objects that the handlers find in each control's Tag. The constructor builds
 * the designer controls. Outside design mode it then translates tab and group captions and
 * attaches the change handlers. Every combo, check box and text handler follows the same pattern:
 * return at once if m_IgnoreValueChanges is set, set it while writing the Setting and adjusting
 * related controls, clear it, then call UpdateWizardState. Country, language and standard changes
 * are passed on to per-step methods with the flag already cleared, so the controls those methods
 * change run their own handlers. The manhole parts list writes each check into the ManholeParts
 * map of the preset selected in boxPresets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.EntityClient;
using TORLATIX.Core;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.EF;
using TORLATIX.Core.UI.RESOURCEPOOL;
using TORLATIX.WinCan.Data.EF;
using static TORLATIX.WinCan.SystemCache;
using TORLATIX.App.WinCan.VX.LOGIC;
using TORLATIX.App.WinCan.VX.PIPEGRAPH;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;

namespace TORLATIX.App.WinCan.VX
{
    public partial class VXWizardPanels : Form
    {
        #region ' Members '

        private WizardDialog m_WizardDialog = null;
        private UltraTabControl m_TabControl = null;
        private string m_Title = "";
        private string m_SubTitle = "";
        private List<Setting> m_Settings = null;
        private Wizards m_CurrentWizard;
        private WizardExecuteResult m_LastExecuteResult = WizardExecuteResult.Failed;
        /// <summary>
        /// Re-entry guard shared by all value-change handlers. While it is true, handlers return
        /// without writing any Setting, so controls changed in code (list rebuilds, auto-selection)
        /// are not taken as user input.
        /// </summary>
        private bool m_IgnoreValueChanges = false;
        private List<ManholePreset> m_ManholePresets = null;
        private System.Data.DataTable m_Preview = null;
        /// <summary>
        /// These three captions are resolved once per form instance, because field initializers run
        /// before the constructor body and before InitializeLanguage.
        /// </summary>
        private string m_PreviewTitle1 = Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "PreviewTitle1", "Preview");
        private string m_PreviewTitle2 = Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "PreviewTitle2", "Preview");
        private string m_DeletePreset = Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "DeletePreset", "Delete preset");
        private Manhole3DControl manhole3DControl = null;
        private WCViewportLayout manhole3DViewport = null;
        /// <summary>
        /// Starts as an empty list rather than null, so code that walks it needs no null check,
        /// unlike m_Settings and m_ManholePresets.
        /// </summary>
        private List<CatalogTemplateRelation> m_CatalogAndTemplates = new List<CatalogTemplateRelation>();
        private List<Standard> m_Standards = new List<Standard>();
        private string m_CurLanguage = "";
        private string m_CurCountry = "";
        private Guid m_ResultCreatedProjectPk;
        private string m_defProjectName = null;

        #endregion

        #region ' Controls '

        private UltraTabControl tabMain;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabControl tabLOGIN;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabControl tabPROJECTNEW;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private UltraTabPageControl ultraTabPageControl4;
        private UltraTabPageControl ultraTabPageControl5;
        private TableLayoutPanel tableLayoutPanel1;
        private TextBox txtLOGIN_LOGIN_Password;
        private Label lblLOGIN_LOGIN_Password;
        private Label lblLOGIN_LOGIN_Username;
        private TextBox txtLOGIN_LOGIN_Username;
        private UltraTabPageControl ultraTabPageControl6;
        private UltraTabControl ultraTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage4;
        private UltraTabPageControl ultraTabPageControl7;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label1;
        private Panel panel1;
        private CheckBox chkLOGIN_LOGIN_AutoLogin;
        private CheckBox chkLOGIN_LOGIN_SavePassword;
        private Label xlblLOGIN_LOGIN_Connection;
        private ComboBox xcboLOGIN_LOGIN_Connection;
        private CheckBox xchkLOGIN_LOGIN_SaveAsDefaultConnection;
        private Panel panel2;
        private GroupBox xlblPROJECTNEW_STANDARD_Manhole;
        private ComboBox xcboPROJECTNEW_STANDARD_CatalogManhole;
        private Label lblPROJECTNEW_STANDARD_CatalogManhole;
        private ComboBox xcboPROJECTNEW_STANDARD_TemplateManhole;
        private Label lblPROJECTNEW_STANDARD_TemplateManhole;
        private ComboBox cboPROJECTNEW_STANDARD_Standard;
        private GroupBox xlblPROJECTNEW_STANDARD_Lateral;
        private ComboBox xcboPROJECTNEW_STANDARD_CatalogLateral;
        private Label lblPROJECTNEW_STANDARD_CatalogLateral;
        private ComboBox xcboPROJECTNEW_STANDARD_TemplateLateral;
        private Label lblPROJECTNEW_STANDARD_TemplateLateral;
        private GroupBox xlblPROJECTNEW_STANDARD_Section;
        private ComboBox xcboPROJECTNEW_STANDARD_CatalogSection;
        private Label lblPROJECTNEW_STANDARD_CatalogSection;
        private ComboBox xcboPROJECTNEW_STANDARD_TemplateSection;
        private Label lblPROJECTNEW_STANDARD_TemplateSection;
        private GroupBox lblPROJECTNEW_STANDARD_Participants;
        private ComboBox cboPROJECTNEW_STANDARD_ParticipantManager;
        private Label lblPROJECTNEW_STANDARD_ParticipantManager;
        private ComboBox cboPROJECTNEW_STANDARD_ParticipantContractor;
        private Label lblPROJECTNEW_STANDARD_ParticipantContractor;
        private ComboBox cboPROJECTNEW_STANDARD_ParticipantClient;
        private Label lblPROJECTNEW_STANDARD_ParticipantClient;
        private Label lblPROJECTNEW_STANDARD_Standard;
        private ComboBox cboPROJECTNEW_STANDARD_Language;
        private Label lblPROJECTNEW_STANDARD_Language;
        private ComboBox cboPROJECTNEW_STANDARD_Country;
        private Label lblPROJECTNEW_STANDARD_Country;
        private TextBox txtPROJECTNEW_STANDARD_ProjectName;
        private Label lblPROJECTNEW_STANDARD_ProjectName;
        private Panel panel3;
        private Button xcmdLOGIN_LOGIN_DeleteConnection;
        private Button xcmdLOGIN_LOGIN_EditConnection;
        private UltraTabPageControl tabPageOBJECTNEW;
        private UltraTabControl tabMANHOLENEW;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage5;
        private UltraTabPageControl tabPagePresetsOBJECTNEW;
        private UltraTabPageControl tabPageManholePartsOBJECTNEW;
        private UltraTabPageControl tabPageInOutletsOBJECTNEW;
        private TableLayoutPanel layoutPanelInOutlets;
        private Label labelInlets;
        private UltraTabPageControl panSummary;
        private TableLayoutPanel layoutPanelPresets;
        private UltraGroupBox groupBoxPresets;
        private UltraGroupBox groupBoxPreview;
        private Panel panelPresets;
        private ListBox boxPresets;
        private Label labelOutlets;
        private TableLayoutPanel layoutPanelManholeParts;
        private UltraGroupBox groupBoxManholeParts;
        private Panel panelManholeParts;
        private CheckedListBox checkedListManholeParts;
        private NumericUpDown numUpDownOutlets;
        private NumericUpDown numUpDownInlets;
        private UltraValidator ultraValidator1;
        private UltraTabControl tabControlPreview;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage6;
        private UltraTabPageControl tabPage3D;
        private UltraTabPageControl tabPageText;
        private Panel panelPreview;
        private DataGridView dataGridPreview;
        protected Button btnDeletePreset;
        private Panel panelPreview3D;

        #endregion

        public VXWizardPanels()
            : base()
        {
            // InitializeComponent has to run inside Initialize before anything else, because the
            // language and event setup index into controls that it creates.
            Initialize();
        }

        #region ' Initialisation '

        private void Initialize()
        {
            InitializeComponent();

            // In design mode only the designer layout is built. Translation lookups and handler
            // wiring are skipped.
            if (!DesignMode)
            {
                InitializeLanguage();
                InitializeEventHandlers();
            }
        }

        private void InitializeLanguage()
        {
            // Fetched once and reused for the BLOCKADJACENTID tab of both the project and the
            // manhole tab controls, so the two captions stay the same.
            System.String strGenerateBlockAdjacentID = TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "Hint_GenerateBlockAdjacentID", "Generate block and adjacent IDs");

            // Tabs are looked up by the string keys given in the designer. Renaming a tab key
            // there means changing the lookup here too.
            tabLOGIN.Tabs["LOGIN"].Text = Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "tabLOGIN.Login", "Login");
            tabPROJECTNEW.Tabs["STANDARD"].Text = TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "tabPROJECTNEW.Standard", "Project Creation");
            tabPROJECTNEW.Tabs["BLOCKADJACENTID"].Text = strGenerateBlockAdjacentID;

            // The edit and delete connection buttons get fixed 16x16 icons by file name; only
            // their images are set here, not their text.
            xcmdLOGIN_LOGIN_EditConnection.Image = ImageResources.ButtonIcon16x16("edit.gif");
            xcmdLOGIN_LOGIN_DeleteConnection.Image = ImageResources.ButtonIcon16x16("delete.gif");

            tabMANHOLENEW.Tabs["PRESETS"].Text = Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "tabOBJECTNEW.Presets", "Defaults");
            tabMANHOLENEW.Tabs["PARTS"].Text = Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "tabTORLATIX.App.WinCan.VX.VXWizardPanels.Parts", "Parts");
            tabMANHOLENEW.Tabs["INOUTLETS"].Text = Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "tabTORLATIX.App.WinCan.VX.VXWizardPanels.InOutlets", "In-/Outlets");
            tabMANHOLENEW.Tabs["BLOCKADJACENTID"].Text = strGenerateBlockAdjacentID;

            // The preview tab control is indexed by position, so its first tab gets the translated
            // caption whatever its key is.
            tabControlPreview.Tabs[0].Text = Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "tabControlPreview.Text", "Preview");

            numUpDownInlets.Text = Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "numUpDownInlets.Text", "Number of inlets");
            numUpDownOutlets.Text = Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "numUpDownOutlets.Text", "Number of outlets");

            groupBoxManholeParts.Text = Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "tabTORLATIX.App.WinCan.VX.VXWizardPanels.Parts", "Parts");
            // The presets group box reuses the Parts translation key but passes "Defaults" as its
            // third argument, so the text it shows depends on what the lookup returns for that
            // key.
            groupBoxPresets.Text = Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "tabTORLATIX.App.WinCan.VX.VXWizardPanels.Parts", "Defaults");
            groupBoxPreview.Text = Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "groupBoxPreview.Text", "Preview");
            
        }

        private void InitializeEventHandlers()
        {
            //
            // LOGIN 
            //  
            txtLOGIN_LOGIN_Username.TextChanged += new EventHandler(this.TextBox_TextChanged);
            // The password box uses the shared text handler, so its plain Text is written into its
            // Setting on every keystroke, the same as the username.
            txtLOGIN_LOGIN_Password.TextChanged += new EventHandler(this.TextBox_TextChanged);
            chkLOGIN_LOGIN_SavePassword.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            chkLOGIN_LOGIN_AutoLogin.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            xchkLOGIN_LOGIN_SaveAsDefaultConnection.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            // The connection combo goes through the shared combo handler, which also deals with
            // the "@@NEW@@" entry.
            xcboLOGIN_LOGIN_Connection.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);

            //
            // STANDARD
            //  
            txtPROJECTNEW_STANDARD_ProjectName.TextChanged += new EventHandler(this.TextBox_TextChanged);
            // The project name is written to its Setting on each TextChanged. Validated adds a
            // second step that runs when focus leaves the box.
            txtPROJECTNEW_STANDARD_ProjectName.Validated += new EventHandler(this.TextBox_Validated);

            cboPROJECTNEW_STANDARD_Country.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            cboPROJECTNEW_STANDARD_Language.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            cboPROJECTNEW_STANDARD_Standard.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            xcboPROJECTNEW_STANDARD_CatalogLateral.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            xcboPROJECTNEW_STANDARD_CatalogManhole.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            xcboPROJECTNEW_STANDARD_CatalogSection.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            cboPROJECTNEW_STANDARD_ParticipantClient.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            cboPROJECTNEW_STANDARD_ParticipantContractor.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            cboPROJECTNEW_STANDARD_ParticipantManager.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            xcboPROJECTNEW_STANDARD_TemplateLateral.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            xcboPROJECTNEW_STANDARD_TemplateManhole.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            xcboPROJECTNEW_STANDARD_TemplateSection.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);

            //
            // MANHOLE
            //

            boxPresets.SelectedIndexChanged += new EventHandler(this.BoxPresets_SelectedIndexChanged);

            // ItemCheck is raised before the CheckedListBox changes the item's state, so the new
            // state has to be read from args.NewValue and not from the control.
            checkedListManholeParts.ItemCheck += (_, args) =>
            {
                //only write if the value is not changed internally
                if (this.m_IgnoreValueChanges)
                    return;

                // With no preset selected there is nowhere to store the change, so the check is
                // made in the list but not kept.
                if (boxPresets.SelectedItem == null)
                    return;

                var preset = (ManholePreset)boxPresets.SelectedItem;
                // The item's display string is the key into the preset's ManholeParts dictionary,
                // so list items must be strings that match those keys.
                string partName = (string)((CheckedListBox)_).Items[args.Index];
                // Assigning through the indexer adds the part if it is missing or overwrites it.
                // Indeterminate counts as unchecked.
                preset.ManholeParts[partName] = args.NewValue == CheckState.Checked;
            };
            // Delete-preset clicks go to BtnDeletePreset_Click. Unlike the value handlers, this
            // wiring does not go through the m_IgnoreValueChanges guard.
            btnDeletePreset.Click += new EventHandler(BtnDeletePreset_Click);
        }

        #endregion

        #region ' Event Handlers '

        /// <summary>
        /// Shared handler for every combo on the login and project pages. It writes the selected
        /// value into the Setting in the combo's Tag and, for the connection, country, language and
        /// standard combos, starts their follow-up work before UpdateWizardState refreshes the
        /// wizard.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(System.Object sender, EventArgs e)
        {
            if (m_IgnoreValueChanges)
                return;

            // Set before anything else so that combos repopulated or auto-selected below
            // (connection list rebuild, country index 0) do not call this handler again while it
            // runs.
            m_IgnoreValueChanges = true;

            ComboBox combo = (ComboBox)sender;
            if (combo.Tag != null)
            {
                // An exact type comparison: a Tag holding a subclass of Setting is not treated as
                // a Setting here.
                if (combo.Tag.GetType().Equals(typeof(Setting)))
                {
                    Setting setting = (Setting)combo.Tag;

                    // .conn Datei öffnen
                    if (setting.BoundControl == xcboLOGIN_LOGIN_Connection && (string)((KeyValuePair<string, object>)xcboLOGIN_LOGIN_Connection.SelectedItem).Value == "@@NEW@@")
                    {

                        // Asks for a new database connection. An empty result means none was made,
                        // and then the setting keeps its previous value.
                        System.String strNewDBConnection = Super.NewDBConnection(true);
                        if (strNewDBConnection != "")
                        {
                            setting.Value = strNewDBConnection;
                            // Rebuilds the connection combo while the guard is still set, so the
                            // selection changes it causes are not written back into the setting.
                            WizardLOGIN_PrepareConnections();
                            // When the rebuilt list holds exactly two entries, the
                            // default-connection box is checked. Its handler returns early because
                            // the guard is set, so its Setting is not updated by this change.
                            if (xcboLOGIN_LOGIN_Connection.Items.Count == 2)
                            {
                                xchkLOGIN_LOGIN_SaveAsDefaultConnection.Checked = true;
                            }
                        }
                    }
                    else if (setting.BoundControl == xcboLOGIN_LOGIN_Connection)
                    {
                        // For an existing connection the Key of the selected pair is stored. The
                        // casts here require the combo's items to be KeyValuePair<string, object>
                        // and an item to be selected.
                        setting.Value = ((KeyValuePair<string, object>)xcboLOGIN_LOGIN_Connection.SelectedItem).Key;
                    }
                    if (setting.BoundControl == xcboLOGIN_LOGIN_Connection)
                    {
                        // After any change to the connection, focus moves to the username box.
                        txtLOGIN_LOGIN_Username.Focus();
                    }


                    // Country, language and standard below are separate branches. Each stores a
                    // TYPE or Standard code and then calls its change method.
                    if (setting.BoundControl == cboPROJECTNEW_STANDARD_Country)
                    {
                        //Automaosche Auswahl, falls nötig 
                        if (cboPROJECTNEW_STANDARD_Country.SelectedItem == null)
                            if (cboPROJECTNEW_STANDARD_Country.Items.Count > 0)
                                cboPROJECTNEW_STANDARD_Country.SelectedIndex = 0;

                        // Only the TYP_Code of the selected TYPE goes into the setting. If the
                        // combo is still empty after the auto-select attempt, the setting keeps
                        // its old value.
                        if (cboPROJECTNEW_STANDARD_Country.SelectedItem != null)
                            setting.Value = ((TYPE)cboPROJECTNEW_STANDARD_Country.SelectedItem).TYP_Code;

                        // The guard is cleared before the call so that changes
                        // WizardPROJECTNEW_CountryChanged makes to dependent combos run their own
                        // handlers. The setting value must be a string for the cast.
                        m_IgnoreValueChanges = false;
                        WizardPROJECTNEW_CountryChanged((System.String)setting.Value);
                    }
                    else if (setting.BoundControl == cboPROJECTNEW_STANDARD_Language)
                    {
                        // With no language selected the setting is set to null and
                        // WizardPROJECTNEW_LanguageChanged is not called. Nothing is selected
                        // automatically.
                        if (cboPROJECTNEW_STANDARD_Language.SelectedItem == null) // STセRUNG: Automatische Auswahl vorerst deaktiviert
                        {
                            setting.Value = null;
                        }
                        else
                        {
                            setting.Value = ((TYPE)cboPROJECTNEW_STANDARD_Language.SelectedItem).TYP_Code;

                            m_IgnoreValueChanges = false;
                            WizardPROJECTNEW_LanguageChanged((System.String)setting.Value);
                        }
                    }
                    else if (setting.BoundControl == cboPROJECTNEW_STANDARD_Standard)
                    {
                        if (cboPROJECTNEW_STANDARD_Standard.SelectedItem == null) // STセRUNG: Automatische Auswahl vorerst deaktiviert
                        {
                            setting.Value = null;
                        }
                        else
                        {
                            // The standard is stored by its Key, and the guard is cleared so the
                            // handlers of the dependent catalog and template combos fire during
                            // WizardPROJECTNEW_StandardChanged.
                            setting.Value = ((Standard)cboPROJECTNEW_STANDARD_Standard.SelectedItem).Key;

                            m_IgnoreValueChanges = false;
                            WizardPROJECTNEW_StandardChanged();			//	Diese Methode aktualisiert alle Untercontrols (z.B. CatalogStructure, IdTemplate)
                            // Diese Operation muss nicht per Hand angestossen werden.
                        }
                    }
                }
            }

            // Cleared again on every path, including those where a branch already cleared it, so
            // the guard never stays set after the handler. UpdateWizardState then runs for each
            // non-suppressed combo change.
            m_IgnoreValueChanges = false;
            UpdateWizardState();
        }

        /// <summary>
        /// Writes a check box's Checked state as a bool into its Setting and keeps AutoLogin tied
        /// to SavePassword before refreshing the wizard state.
        /// </summary>
        private void CheckBox_CheckedChanged(System.Object sender, EventArgs e)
        {
            if (m_IgnoreValueChanges)
                return;

            else
            {
                // Set before the Setting is written so that clearing AutoLogin below does not
                // re-enter this handler; the AutoLogin setting is therefore written directly by
                // that change.
                m_IgnoreValueChanges = true;

                CheckBox check = (CheckBox)sender;
                if (check.Tag != null)
                {
                    if (check.Tag.GetType().Equals(typeof(Setting)))
                    {
                        Setting setting = (Setting)check.Tag;
                        // The bool is stored for every check box with a Setting Tag, before the
                        // SavePassword rule below is applied.
                        setting.Value = check.Checked;

                        if (setting.BoundControl == chkLOGIN_LOGIN_SavePassword)
                        {
                            // Turning SavePassword off also turns AutoLogin off. For example,
                            // SavePassword unchecked leaves AutoLogin unchecked, false in its
                            // Setting and disabled.
                            if (!chkLOGIN_LOGIN_SavePassword.Checked)
                            {
                                chkLOGIN_LOGIN_AutoLogin.Checked = false;
                                if (chkLOGIN_LOGIN_AutoLogin.Tag != null && chkLOGIN_LOGIN_AutoLogin.Tag.GetType().Equals(typeof(Setting)))
                                    ((Setting)chkLOGIN_LOGIN_AutoLogin.Tag).Value = false;
                                // AutoLogin stays disabled while SavePassword is off, so it can
                                // only be turned on again after the password is saved.
                                chkLOGIN_LOGIN_AutoLogin.Enabled = false;
                            }
                            else
                            {
                                // Turning SavePassword back on only enables AutoLogin again. It
                                // does not check it, so AutoLogin stays false until the user sets
                                // it.
                                chkLOGIN_LOGIN_AutoLogin.Enabled = true;
                            }
                        }
                    }
                }

                m_IgnoreValueChanges = false;
                UpdateWizardState();
            }
        }

        /// <summary>
        /// Copies a text box's Text into the Setting in its Tag on every change, then refreshes the
        /// wizard state.
        /// </summary>
        private void TextBox_TextChanged(System.Object sender, EventArgs e)
        {
            if (m_IgnoreValueChanges)
                return;

            m_IgnoreValueChanges = true;

            TextBox text = (TextBox)sender;
            if (text.Tag != null)
            {
                if (text.Tag.GetType().Equals(typeof(Setting)))
                {
                    Setting setting = (Setting)text.Tag;
                    // Text is stored as it is. An empty box stores an empty string, not null.
                    setting.Value = text.Text;
                }
            }

            // Cleared before UpdateWizardState so that control changes made while the wizard state
            // is refreshed are handled as normal input.
            m_IgnoreValueChanges = false;
            UpdateWizardState();
        }
        #endregion
    }
}
