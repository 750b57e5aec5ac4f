using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Net;
using TORLATIX.WinCan;
using static TORLATIX.WinCan.Common;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.App.WinCan.VX
{
    partial class MainForm
    {
        /// <summary>
        /// The main window: ribbon (tlbrManager) on top, module bar (tlbrModules) on the left, the
        /// document tab strip (tabDocument) over the MDI area, the status bar at the bottom. The
        /// ribbon tabs Projects, Tools, Edit Windows, Statistics and Moduli are added at run time
        /// (InitializeMainMenu); the tools made here are those tlbrManager_ToolClick and the
        /// filter and layout code look up by key.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlbrManager = new UltraToolbarsManager(this.components);
            this._MainForm_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            this._MainForm_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            this._MainForm_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            this._MainForm_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this.barStatus = new UltraStatusBar();
            this.tlbrModules = new UltraExplorerBar();
            this.splitter1 = new Splitter();
            this.pnlDocFunctions = new UltraPanel();
            this.lblModuleItem = new UltraLabel();
            this.tabDocument = new UltraTabControl();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new UltraTabPageControl();
            this.ultraTabPageControl2 = new UltraTabPageControl();
            this.ultraTabPageControl3 = new UltraTabPageControl();
            this.ultraTabPageControl4 = new UltraTabPageControl();
            this.ultraTabPageControl5 = new UltraTabPageControl();
            this.mqtimer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tlbrManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabDocument)).BeginInit();
            this.pnlDocFunctions.ClientArea.SuspendLayout();
            this.pnlDocFunctions.SuspendLayout();
            this.SuspendLayout();
            //
            // tlbrManager
            //
            this.tlbrManager.Style = ToolbarStyle.Office2010;
            this.tlbrManager.Ribbon.Visible = true;
            this.tlbrManager.Ribbon.FileMenuStyle = FileMenuStyle.ApplicationMenu2010;
            this.tlbrManager.ToolClick += new ToolClickEventHandler(this.tlbrManager_ToolClick);
            InitializeRibbonTools();
            //
            // dock areas of the toolbars manager
            //
            this._MainForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.tlbrManager;
            this._MainForm_Toolbars_Dock_Area_Left.DockedPosition = DockStyle.Left;
            this._MainForm_Toolbars_Dock_Area_Left.Name = "_MainForm_Toolbars_Dock_Area_Left";
            this._MainForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.tlbrManager;
            this._MainForm_Toolbars_Dock_Area_Right.DockedPosition = DockStyle.Right;
            this._MainForm_Toolbars_Dock_Area_Right.Name = "_MainForm_Toolbars_Dock_Area_Right";
            this._MainForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.tlbrManager;
            this._MainForm_Toolbars_Dock_Area_Bottom.DockedPosition = DockStyle.Bottom;
            this._MainForm_Toolbars_Dock_Area_Bottom.Name = "_MainForm_Toolbars_Dock_Area_Bottom";
            this._MainForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.tlbrManager;
            this._MainForm_Toolbars_Dock_Area_Top.DockedPosition = DockStyle.Top;
            this._MainForm_Toolbars_Dock_Area_Top.Name = "_MainForm_Toolbars_Dock_Area_Top";
            //
            // barStatus
            //
            this.barStatus.Dock = DockStyle.Bottom;
            this.barStatus.Name = "barStatus";
            foreach (string key in new[] { "pnlInfo1", "License", "WorkingDir", "pnlInfo3", Txt.VX(104174), "sbProgressStepCount", "sbProgressVersion" })
                this.barStatus.Panels.Add(key).SizingMode = PanelSizing.Automatic;
            this.barStatus.Panels["pnlInfo1"].SizingMode = PanelSizing.Spring;
            this.barStatus.Panels.Add("Progress", PanelStyle.Progress).Width = 150;
            //
            // tlbrModules
            //
            this.tlbrModules.Dock = DockStyle.Left;
            this.tlbrModules.Name = "tlbrModules";
            this.tlbrModules.Style = UltraExplorerBarStyle.OutlookNavigationPane;
            this.tlbrModules.Width = 220;
            this.tlbrModules.Groups.Add("EXPLORER", "Explorer").Items.Add("VXViewer", "VX Viewer");
            this.tlbrModules.Groups.Add("ProjectGroup", "Projects");
            this.tlbrModules.Groups.Add("MapExplorerGroup", "Map Explorer");
            this.tlbrModules.Groups.Add("WINCANANALYST", "Analyst");
            this.tlbrModules.Groups.Add("UserAdminGroup", "User Administration");
            foreach (string key in new[] { Query.TOOLBR_MODULES_KEY_PROJECTS, Query.TOOLBR_MODULES_KEY_DATA, Query.TOOLBR_MODULES_KEY_ADMINISTRATION, Query.TOOLBR_MODULES_KEY_ANALYSIS, Query.TOOLBR_MODULES_KEY_LAYOUT })
                if (!this.tlbrModules.Groups.Exists(key))
                    this.tlbrModules.Groups.Add(key);
            //
            // splitter1
            //
            this.splitter1.Dock = DockStyle.Left;
            this.splitter1.Name = "splitter1";
            this.splitter1.Width = 4;
            //
            // lblModuleItem
            //
            this.lblModuleItem.Dock = DockStyle.Left;
            this.lblModuleItem.Name = "lblModuleItem";
            this.lblModuleItem.Width = 8;
            //
            // tabDocument
            //
            this.tabDocument.Dock = DockStyle.Fill;
            this.tabDocument.Name = "tabDocument";
            this.tabDocument.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabDocument.Controls.Add(this.ultraTabSharedControlsPage1);
            string[] tabKeys = { "tab0", "Start", "OpenProject", "ProjectBrowser",
                Properties.Resources.VXMAINTABTAG_PROJECTS, Properties.Resources.VXMAINTABTAG_SECTIONS,
                Properties.Resources.VXMAINTABTAG_LATERALSSTREAMS, Properties.Resources.VXMAINTABTAG_NODES,
                "EVALUATION", "ANALYSIS", "ANALYSIS3D", "UNFOLDING" };
            string[] tabTexts = { "Start", "Start", "Open Project", "Project", "Project", "Sections",
                "Laterals", "Manholes", "Evaluation", "Analysis", "3D Analysis", "Unfolding" };
            UltraTabPageControl[] pages = { this.ultraTabPageControl1, this.ultraTabPageControl2, this.ultraTabPageControl3, this.ultraTabPageControl4, this.ultraTabPageControl5 };
            for (int i = 0; i < tabKeys.Length; i++)
            {
                UltraTab tab = new UltraTab(tabKeys[i], tabTexts[i]);
                if (i < pages.Length) tab.TabPage = pages[i];
                this.tabDocument.Tabs.Add(tab);
            }
            this.tabDocument.Tabs["OpenProject"].Visible = false;
            //
            // pnlDocFunctions
            //
            this.pnlDocFunctions.ClientArea.Controls.Add(this.tabDocument);
            this.pnlDocFunctions.ClientArea.Controls.Add(this.lblModuleItem);
            this.pnlDocFunctions.Dock = DockStyle.Top;
            this.pnlDocFunctions.Height = 28;
            this.pnlDocFunctions.Name = "pnlDocFunctions";
            //
            // mqtimer1
            //
            this.mqtimer1.Interval = 1000;
            this.mqtimer1.Tick += new EventHandler(this.mqtimer1_Tick);
            //
            // MainForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1200, 800);
            this.IsMdiContainer = true;
            this.Controls.Add(this.pnlDocFunctions);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tlbrModules);
            this.Controls.Add(this.barStatus);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Top);
            // Docked last, so the ribbon spans the whole width above the other docked controls.
            this.tlbrManager.DockWithinContainer = this;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "VX";
            ((System.ComponentModel.ISupportInitialize)(this.tlbrManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabDocument)).EndInit();
            this.pnlDocFunctions.ClientArea.ResumeLayout(false);
            this.pnlDocFunctions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The designer's ribbon: tab "rbMVP" with a group per kind of job, the analysis tab
        /// (selected on ACTIVATE_MODULE_ANALYSIS) and tab "VXFilterTab".
        /// Transfer, SettingsDialog and Close are in the application menu (InitializeMenuGlobal).
        /// </summary>
        private void InitializeRibbonTools()
        {
            RibbonTab home = this.tlbrManager.Ribbon.Tabs.Add("rbMVP", "Start");
            AddRibbonGroup(home, "rbProject", "Project",
                new ButtonTool("CreateProject"), new ButtonTool("OpenProject"), new ButtonTool("SelectProject"),
                new ButtonTool("ProjectRefresh"), new ButtonTool("MetaEditor"), new ButtonTool(CommandConstants.CMD_DATA_PROJECTPROPERTIES),
                new ButtonTool("het_Tool"));
            AddRibbonGroup(home, "rbData", "Data",
                new ButtonTool("Import"), new ButtonTool("Export"), new ButtonTool("Merge"), new ButtonTool("Convert"),
                new ButtonTool("SFImport"), new ButtonTool("HTMLExport"), new ButtonTool("Media"), new ButtonTool("Validation"),
                new ButtonTool("LateralCreate"), new ButtonTool("ShowSelection"));
            AddRibbonGroup(home, "rbDocuments", "Documents",
                new ButtonTool("DocCenter"), new ButtonTool("DocSearch"), new ButtonTool("RDesigner"),
                new ButtonTool(CommandConstants.CMD_MAIN_PRINT), new ButtonTool(CommandConstants.CMD_MAIN_PRINTPREVIEW),
                new ButtonTool(CommandConstants.CMD_CONFIG_REPORTING));
            AddRibbonGroup(home, "rbFilter", "Filter",
                new StateButtonTool(VXActions.ApplyFilter), new StateButtonTool(VXActions.ApplyFilterToMasterData),
                new LabelTool(VXActions.NameOfUserDefinedFilter), new ComboBoxTool(VXActions.AvailableUserDefindedFilters),
                new ComboBoxTool(VXActions.FilterValues), new ButtonTool(VXActions.EditUserFilter),
                new ButtonTool("CreateUserFilterColor"), new ButtonTool("CreateUserFilterPeak"),
                new ButtonTool("ChooseFilter"), new ButtonTool("Filter"));
            // The predefined filters that "Filter" (ApplyFilter) applies by name once a value is chosen: choosing one lists
            // the values its options query finds in the open project.
            var predefined = (ComboBoxTool)this.tlbrManager.Tools[VXActions.AvailableUserDefindedFilters];
            foreach (var q in TORLATIX.Core.VX.LOGIC.VXFilter.VXFilter.Instance.Queries.Where(IsPredefinedFilter)) predefined.ValueList.ValueListItems.Add(q.Name, q.Name);
            predefined.ToolValueChanged += (s, e) =>
            {
                var values = (ComboBoxTool)this.tlbrManager.Tools[VXActions.FilterValues];
                values.ValueList.ValueListItems.Clear();
                var query = TORLATIX.Core.VX.LOGIC.VXFilter.VXFilter.Instance.Queries.FirstOrDefault(q => q.Name == predefined.Value as string);
                if (query != null && WCProject.CurrentProject != null)
                    foreach (string v in TORLATIX.Core.VX.LOGIC.VXFilter.VXFilter.Instance.GetOptionsForFilter(query, (int)WCProject.CurrentProject.UserDatabase.GetDatabaseType()).Select(GetPairValue))
                        values.ValueList.ValueListItems.Add(v, v);
            };
            AddRibbonGroup(home, "rbLayout", "Layout",
                new ComboBoxTool("LAYOUTPROFILES") { Value = "" }, new ButtonTool("CreateProfile"), new ButtonTool(VXActions.ButtonSaveProfile),
                new ButtonTool(VXActions.ButtonActivateProfile), new ButtonTool("DeleteProfile"),
                new ButtonTool("AddLayout"), new ButtonTool("DeleteLayout"));
            AddRibbonGroup(home, "rbAdministration", "Administration",
                new ButtonTool("Login"), new ButtonTool("UserManager"), new ButtonTool("DirectoryManager"));

            RibbonTab analysis = this.tlbrManager.Ribbon.Tabs.Add(Query.TOOLBR_MODULES_KEY_ANALYSIS, "Analysis");
            AddRibbonGroup(analysis, "rbModules", "Modules",
                new ButtonTool("LaserScan"), new ButtonTool("ScanEx"), new ButtonTool("Unfolding"), new ButtonTool("Inclination"),
                new ButtonTool("WinCanMap"), new ButtonTool("CreateMap"), new ButtonTool("WinCan3D"), new ButtonTool("ML_Connect"));
            AddRibbonGroup(analysis, "rbCatalogs", "Catalogs",
                new ButtonTool("CatalogEditor"), new ButtonTool("TemplateEditor"), new ButtonTool("Scoring"));

            // The application menu's designer tools that stay usable while the ribbon is disabled (DISABLE_END_APPLICATION).
            foreach (string key in new[] { "End", "Options", "Help" })
            {
                this.tlbrManager.Tools.Add(new ButtonTool(key) { SharedProps = { Caption = key } });
                this.tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools.AddTool(key);
            }

            RibbonTab filter = this.tlbrManager.Ribbon.Tabs.Add("VXFilterTab", "Filter");
            AddRibbonGroup(filter, "VXFilterGroup", "Filter",
                new ComboBoxTool("VXFilterList"), new ComboBoxTool("VXFilterOptions"));
        }

        private void AddRibbonGroup(RibbonTab tab, string key, string caption, params ToolBase[] tools)
        {
            RibbonGroup group = new RibbonGroup(key, caption);
            tab.Groups.Add(group);
            foreach (ToolBase tool in tools)
            {
                if (tool.SharedProps.Caption == null)
                    tool.SharedProps.Caption = System.Text.RegularExpressions.Regex.Replace(tool.Key.Replace('_', ' '), "(?<=[a-z])(?=[A-Z])", " ");
                this.tlbrManager.Tools.Add(tool);
                group.Tools.AddTool(tool.Key);
            }
        }
    }
}
