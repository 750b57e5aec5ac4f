using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Einstellungen-Dialog
    /// </summary>
    public partial class SettingsDialog : TORLATIX.Core.UI.BaseDialog
    {
        /// <summary>
        /// Creates every control and suspends layout before configuring them;
        /// InitializeComponentPart2 to Part4 then continue the setup, in order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl12 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grdOSDOverlayProjectbarSEC = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl13 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grdOSDOverlayProjectbarLAT = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl14 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grdOSDOverlayProjectbarNOD = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl15 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grdOSDOverlayObjectdataSEC = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl16 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grdOSDOverlayObjectdataLAT = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl17 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grdOSDOverlayObjectdataNOD = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelOSDOverlaySettingsSaveCancel = new System.Windows.Forms.Panel();
            this.cmdOSDOverlaySettingsCancel = new System.Windows.Forms.Button();
            this.cmdOSDOverlaySettingsSave = new System.Windows.Forms.Button();
            this.setOSDOverlaySettings_ActiveConfig = new System.Windows.Forms.ComboBox();
            this.lblOSDOverlaySettings_ActiveConfig = new System.Windows.Forms.Label();
            this.cmdOSDOverlaySettingsDelete = new System.Windows.Forms.Button();
            this.cmdOSDOverlaySettingsImport = new System.Windows.Forms.Button();
            this.cmdOSDOverlaySettingsCopy = new System.Windows.Forms.Button();
            this.cmdOSDOverlaySettingsNew = new System.Windows.Forms.Button();
            this.lstOSDOverlaySettingFiles = new System.Windows.Forms.ListBox();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabOSDOverlayProjectbar = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabOSDOverlayObjectdata = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage4 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0102 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.setGeneralColors_SelectedRecord = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_SelectedRecord = new System.Windows.Forms.Label();
            this.setGeneralColors_OpenContDefect = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_OpenContDefect = new System.Windows.Forms.Label();
            this.setGeneralColors_Observations = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_Observations = new System.Windows.Forms.Label();
            this.setGeneralColors_Nodes = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_Nodes = new System.Windows.Forms.Label();
            this.setGeneralColors_Laterals = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_Laterals = new System.Windows.Forms.Label();
            this.setGeneralColors_Sections = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_Sections = new System.Windows.Forms.Label();
            this.setGeneralColors_RequiredFields = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_RequiredFields = new System.Windows.Forms.Label();
            this.group0101 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.setGeneralSettings_DontAutoCreateLaterals = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_ImportIncompliteProjects = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_ObsGraphicalClock = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_GridEnterDontMoveToNextField = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_GridShowRowNumbers = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_KeepObsDialogOpenOnSave = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_ObsSaveOSDFirst = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_PauseRecObsEntry = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_OpenLastProject = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_WarnOnCancel = new System.Windows.Forms.CheckBox();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0201 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.setLiveVideo_Autostart = new System.Windows.Forms.CheckBox();
            this.cmdLiveVideo_ConfigDevice = new System.Windows.Forms.Button();
            this.setLiveVideo_UseDevice = new System.Windows.Forms.ListBox();
            this.lblLiveVideo_UseDevice = new System.Windows.Forms.Label();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0302 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.tabOSDOverlaySettings = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.group0301 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.cmdOSD_Settings = new System.Windows.Forms.Button();
            this.cmdOSD_ConfigDeviceEx = new System.Windows.Forms.Button();
            this.cmdOSD_ConfigDevice = new System.Windows.Forms.Button();
            this.cmdOSD_SelectDevice = new System.Windows.Forms.Button();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0401 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.setSpeech_Activate = new System.Windows.Forms.CheckBox();
            this.setSpeech_UseVoice = new System.Windows.Forms.ListBox();
            this.lblSpeech_UseVoice = new System.Windows.Forms.Label();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0501 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.setKeyboardEntryMapping_QuickEditObs = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_QuickEditObs = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_QuickAddObs = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_QuickAddObs = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_Photo = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_Photo = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_StopRec = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_StopRec = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_PauseRec = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_PauseRec = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_StartRec = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_StartRec = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_DeleteRecord = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_DeleteRecord = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_NewRecord = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_NewRecord = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_Cancel = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_Cancel = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_SaveData = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_SaveData = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_EditData = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_EditData = new System.Windows.Forms.Label();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0601 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.gridThematicMapsMapping = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0701 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.setPresets_NewProjectsPublic = new System.Windows.Forms.CheckBox();
            this.setPresets_MetaDatabase = new System.Windows.Forms.ComboBox();
            this.lblPresets_MetaDatabase = new System.Windows.Forms.Label();
            this.setPresets_ProjectsRoot = new System.Windows.Forms.TextBox();
            this.lblPresets_ProjectsRoot = new System.Windows.Forms.Label();
            this.setPresets_Database = new System.Windows.Forms.ComboBox();
            this.lblPresets_Database = new System.Windows.Forms.Label();
            this.setPresets_Template = new System.Windows.Forms.ComboBox();
            this.lblPresets_Template = new System.Windows.Forms.Label();
            this.setPresets_Standard = new System.Windows.Forms.ComboBox();
            this.lblPresets_Standard = new System.Windows.Forms.Label();
            this.setPresets_Language = new System.Windows.Forms.ComboBox();
            this.lblPresets_Language = new System.Windows.Forms.Label();
            this.setPresets_Country = new System.Windows.Forms.ComboBox();
            this.lblPresets_Country = new System.Windows.Forms.Label();
            this.ultraTabPageControl18 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0801 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.groupDatabaseConnectionCityWorks_ExportSettings = new System.Windows.Forms.GroupBox();
            this.lblDatabaseConnectionCityWorks_ExportTemplate = new Infragistics.Win.Misc.UltraLabel();
            this.lblDatabaseConnectionCityWorks_ExportOperator = new Infragistics.Win.Misc.UltraLabel();
            this.setDatabaseConnectionCityWorks_ExportTemplate = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.setDatabaseConnectionCityWorks_ExportOperator = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.groupDatabaseConnectionCityWorks_GeoDatabase = new System.Windows.Forms.GroupBox();
            this.lblDatabaseConnectionCityWorks_FeatureClass = new System.Windows.Forms.Label();
            this.lblDatabaseConnectionCityWorks_GeoDatabase = new System.Windows.Forms.Label();
            this.cmdDatabaseConnectionsCityWorks_FeatureClass = new System.Windows.Forms.Button();
            this.setDatabaseConnectionCityWorks_GeoDatabase = new System.Windows.Forms.TextBox();
            this.setDatabaseConnectionCityWorks_FeatureClass = new System.Windows.Forms.TextBox();
            this.cmdDatabaseConnectionsCityWorks_GeoDatabase = new System.Windows.Forms.Button();
            this.cmdDatabaseConnectionsCityWorks_Test = new System.Windows.Forms.Button();
            this.lblDatabaseConnectionCityWorks_Database = new System.Windows.Forms.Label();
            this.setDatabaseConnectionCityWorks_Database = new System.Windows.Forms.TextBox();
            this.setDatabaseConnectionsCityWorks_Integrated = new System.Windows.Forms.CheckBox();
            this.DatabaseConnectionCityWorks_Password = new System.Windows.Forms.TextBox();
            this.setDatabaseConnectionCityWorks_User = new System.Windows.Forms.TextBox();
            this.setDatabaseConnectionCityWorks_Server = new System.Windows.Forms.TextBox();
            this.lblDatabaseConnectionCityWorks_Password = new System.Windows.Forms.Label();
            this.lblDatabaseConnectionCityWorks_User = new System.Windows.Forms.Label();
            this.lblDatabaseConnectionCityWorks_Address = new System.Windows.Forms.Label();
            this.ultraTabPageControl19 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0901 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.cmdDatabaseConnectionsCiti_DataPath = new System.Windows.Forms.Button();
            this.cmdDatabaseConnectionsCiti_Test = new System.Windows.Forms.Button();
            this.setDatabaseConnectionCiti_Dat = new System.Windows.Forms.TextBox();
            this.DatabaseConnectionCiti_Password = new System.Windows.Forms.TextBox();
            this.setDatabaseConnectionCiti_User = new System.Windows.Forms.TextBox();
            this.setDatabaseConnectionCiti_Server = new System.Windows.Forms.TextBox();
            this.lblDatabaseConnectionCiti_DataPath = new System.Windows.Forms.Label();
            this.lblDatabaseConnectionCiti_Password = new System.Windows.Forms.Label();
            this.lblDatabaseConnectionCiti_User = new System.Windows.Forms.Label();
            this.lblDatabaseConnectionCiti_Server = new System.Windows.Forms.Label();
            this.ultraTabPageControl20 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group1001 = new Infragistics.Win.Misc.UltraGroupBox();
            this.webIntegrationControl1 = new TORLATIX.WinCan.WebIntegration.UI.WebIntegrationControl();
            this.ultraTabPageControl21 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group2103 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel13 = new System.Windows.Forms.Panel();
            this.listNCProject = new TORLATIX.Core.UI.AdvancedCheckList();
            this.listNCSection = new TORLATIX.Core.UI.AdvancedCheckList();
            this.listNCLateral = new TORLATIX.Core.UI.AdvancedCheckList();
            this.listNCNode = new TORLATIX.Core.UI.AdvancedCheckList();
            this.listNCMeta = new TORLATIX.Core.UI.AdvancedCheckList();
            this.buttonNCObjectAdd = new System.Windows.Forms.Button();
            this.buttonNCObjectDelete = new System.Windows.Forms.Button();
            this.buttonNCObjectFormat = new System.Windows.Forms.Button();
            this.textExample = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabControlNC = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.group2102 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel14 = new System.Windows.Forms.Panel();
            this.labelNCClass = new System.Windows.Forms.Label();
            this.comboNCClass = new TORLATIX.Core.UI.AdvancedCombo();
            this.contextMenuNCCombo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemNCNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemNCCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemNCDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.group2101 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel12 = new System.Windows.Forms.Panel();
            this.comboNCAlias = new TORLATIX.Core.UI.AdvancedCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.labeNCConfig = new System.Windows.Forms.Label();
            this.comboNCConfig = new TORLATIX.Core.UI.AdvancedCombo();
            this.buttonNCSetDefault = new System.Windows.Forms.Button();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.groupMain = new Infragistics.Win.Misc.UltraGroupBox();
            this.panelContainerGroupButtons = new System.Windows.Forms.Panel();
            this.cmdGroup11 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup10 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup9 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup8 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup7 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup6 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup5 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup4 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup3 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup2 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup1 = new Infragistics.Win.Misc.UltraButton();
            this.tabMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.ultraTabPageControl12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayProjectbarSEC)).BeginInit();
            this.ultraTabPageControl13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayProjectbarLAT)).BeginInit();
            this.ultraTabPageControl14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayProjectbarNOD)).BeginInit();
            this.ultraTabPageControl15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayObjectdataSEC)).BeginInit();
            this.ultraTabPageControl16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayObjectdataLAT)).BeginInit();
            this.ultraTabPageControl17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayObjectdataNOD)).BeginInit();
            this.ultraTabPageControl8.SuspendLayout();
            this.panelOSDOverlaySettingsSaveCancel.SuspendLayout();
            this.ultraTabPageControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabOSDOverlayProjectbar)).BeginInit();
            this.tabOSDOverlayProjectbar.SuspendLayout();
            this.ultraTabPageControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabOSDOverlayObjectdata)).BeginInit();
            this.tabOSDOverlayObjectdata.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0102)).BeginInit();
            this.group0102.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_SelectedRecord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_OpenContDefect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_Observations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_Nodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_Laterals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_Sections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_RequiredFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.group0101)).BeginInit();
            this.group0101.SuspendLayout();
            this.panel1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0201)).BeginInit();
            this.group0201.SuspendLayout();
            this.panel3.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0302)).BeginInit();
            this.group0302.SuspendLayout();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabOSDOverlaySettings)).BeginInit();
            this.tabOSDOverlaySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0301)).BeginInit();
            this.group0301.SuspendLayout();
            this.panel6.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0401)).BeginInit();
            this.group0401.SuspendLayout();
            this.panel4.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0501)).BeginInit();
            this.group0501.SuspendLayout();
            this.panel5.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0601)).BeginInit();
            this.group0601.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridThematicMapsMapping)).BeginInit();
            this.ultraTabPageControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0701)).BeginInit();
            this.group0701.SuspendLayout();
            this.panel8.SuspendLayout();
            this.ultraTabPageControl18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0801)).BeginInit();
            this.group0801.SuspendLayout();
            this.panel10.SuspendLayout();
            this.groupDatabaseConnectionCityWorks_ExportSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setDatabaseConnectionCityWorks_ExportTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setDatabaseConnectionCityWorks_ExportOperator)).BeginInit();
            this.groupDatabaseConnectionCityWorks_GeoDatabase.SuspendLayout();
            this.ultraTabPageControl19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0901)).BeginInit();
            this.group0901.SuspendLayout();
            this.panel11.SuspendLayout();
            this.ultraTabPageControl20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group1001)).BeginInit();
            this.group1001.SuspendLayout();
            this.ultraTabPageControl21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group2103)).BeginInit();
            this.group2103.SuspendLayout();
            this.panel13.SuspendLayout();
            this.tabControlNC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group2102)).BeginInit();
            this.group2102.SuspendLayout();
            this.panel14.SuspendLayout();
            this.contextMenuNCCombo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group2101)).BeginInit();
            this.group2101.SuspendLayout();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupMain)).BeginInit();
            this.groupMain.SuspendLayout();
            this.panelContainerGroupButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(869, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.splitMain);
            this.midPanel.Size = new System.Drawing.Size(869, 522);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 602);
            this.bottomPanel.Size = new System.Drawing.Size(869, 80);
            // 
            // ultraTabPageControl12
            // 
            this.ultraTabPageControl12.Controls.Add(this.grdOSDOverlayProjectbarSEC);
            this.ultraTabPageControl12.Location = new System.Drawing.Point(1, 22);
            this.ultraTabPageControl12.Name = "ultraTabPageControl12";
            this.ultraTabPageControl12.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl12.Size = new System.Drawing.Size(608, 357);
            // 
            // grdOSDOverlayProjectbarSEC
            // 
            this.grdOSDOverlayProjectbarSEC.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdOSDOverlayProjectbarSEC.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdOSDOverlayProjectbarSEC.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOSDOverlayProjectbarSEC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOSDOverlayProjectbarSEC.Location = new System.Drawing.Point(5, 5);
            this.grdOSDOverlayProjectbarSEC.Name = "grdOSDOverlayProjectbarSEC";
            this.grdOSDOverlayProjectbarSEC.Size = new System.Drawing.Size(598, 347);
            this.grdOSDOverlayProjectbarSEC.TabIndex = 3;
            // 
            // ultraTabPageControl13
            // 
            this.ultraTabPageControl13.Controls.Add(this.grdOSDOverlayProjectbarLAT);
            this.ultraTabPageControl13.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl13.Name = "ultraTabPageControl13";
            this.ultraTabPageControl13.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl13.Size = new System.Drawing.Size(608, 357);
            // 
            // grdOSDOverlayProjectbarLAT
            // 
            this.grdOSDOverlayProjectbarLAT.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdOSDOverlayProjectbarLAT.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdOSDOverlayProjectbarLAT.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOSDOverlayProjectbarLAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOSDOverlayProjectbarLAT.Location = new System.Drawing.Point(5, 5);
            this.grdOSDOverlayProjectbarLAT.Name = "grdOSDOverlayProjectbarLAT";
            this.grdOSDOverlayProjectbarLAT.Size = new System.Drawing.Size(598, 347);
            this.grdOSDOverlayProjectbarLAT.TabIndex = 4;
            // 
            // ultraTabPageControl14
            // 
            this.ultraTabPageControl14.Controls.Add(this.grdOSDOverlayProjectbarNOD);
            this.ultraTabPageControl14.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl14.Name = "ultraTabPageControl14";
            this.ultraTabPageControl14.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl14.Size = new System.Drawing.Size(608, 357);
            // 
            // grdOSDOverlayProjectbarNOD
            // 
            this.grdOSDOverlayProjectbarNOD.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdOSDOverlayProjectbarNOD.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdOSDOverlayProjectbarNOD.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOSDOverlayProjectbarNOD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOSDOverlayProjectbarNOD.Location = new System.Drawing.Point(5, 5);
            this.grdOSDOverlayProjectbarNOD.Name = "grdOSDOverlayProjectbarNOD";
            this.grdOSDOverlayProjectbarNOD.Size = new System.Drawing.Size(598, 347);
            this.grdOSDOverlayProjectbarNOD.TabIndex = 5;
            // 
            // ultraTabPageControl15
            // 
            this.ultraTabPageControl15.Controls.Add(this.grdOSDOverlayObjectdataSEC);
            this.ultraTabPageControl15.Location = new System.Drawing.Point(1, 22);
            this.ultraTabPageControl15.Name = "ultraTabPageControl15";
            this.ultraTabPageControl15.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl15.Size = new System.Drawing.Size(608, 357);
            // 
            // grdOSDOverlayObjectdataSEC
            // 
            this.grdOSDOverlayObjectdataSEC.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdOSDOverlayObjectdataSEC.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdOSDOverlayObjectdataSEC.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOSDOverlayObjectdataSEC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOSDOverlayObjectdataSEC.Location = new System.Drawing.Point(5, 5);
            this.grdOSDOverlayObjectdataSEC.Name = "grdOSDOverlayObjectdataSEC";
            this.grdOSDOverlayObjectdataSEC.Size = new System.Drawing.Size(598, 347);
            this.grdOSDOverlayObjectdataSEC.TabIndex = 1;
            // 
            // ultraTabPageControl16
            // 
            this.ultraTabPageControl16.Controls.Add(this.grdOSDOverlayObjectdataLAT);
            this.ultraTabPageControl16.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl16.Name = "ultraTabPageControl16";
            this.ultraTabPageControl16.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl16.Size = new System.Drawing.Size(608, 357);
            // 
            // grdOSDOverlayObjectdataLAT
            // 
            this.grdOSDOverlayObjectdataLAT.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdOSDOverlayObjectdataLAT.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdOSDOverlayObjectdataLAT.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOSDOverlayObjectdataLAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOSDOverlayObjectdataLAT.Location = new System.Drawing.Point(5, 5);
            this.grdOSDOverlayObjectdataLAT.Name = "grdOSDOverlayObjectdataLAT";
            this.grdOSDOverlayObjectdataLAT.Size = new System.Drawing.Size(598, 347);
            this.grdOSDOverlayObjectdataLAT.TabIndex = 2;
            // 
            // ultraTabPageControl17
            // 
            this.ultraTabPageControl17.Controls.Add(this.grdOSDOverlayObjectdataNOD);
            this.ultraTabPageControl17.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl17.Name = "ultraTabPageControl17";
            this.ultraTabPageControl17.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl17.Size = new System.Drawing.Size(608, 357);
            // 
            // grdOSDOverlayObjectdataNOD
            // 
            this.grdOSDOverlayObjectdataNOD.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdOSDOverlayObjectdataNOD.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdOSDOverlayObjectdataNOD.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOSDOverlayObjectdataNOD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOSDOverlayObjectdataNOD.Location = new System.Drawing.Point(5, 5);
            this.grdOSDOverlayObjectdataNOD.Name = "grdOSDOverlayObjectdataNOD";
            this.grdOSDOverlayObjectdataNOD.Size = new System.Drawing.Size(598, 347);
            this.grdOSDOverlayObjectdataNOD.TabIndex = 2;
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.panelOSDOverlaySettingsSaveCancel);
            this.ultraTabPageControl8.Controls.Add(this.setOSDOverlaySettings_ActiveConfig);
            this.ultraTabPageControl8.Controls.Add(this.lblOSDOverlaySettings_ActiveConfig);
            this.ultraTabPageControl8.Controls.Add(this.cmdOSDOverlaySettingsDelete);
            this.ultraTabPageControl8.Controls.Add(this.cmdOSDOverlaySettingsImport);
            this.ultraTabPageControl8.Controls.Add(this.cmdOSDOverlaySettingsCopy);
            this.ultraTabPageControl8.Controls.Add(this.cmdOSDOverlaySettingsNew);
            this.ultraTabPageControl8.Controls.Add(this.lstOSDOverlaySettingFiles);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(1, 22);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl8.Size = new System.Drawing.Size(620, 390);
            // 
            // panelOSDOverlaySettingsSaveCancel
            // 
            this.panelOSDOverlaySettingsSaveCancel.BackColor = System.Drawing.Color.Transparent;
            this.panelOSDOverlaySettingsSaveCancel.Controls.Add(this.cmdOSDOverlaySettingsCancel);
            this.panelOSDOverlaySettingsSaveCancel.Controls.Add(this.cmdOSDOverlaySettingsSave);
            this.panelOSDOverlaySettingsSaveCancel.Location = new System.Drawing.Point(316, 192);
            this.panelOSDOverlaySettingsSaveCancel.Name = "panelOSDOverlaySettingsSaveCancel";
            this.panelOSDOverlaySettingsSaveCancel.Size = new System.Drawing.Size(208, 264);
            this.panelOSDOverlaySettingsSaveCancel.TabIndex = 40;
            this.panelOSDOverlaySettingsSaveCancel.Visible = false;
            // 
            // cmdOSDOverlaySettingsCancel
            // 
            this.cmdOSDOverlaySettingsCancel.Location = new System.Drawing.Point(0, 36);
            this.cmdOSDOverlaySettingsCancel.Name = "cmdOSDOverlaySettingsCancel";
            this.cmdOSDOverlaySettingsCancel.Size = new System.Drawing.Size(152, 36);
            this.cmdOSDOverlaySettingsCancel.TabIndex = 41;
            this.cmdOSDOverlaySettingsCancel.Text = "Abbrechen";
            this.cmdOSDOverlaySettingsCancel.UseVisualStyleBackColor = true;
            this.cmdOSDOverlaySettingsCancel.Click += new System.EventHandler(this.cmdOSDOverlaySettingsCancel_Click);
            // 
            // cmdOSDOverlaySettingsSave
            // 
            this.cmdOSDOverlaySettingsSave.Location = new System.Drawing.Point(0, 0);
            this.cmdOSDOverlaySettingsSave.Name = "cmdOSDOverlaySettingsSave";
            this.cmdOSDOverlaySettingsSave.Size = new System.Drawing.Size(152, 36);
            this.cmdOSDOverlaySettingsSave.TabIndex = 40;
            this.cmdOSDOverlaySettingsSave.Text = "Speichern";
            this.cmdOSDOverlaySettingsSave.UseVisualStyleBackColor = true;
            this.cmdOSDOverlaySettingsSave.Click += new System.EventHandler(this.cmdOSDOverlaySettingsSave_Click);
            // 
            // setOSDOverlaySettings_ActiveConfig
            // 
            this.setOSDOverlaySettings_ActiveConfig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setOSDOverlaySettings_ActiveConfig.FormattingEnabled = true;
            this.setOSDOverlaySettings_ActiveConfig.Location = new System.Drawing.Point(208, 8);
            this.setOSDOverlaySettings_ActiveConfig.Name = "setOSDOverlaySettings_ActiveConfig";
            this.setOSDOverlaySettings_ActiveConfig.Size = new System.Drawing.Size(396, 21);
            this.setOSDOverlaySettings_ActiveConfig.TabIndex = 37;
            // 
            // lblOSDOverlaySettings_ActiveConfig
            // 
            this.lblOSDOverlaySettings_ActiveConfig.AutoSize = true;
            this.lblOSDOverlaySettings_ActiveConfig.Location = new System.Drawing.Point(12, 12);
            this.lblOSDOverlaySettings_ActiveConfig.Name = "lblOSDOverlaySettings_ActiveConfig";
            this.lblOSDOverlaySettings_ActiveConfig.Size = new System.Drawing.Size(137, 13);
            this.lblOSDOverlaySettings_ActiveConfig.TabIndex = 36;
            this.lblOSDOverlaySettings_ActiveConfig.Text = "Im Menü anzuzeigende Datei:";
            // 
            // cmdOSDOverlaySettingsDelete
            // 
            this.cmdOSDOverlaySettingsDelete.Location = new System.Drawing.Point(316, 148);
            this.cmdOSDOverlaySettingsDelete.Name = "cmdOSDOverlaySettingsDelete";
            this.cmdOSDOverlaySettingsDelete.Size = new System.Drawing.Size(152, 36);
            this.cmdOSDOverlaySettingsDelete.TabIndex = 7;
            this.cmdOSDOverlaySettingsDelete.Text = "Löschen";
            this.cmdOSDOverlaySettingsDelete.UseVisualStyleBackColor = true;
            this.cmdOSDOverlaySettingsDelete.Click += new System.EventHandler(this.cmdOSDOverlaySettingsDelete_Click);
            // 
            // cmdOSDOverlaySettingsImport
            // 
            this.cmdOSDOverlaySettingsImport.Location = new System.Drawing.Point(316, 112);
            this.cmdOSDOverlaySettingsImport.Name = "cmdOSDOverlaySettingsImport";
            this.cmdOSDOverlaySettingsImport.Size = new System.Drawing.Size(152, 36);
            this.cmdOSDOverlaySettingsImport.TabIndex = 6;
            this.cmdOSDOverlaySettingsImport.Text = "Importieren";
            this.cmdOSDOverlaySettingsImport.UseVisualStyleBackColor = true;
            this.cmdOSDOverlaySettingsImport.Click += new System.EventHandler(this.cmdOSDOverlaySettingsImport_Click);
            // 
            // cmdOSDOverlaySettingsCopy
            // 
            this.cmdOSDOverlaySettingsCopy.Location = new System.Drawing.Point(316, 76);
            this.cmdOSDOverlaySettingsCopy.Name = "cmdOSDOverlaySettingsCopy";
            this.cmdOSDOverlaySettingsCopy.Size = new System.Drawing.Size(152, 36);
            this.cmdOSDOverlaySettingsCopy.TabIndex = 5;
            this.cmdOSDOverlaySettingsCopy.Text = "Kopieren";
            this.cmdOSDOverlaySettingsCopy.UseVisualStyleBackColor = true;
            this.cmdOSDOverlaySettingsCopy.Click += new System.EventHandler(this.cmdOSDOverlaySettingsCopy_Click);
            // 
            // cmdOSDOverlaySettingsNew
            // 
            this.cmdOSDOverlaySettingsNew.Location = new System.Drawing.Point(316, 40);
            this.cmdOSDOverlaySettingsNew.Name = "cmdOSDOverlaySettingsNew";
            this.cmdOSDOverlaySettingsNew.Size = new System.Drawing.Size(152, 36);
            this.cmdOSDOverlaySettingsNew.TabIndex = 4;
            this.cmdOSDOverlaySettingsNew.Text = "Neu";
            this.cmdOSDOverlaySettingsNew.UseVisualStyleBackColor = true;
            this.cmdOSDOverlaySettingsNew.Click += new System.EventHandler(this.cmdOSDOverlaySettingsNew_Click);
            // 
            // lstOSDOverlaySettingFiles
            // 
            this.lstOSDOverlaySettingFiles.FormattingEnabled = true;
            this.lstOSDOverlaySettingFiles.Location = new System.Drawing.Point(8, 40);
            this.lstOSDOverlaySettingFiles.Name = "lstOSDOverlaySettingFiles";
            this.lstOSDOverlaySettingFiles.Size = new System.Drawing.Size(300, 316);
            this.lstOSDOverlaySettingFiles.TabIndex = 0;
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.tabOSDOverlayProjectbar);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl9.Size = new System.Drawing.Size(620, 390);
            // 
            // tabOSDOverlayProjectbar
            // 
            this.tabOSDOverlayProjectbar.Controls.Add(this.ultraTabSharedControlsPage3);
            this.tabOSDOverlayProjectbar.Controls.Add(this.ultraTabPageControl12);
            this.tabOSDOverlayProjectbar.Controls.Add(this.ultraTabPageControl13);
            this.tabOSDOverlayProjectbar.Controls.Add(this.ultraTabPageControl14);
            this.tabOSDOverlayProjectbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabOSDOverlayProjectbar.Location = new System.Drawing.Point(5, 5);
            this.tabOSDOverlayProjectbar.Name = "tabOSDOverlayProjectbar";
            this.tabOSDOverlayProjectbar.SharedControlsPage = this.ultraTabSharedControlsPage3;
            this.tabOSDOverlayProjectbar.Size = new System.Drawing.Size(610, 380);
            this.tabOSDOverlayProjectbar.TabIndex = 0;
            ultraTab2.Key = "Sections";
            ultraTab2.TabPage = this.ultraTabPageControl12;
            ultraTab2.Text = "Haltungen";
            ultraTab3.Key = "Laterals";
            ultraTab3.TabPage = this.ultraTabPageControl13;
            ultraTab3.Text = "Anschlüsse";
            ultraTab4.Key = "Nodes";
            ultraTab4.TabPage = this.ultraTabPageControl14;
            ultraTab4.Text = "Inspektionspunkte";
            this.tabOSDOverlayProjectbar.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab2,
            ultraTab3,
            ultraTab4});
            this.tabOSDOverlayProjectbar.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage3
            // 
            this.ultraTabSharedControlsPage3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
            this.ultraTabSharedControlsPage3.Size = new System.Drawing.Size(608, 357);
            // 
            // ultraTabPageControl10
            // 
            this.ultraTabPageControl10.Controls.Add(this.tabOSDOverlayObjectdata);
            this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl10.Name = "ultraTabPageControl10";
            this.ultraTabPageControl10.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl10.Size = new System.Drawing.Size(620, 390);
            // 
            // tabOSDOverlayObjectdata
            // 
            this.tabOSDOverlayObjectdata.Controls.Add(this.ultraTabSharedControlsPage4);
            this.tabOSDOverlayObjectdata.Controls.Add(this.ultraTabPageControl15);
            this.tabOSDOverlayObjectdata.Controls.Add(this.ultraTabPageControl16);
            this.tabOSDOverlayObjectdata.Controls.Add(this.ultraTabPageControl17);
            this.tabOSDOverlayObjectdata.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabOSDOverlayObjectdata.Location = new System.Drawing.Point(5, 5);
            this.tabOSDOverlayObjectdata.Name = "tabOSDOverlayObjectdata";
            this.tabOSDOverlayObjectdata.SharedControlsPage = this.ultraTabSharedControlsPage4;
            this.tabOSDOverlayObjectdata.Size = new System.Drawing.Size(610, 380);
            this.tabOSDOverlayObjectdata.TabIndex = 1;
            ultraTab5.Key = "Sections";
            ultraTab5.TabPage = this.ultraTabPageControl15;
            ultraTab5.Text = "Haltungen";
            ultraTab6.Key = "Laterals";
            ultraTab6.TabPage = this.ultraTabPageControl16;
            ultraTab6.Text = "Anschlüsse";
            ultraTab7.Key = "Nodes";
            ultraTab7.TabPage = this.ultraTabPageControl17;
            ultraTab7.Text = "Inspektionspunkte";
            this.tabOSDOverlayObjectdata.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab5,
            ultraTab6,
            ultraTab7});
            this.tabOSDOverlayObjectdata.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage4
            // 
            this.ultraTabSharedControlsPage4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage4.Name = "ultraTabSharedControlsPage4";
            this.ultraTabSharedControlsPage4.Size = new System.Drawing.Size(608, 357);
            // 
            // ultraTabPageControl11
            // 
            this.ultraTabPageControl11.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl11.Name = "ultraTabPageControl11";
            this.ultraTabPageControl11.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl11.Size = new System.Drawing.Size(620, 390);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.group0102);
            this.ultraTabPageControl1.Controls.Add(this.group0101);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(638, 514);
            // 
            // group0102
            // 
            this.group0102.Controls.Add(this.panel2);
            this.group0102.Dock = System.Windows.Forms.DockStyle.Top;
            this.group0102.Location = new System.Drawing.Point(0, 240);
            this.group0102.Name = "group0102";
            this.group0102.Size = new System.Drawing.Size(638, 224);
            this.group0102.TabIndex = 1;
            this.group0102.Text = "Farbeinstellungen";
            this.group0102.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.setGeneralColors_SelectedRecord);
            this.panel2.Controls.Add(this.lblGeneralColors_SelectedRecord);
            this.panel2.Controls.Add(this.setGeneralColors_OpenContDefect);
            this.panel2.Controls.Add(this.lblGeneralColors_OpenContDefect);
            this.panel2.Controls.Add(this.setGeneralColors_Observations);
            this.panel2.Controls.Add(this.lblGeneralColors_Observations);
            this.panel2.Controls.Add(this.setGeneralColors_Nodes);
            this.panel2.Controls.Add(this.lblGeneralColors_Nodes);
            this.panel2.Controls.Add(this.setGeneralColors_Laterals);
            this.panel2.Controls.Add(this.lblGeneralColors_Laterals);
            this.panel2.Controls.Add(this.setGeneralColors_Sections);
            this.panel2.Controls.Add(this.lblGeneralColors_Sections);
            this.panel2.Controls.Add(this.setGeneralColors_RequiredFields);
            this.panel2.Controls.Add(this.lblGeneralColors_RequiredFields);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(632, 205);
            this.panel2.TabIndex = 0;
            // 
            // setGeneralColors_SelectedRecord
            // 
            this.setGeneralColors_SelectedRecord.Location = new System.Drawing.Point(220, 176);
            this.setGeneralColors_SelectedRecord.Name = "setGeneralColors_SelectedRecord";
            this.setGeneralColors_SelectedRecord.Size = new System.Drawing.Size(200, 21);
            this.setGeneralColors_SelectedRecord.TabIndex = 13;
            this.setGeneralColors_SelectedRecord.Text = "Gelb";
            // 
            // lblGeneralColors_SelectedRecord
            // 
            this.lblGeneralColors_SelectedRecord.AutoSize = true;
            this.lblGeneralColors_SelectedRecord.Location = new System.Drawing.Point(12, 180);
            this.lblGeneralColors_SelectedRecord.Name = "lblGeneralColors_SelectedRecord";
            this.lblGeneralColors_SelectedRecord.Size = new System.Drawing.Size(86, 13);
            this.lblGeneralColors_SelectedRecord.TabIndex = 12;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }
    }
}
