/*
 * Declares the state and child controls of a settings dialog built on BaseDialog, and runs its
 * start-up sequence. The constructor delegates to Initialize. Initialize first builds the controls
 * with InitializeComponent, then returns at once when DesignMode is true. Otherwise it switches
 * the main form and the dialog to the wait cursor, hides the base dialog's top panel and help
 * button, and routes Escape to the bottom panel's cancel button. Only after that does it apply
 * language setup and then attach event handlers. The non-control fields start empty, null, zero or
 * true when the dialog is constructed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Tech.Multimedia;
using TORLATIX.WinCan.WebIntegration.UI;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Dialog for program settings
    /// </summary>
    public partial class SettingsDialog : BaseDialog
    {
        // Members
        private CryptoCoder m_cryptoLib = new CryptoCoder();
        /// <summary>
        /// Starts as null, so any code reading the thematic map mapping table must check for null
        /// until a table has been assigned.
        /// </summary>
        private DataTable m_TableThematicMapsMapping = null;
        /// <summary>
        /// Created by the field initializer, which runs before the constructor body, so the list
        /// already exists, empty, when InitializeComponent and the setup calls run.
        /// </summary>
        private List<VXQuery> m_VXQueries = new List<VXQuery>();
        /// <summary>
        /// Holds a combo editor reference that stays null until assigned.
        /// </summary>
        private UltraCombo m_VXQueriesEditor = null;        

        #region Ultrawin componentes

        /// <summary>
        /// Created empty by the field initializer, so the list exists before the constructor runs
        /// even though the group buttons it is typed for are created later by InitializeComponent.
        /// </summary>
        private List<UltraButton> m_MainGroupButtons = new List<UltraButton>();
        /// <summary>
        /// The tooltip manager is created in a field initializer, outside the designer's components
        /// container that InitializeComponent fills.
        /// </summary>
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager m_ToolTip = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager();

        #endregion

        /// <summary>
        /// Stays null until assigned, so any use must check for null first.
        /// </summary>
        private clsVCR m_VCR = null;
        /// <summary>
        /// The project bar and object data overlay tables both start as null, which code using them
        /// has to allow for.
        /// </summary>
        private DataTable m_DT_OSDOverlayProjectbar = null;
        private DataTable m_DT_OSDOverlayObjectdata = null;
        /// <summary>
        /// Starts as an empty string rather than null, so string operations on it work before any
        /// overlay setting is chosen.
        /// </summary>
        private string m_CurrentOSDOverlaySettingName = "";
        /// <summary>
        /// Starts as null, meaning no overlay setting file object is held yet.
        /// </summary>
        private BaseConfig m_CurrentOSDOverlaySettingFile = null;
        /// <summary>
        /// Maps one string to another. Because it is a Dictionary, each key can appear only once,
        /// and adding a duplicate key with Add throws.
        /// </summary>
        private Dictionary<string, string> m_OSDOverlaySettingFiles = new Dictionary<string, string>();
        /// <summary>
        /// Starts as true when the dialog is created.
        /// </summary>
        private bool m_onFill = true;
        /// <summary>
        /// The three counters all start at zero for each new dialog instance.
        /// </summary>
        private int m_configCount = 0;
        private int m_classCount = 0;
        private int m_countCount = 0;
        /// <summary>
        /// Holds a control reference that is null until assigned.
        /// </summary>
        private Control m_ncControl = null;
        /// <summary>
        /// Starts as null, not as an empty string, so a check for null and a check for an empty
        /// value behave differently on it.
        /// </summary>
        private string m_defaultConfig = null;

        #region Controls

        /// <summary>
        /// The designer-style container for components; it is null until InitializeComponent runs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitMain;
        private UltraGroupBox groupMain;
        private Panel panelContainerGroupButtons;
        /// <summary>
        /// The group buttons and the matching tab pages form the left-hand navigation and main
        /// content; cmdGroup1 to cmdGroup11 are declared out of numeric order but are separate
        /// fields.
        /// </summary>
        private UltraButton cmdGroup6;
        private UltraButton cmdGroup5;
        private UltraButton cmdGroup4;
        private UltraButton cmdGroup3;
        private UltraButton cmdGroup2;
        private UltraButton cmdGroup1;
        /// <summary>
        /// The main tab control holds the page controls ultraTabPageControl1 to
        /// ultraTabPageControl7 and the later pages declared further down.
        /// </summary>
        private UltraTabControl tabMain;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraGroupBox group0102;
        private Panel panel2;
        private UltraGroupBox group0101;
        private Panel panel1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraTabPageControl ultraTabPageControl4;
        private UltraTabPageControl ultraTabPageControl5;
        private UltraTabPageControl ultraTabPageControl6;
        private UltraGroupBox group0201;
        private Panel panel3;
        private ListBox setLiveVideo_UseDevice;
        private Label lblLiveVideo_UseDevice;
        private UltraGroupBox group0401;
        private Panel panel4;
        private ListBox setSpeech_UseVoice;
        private Label lblSpeech_UseVoice;
        private UltraColorPicker setGeneralColors_RequiredFields;
        private Label lblGeneralColors_RequiredFields;
        private Button cmdLiveVideo_ConfigDevice;
        private CheckBox setLiveVideo_Autostart;
        private UltraColorPicker setGeneralColors_Nodes;
        private Label lblGeneralColors_Nodes;
        private UltraColorPicker setGeneralColors_Laterals;
        private Label lblGeneralColors_Laterals;
        private UltraColorPicker setGeneralColors_Sections;
        private Label lblGeneralColors_Sections;
        private UltraColorPicker setGeneralColors_Observations;
        private Label lblGeneralColors_Observations;
        private CheckBox setSpeech_Activate;
        private UltraGroupBox group0501;
        private Panel panel5;
        private TextBox setKeyboardEntryMapping_StopRec;
        private Label lblKeyboardEntryMapping_StopRec;
        private TextBox setKeyboardEntryMapping_PauseRec;
        private Label lblKeyboardEntryMapping_PauseRec;
        private TextBox setKeyboardEntryMapping_StartRec;
        private Label lblKeyboardEntryMapping_StartRec;
        private TextBox setKeyboardEntryMapping_DeleteRecord;
        private Label lblKeyboardEntryMapping_DeleteRecord;
        private TextBox setKeyboardEntryMapping_NewRecord;
        private Label lblKeyboardEntryMapping_NewRecord;
        private TextBox setKeyboardEntryMapping_Cancel;
        private Label lblKeyboardEntryMapping_Cancel;
        private TextBox setKeyboardEntryMapping_SaveData;
        private Label lblKeyboardEntryMapping_SaveData;
        private TextBox setKeyboardEntryMapping_EditData;
        private Label lblKeyboardEntryMapping_EditData;
        private TextBox setKeyboardEntryMapping_Photo;
        private Label lblKeyboardEntryMapping_Photo;
        private CheckBox setGeneralSettings_PauseRecObsEntry;
        private CheckBox setGeneralSettings_OpenLastProject;
        private CheckBox setGeneralSettings_WarnOnCancel;
        private UltraGroupBox group0301;
        private Panel panel6;
        private Button cmdOSD_SelectDevice;
        private Button cmdOSD_ConfigDevice;
        private TextBox setKeyboardEntryMapping_QuickEditObs;
        private Label lblKeyboardEntryMapping_QuickEditObs;
        private TextBox setKeyboardEntryMapping_QuickAddObs;
        private Label lblKeyboardEntryMapping_QuickAddObs;
        private CheckBox setGeneralSettings_ObsSaveOSDFirst;
        private CheckBox setGeneralSettings_KeepObsDialogOpenOnSave;
        private UltraColorPicker setGeneralColors_OpenContDefect;
        private Label lblGeneralColors_OpenContDefect;
        private UltraGroupBox group0601;
        private Panel panel7;
        private UltraGrid gridThematicMapsMapping;
        private UltraButton cmdGroup7;
        private UltraTabPageControl ultraTabPageControl7;
        private UltraGroupBox group0701;
        private Panel panel8;
        private ComboBox setPresets_Country;
        private Label lblPresets_Country;
        private ComboBox setPresets_Language;
        private Label lblPresets_Language;
        private ComboBox setPresets_Template;
        private Label lblPresets_Template;
        private ComboBox setPresets_Standard;
        private Label lblPresets_Standard;
        private ComboBox setPresets_Database;
        private Label lblPresets_Database;
        private Label lblPresets_ProjectsRoot;
        private TextBox setPresets_ProjectsRoot;
        private ComboBox setPresets_MetaDatabase;
        private Label lblPresets_MetaDatabase;
        private CheckBox setPresets_NewProjectsPublic;
        private Button cmdOSD_Settings;
        private Button cmdOSD_ConfigDeviceEx;
        private UltraGroupBox group0302;
        private Panel panel9;
        /// <summary>
        /// The overlay settings area nests tab controls: this outer one holds pages with the
        /// project bar and object data tab controls, and each of those holds a grid.
        /// </summary>
        private UltraTabControl tabOSDOverlaySettings;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UltraTabPageControl ultraTabPageControl8;
        private UltraTabPageControl ultraTabPageControl9;
        private UltraTabControl tabOSDOverlayProjectbar;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private UltraTabPageControl ultraTabPageControl12;
        private UltraTabPageControl ultraTabPageControl13;
        private UltraTabPageControl ultraTabPageControl14;
        private UltraTabPageControl ultraTabPageControl10;
        private UltraTabControl tabOSDOverlayObjectdata;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage4;
        private UltraTabPageControl ultraTabPageControl15;
        private UltraTabPageControl ultraTabPageControl16;
        private UltraTabPageControl ultraTabPageControl17;
        private UltraTabPageControl ultraTabPageControl11;
        /// <summary>
        /// There are six grids, one for each pair of project bar or object data with the SEC, LAT
        /// or NOD suffix.
        /// </summary>
        private UltraGrid grdOSDOverlayProjectbarSEC;
        private UltraGrid grdOSDOverlayProjectbarLAT;
        private UltraGrid grdOSDOverlayProjectbarNOD;
        private UltraGrid grdOSDOverlayObjectdataSEC;
        private UltraGrid grdOSDOverlayObjectdataLAT;
        private UltraGrid grdOSDOverlayObjectdataNOD;
        /// <summary>
        /// The overlay setting files list sits with the new, copy, import and delete buttons and
        /// the save and cancel panel that act on the overlay settings.
        /// </summary>
        private ListBox lstOSDOverlaySettingFiles;
        private Button cmdOSDOverlaySettingsDelete;
        private Button cmdOSDOverlaySettingsImport;
        private Button cmdOSDOverlaySettingsCopy;
        private Button cmdOSDOverlaySettingsNew;
        private ComboBox setOSDOverlaySettings_ActiveConfig;
        private Label lblOSDOverlaySettings_ActiveConfig;
        private Panel panelOSDOverlaySettingsSaveCancel;
        private Button cmdOSDOverlaySettingsCancel;
        private Button cmdOSDOverlaySettingsSave;
        private UltraButton cmdGroup8;
        private UltraTabPageControl ultraTabPageControl18;
        private UltraGroupBox group0801;
        private Panel panel10;
        /// <summary>
        /// Unlike most setting text boxes here, this password box and the one for the second
        /// connection lack the set prefix.
        /// </summary>
        private TextBox DatabaseConnectionCityWorks_Password;
        private TextBox setDatabaseConnectionCityWorks_User;
        private TextBox setDatabaseConnectionCityWorks_Server;
        private Label lblDatabaseConnectionCityWorks_Password;
        private Label lblDatabaseConnectionCityWorks_User;
        private Label lblDatabaseConnectionCityWorks_Address;
        private CheckBox setDatabaseConnectionsCityWorks_Integrated;
        private Label lblDatabaseConnectionCityWorks_Database;
        private TextBox setDatabaseConnectionCityWorks_Database;
        private Button cmdDatabaseConnectionsCityWorks_Test;
        private GroupBox groupDatabaseConnectionCityWorks_GeoDatabase;
        private Label lblDatabaseConnectionCityWorks_FeatureClass;
        private Label lblDatabaseConnectionCityWorks_GeoDatabase;
        private Button cmdDatabaseConnectionsCityWorks_FeatureClass;
        private TextBox setDatabaseConnectionCityWorks_GeoDatabase;
        private TextBox setDatabaseConnectionCityWorks_FeatureClass;
        private Button cmdDatabaseConnectionsCityWorks_GeoDatabase;
        private UltraGroupBox group0901;
        private Panel panel11;
        private Label lblDatabaseConnectionCiti_DataPath;
        private Label lblDatabaseConnectionCiti_Password;
        private Label lblDatabaseConnectionCiti_User;
        private Label lblDatabaseConnectionCiti_Server;
        private Button cmdDatabaseConnectionsCiti_Test;
        private TextBox setDatabaseConnectionCiti_Dat;
        private TextBox DatabaseConnectionCiti_Password;
        private TextBox setDatabaseConnectionCiti_User;
        private TextBox setDatabaseConnectionCiti_Server;
        private Button cmdDatabaseConnectionsCiti_DataPath;
        private GroupBox groupDatabaseConnectionCityWorks_ExportSettings;
        private UltraLabel lblDatabaseConnectionCityWorks_ExportTemplate;
        private UltraLabel lblDatabaseConnectionCityWorks_ExportOperator;
        private UltraComboEditor setDatabaseConnectionCityWorks_ExportTemplate;
        private UltraComboEditor setDatabaseConnectionCityWorks_ExportOperator;
        private UltraColorPicker setGeneralColors_SelectedRecord;
        private Label lblGeneralColors_SelectedRecord;
        private CheckBox setGeneralSettings_GridShowRowNumbers;
        private UltraButton cmdGroup9;
        private UltraTabPageControl ultraTabPageControl19;
        private CheckBox setGeneralSettings_GridEnterDontMoveToNextField;
        private CheckBox setGeneralSettings_ObsGraphicalClock;
        private UltraTabPageControl ultraTabPageControl20;
        private UltraButton cmdGroup10;
        private UltraGroupBox group1001;
        private WebIntegrationControl webIntegrationControl1;
        private UltraButton cmdGroup11;
        private UltraTabPageControl ultraTabPageControl21;
        private UltraGroupBox group2101;
        private UltraGroupBox group2102;
        private Panel panel12;
        /// <summary>
        /// The combo, its context menu with new, copy and delete items, and the set-default button
        /// form one group for choosing configurations.
        /// </summary>
        private AdvancedCombo comboNCConfig;
        private Label labeNCConfig;
        private ContextMenuStrip contextMenuNCCombo;
        private ToolStripMenuItem MenuItemNCNew;
        private ToolStripMenuItem menuItemNCCopy;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuItemNCDelete;
        private Button buttonNCSetDefault;
        private Panel panel14;
        private AdvancedCombo comboNCClass;
        private Label labelNCClass;
        private UltraGroupBox group2103;
        private TabControl tabControlNC;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private Label label1;
        private AdvancedCombo comboNCAlias;
        private Panel panel13;
        /// <summary>
        /// Each advanced check list on the tab pages is a separate control.
        /// </summary>
        private AdvancedCheckList listNCProject;
        private Button buttonNCObjectAdd;
        private Button buttonNCObjectDelete;
        private Button buttonNCObjectFormat;
        private TextBox textExample;
        private Label label3;
        private AdvancedCheckList listNCSection;
        private AdvancedCheckList listNCLateral;
        private AdvancedCheckList listNCNode;
        private AdvancedCheckList listNCMeta;
        private CheckBox setGeneralSettings_ImportIncompliteProjects;
        private CheckBox setGeneralSettings_DontAutoCreateLaterals;

        #endregion

        #region Construction Finalization

        /// <summary>
        /// Constructor
        /// </summary>
        public SettingsDialog()
        {
            // All construction work goes through Initialize, so the constructor itself adds
            // nothing else.
            Initialize();
        }

        /// <summary>
        /// Execute initialization routine
        /// </summary>
        private void Initialize()
        {
            // This must run first. Every control field above stays null until InitializeComponent
            // creates it, and the steps below use bottomPanel and properties of the base dialog.
            InitializeComponent();

            // The return comes after InitializeComponent, so the controls are still built when
            // DesignMode is true. It skips the runtime steps below, including the access to
            // Super.TheMainForm.
            if (this.DesignMode)
                return;

            // Normalize mouse cursor
            Super.TheMainForm.Cursor = Cursors.WaitCursor;
            // The wait cursor is set on both the main form and this dialog, and nothing in this
            // method sets it back.
            this.Cursor = Cursors.WaitCursor;

            // These two properties come from BaseDialog and hide its top panel and help button for
            // this dialog.
            this.TopPanelVisible = false;
            this.ButtonHelpVisible = false;

            // assign cancel to button, escaping the dialog
            this.CancelButton = this.bottomPanel.CancelButton;

            // Language setup runs before event handlers are attached. Text changes made while
            // filling in labels therefore reach no handlers of this dialog, because none are
            // attached yet.
            this.InitializeLanguage();
            // Handlers are attached last, after every control exists and language setup is done.
            // Any change made to a control after this point can trigger them.
            this.InitializeEventHandlers();

        }



        #endregion
    }
}
