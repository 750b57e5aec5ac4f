/*
 * Builds the ribbon groups and buttons for the VX extension modules, and keeps the two filter
 * combo boxes on the "VXFilterTab" ribbon tab in step with the shared VXFilter instance. A set of
 * small factory methods creates each kind of toolbar tool. Each one sets a caption, falling back
 * to the key when none is given, and registers the tool with the toolbars manager, which must
 * happen before a ribbon group can add the tool by key. UpdateFilterOptions refills the options
 * combo for the filter chosen in the filter list, but only when the open project or its default
 * template has changed, unless a refresh is forced. UpdateFilterQueryValues then hands the chosen
 * filter and option to VXFilter.UpdateFilter. Both filter methods find their tools through the
 * fixed keys "VXFilterTab", "VXFilterGroup", "VXFilterList" and "VXFilterOptions".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.Core;
using TORLATIX.Core.UI.RESOURCEPOOL;
using TORLATIX.Core.VX.LOGIC.VXFilter;
using TORLATIX.WinCan;
using WCApplication = TORLATIX.WinCan.Common.Application;

namespace TORLATIX.App.WinCan.VX
{
    public partial class MainForm : Form
    {
        #region Functions

        /// <summary>
        /// Adds four groups to the given tab in this order: VZ, data, data exchange import and scan
        /// explorer. Each button comes from CreateMenuButton and is already in tlbrManager.Tools,
        /// so AddTool(key) puts an instance of that shared tool into the group.
        /// PreferredSizeOnRibbon is then set on the group's instance, reached through
        /// rgr.Tools[key], and not on the shared tool.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeMenuExtModules(RibbonTab tab)
        {
            #region Creating of Action-Menu: Funktion VZ_und_Schadens_Erfassung - New
            // Group keys such as "rgrVZ" are how the tab's Groups collection tells the groups
            // apart.
            RibbonGroup rgrVZ = new RibbonGroup("rgrVZ");
            rgrVZ.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "ribbon_group_VZ", "VZ");
            tab.Groups.Add(rgrVZ);

            ButtonTool tlStartScanVZ = CreateMenuButton(tlbrManager, "seStartScanVZ",
                Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "Dynamische_VZ", "Dynamische VZ"));
            tlStartScanVZ.CustomizedImage = ImageResources.VXRibbonIcon32x32("WinCanVX_ANY");

            tlStartScanVZ.Tag = "VALUE::tlStartScanVZ";
            // The key passed here must belong to a tool already registered with tlbrManager, which
            // CreateMenuButton did just above.
            rgrVZ.Tools.AddTool(tlStartScanVZ.Key);
            rgrVZ.Tools[tlStartScanVZ.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            rgrVZ.Tools[tlStartScanVZ.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            ButtonTool tlStartScanVZStatic = CreateMenuButton(tlbrManager, "tlStartScanVZStatic",
                Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "statische_VZ", "Statische VZ"));
            tlStartScanVZStatic.CustomizedImage = ImageResources.VXRibbonIcon32x32("WinCanVX_ANY");
            tlStartScanVZStatic.Tag = "VALUE::tlStartScanVZStatic";
            rgrVZ.Tools.AddTool(tlStartScanVZStatic.Key);
            rgrVZ.Tools[tlStartScanVZStatic.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            #endregion

            #region Creating of Action-Menu: Funktion Data - New
            // This group holds two buttons; a third tool built below is registered with the
            // manager but not added to it.
            RibbonGroup rgrData = new RibbonGroup("rgrData");
            rgrData.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "ribbon_group_Data", "WinCan Firebird Connector");
            tab.Groups.Add(rgrData);

            ButtonTool tlFirebird = CreateMenuButton(tlbrManager, "tlFirebird",
                Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "Firebird", "Firebird"));
            tlFirebird.CustomizedImage = ImageResources.WinCanIcon32x32("WinCanVX_ANY.png");
            tlFirebird.Tag = "VALUE::tlFirebird";
            rgrData.Tools.AddTool(tlFirebird.Key);
            rgrData.Tools[tlFirebird.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            ButtonTool tlWinCanExe = CreateMenuButton(tlbrManager, "tlWinCanExe",
                Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "WinCanEXE", "WinCan.EXE"));
            tlWinCanExe.Tag = "VALUE::tlFirebird";
            // No CustomizedImage or PreferredSizeOnRibbon is set for this button here, unlike the
            // other buttons in the method.
            rgrData.Tools.AddTool(tlWinCanExe.Key);

            // The returned tool is discarded, so "tlWinCanConfig" exists only in tlbrManager.Tools
            // and is not placed in any group by this method.
            CreateMenuButton(tlbrManager, "tlWinCanConfig",
                Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "WinCanConfig", "WinCan Config"));

            #endregion
           
            #region Creating of Action-Menu: Funktion PROJEKT Anschluss - New
           
            RibbonGroup rgrDataExchangeImport = new RibbonGroup("rgrDataExchangeImport");
            rgrDataExchangeImport.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "rgrDataExchange", "Data Exchange Import");
            tab.Groups.Add(rgrDataExchangeImport);
            ButtonTool tlDataExchangeImport = CreateMenuButton(tlbrManager, "tlDataExchangeImport",
                Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "tlDataExchangeImport", "Data Exchange Import"));
            tlDataExchangeImport.CustomizedImage = ImageResources.VXRibbonIcon32x32("WinCanVX_ANY");
            tlDataExchangeImport.Tag = "VALUE::tlDataExchangeImport";
            rgrDataExchangeImport.Tools.AddTool(tlDataExchangeImport.Key);
            rgrDataExchangeImport.Tools[tlDataExchangeImport.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
           
            // The fallback caption is the same as tlDataExchangeImport's, but the key and
            // translation id differ, so both buttons sit side by side in the group.
            ButtonTool tlDataExchangeImportVX = CreateMenuButton(tlbrManager, "tlDataExchangeImportVX",
                Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "tlDataExchangeImportVX", "Data Exchange Import"));
            tlDataExchangeImportVX.CustomizedImage = ImageResources.VXRibbonIcon32x32("WinCanVX_ANY");
            tlDataExchangeImportVX.Tag = "VALUE::tlDataExchangeImportVX";
            rgrDataExchangeImport.Tools.AddTool(tlDataExchangeImportVX.Key);
            rgrDataExchangeImport.Tools[tlDataExchangeImportVX.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            #endregion

            #region Creating of Action-Menu: Funktion SCAN EXPLORER - New
            RibbonGroup rgrscanexplorer = new RibbonGroup("rgrScanExplorer");
            rgrscanexplorer.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "rgrscanexplorer", "ScanExplorer");
            tab.Groups.Add(rgrscanexplorer);
            ButtonTool tlScanExplorerExe = CreateMenuButton(tlbrManager, "tlScanExplorerExe",
                Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "tlScanExplorerExe", "ScanExplorer.exe"));
            tlScanExplorerExe.CustomizedImage = ImageResources.WinCanIcon32x32("WinCanVX_ANY");
            tlScanExplorerExe.Tag = "VALUE::tlScanExplorerExe";
            rgrscanexplorer.Tools.AddTool(tlScanExplorerExe.Key);
            rgrscanexplorer.Tools[tlScanExplorerExe.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
            #endregion
        }

        /// <summary>
        /// Like every Create* factory below, a null or empty caption falls back to the key. For
        /// example, key "mdiList" with caption "" gets the caption "mdiList".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MdiWindowListTool CreateMdiWindowList(UltraToolbarsManager tlbr, string key, string caption = "")
        {
            MdiWindowListTool toolCmd = null;
            toolCmd = new MdiWindowListTool(key);
            if (!string.IsNullOrEmpty(caption))
            {
                toolCmd.SharedProps.Caption = caption;
            }
            else
            {
                toolCmd.SharedProps.Caption = key;
            }

            // Registering in the manager's root Tools collection is what lets ribbon groups and
            // toolbars add the tool by key later.
            tlbr.Tools.Add(toolCmd);
            return toolCmd;
        }

        /// <summary>
        /// Creates a font list tool with the same caption fallback and registration as the other
        /// factories.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private FontListTool CreateMenuFontList(UltraToolbarsManager tlbr, string key, string caption = "")
        {
            FontListTool toolCmd = null;
            toolCmd = new FontListTool(key);
            if (!string.IsNullOrEmpty(caption))
            {
                toolCmd.SharedProps.Caption = caption;
            }
            else
            {
                toolCmd.SharedProps.Caption = key;
            }

            tlbr.Tools.Add(toolCmd);
            return toolCmd;
        }

        /// <summary>
        /// Used by InitializeMenuExtModules for every ribbon button it creates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ButtonTool CreateMenuButton(UltraToolbarsManager tlbr, string key, string caption = "")
        {
            ButtonTool toolCmd = null;
            toolCmd = new ButtonTool(key);
            if (!string.IsNullOrEmpty(caption))
            {
                toolCmd.SharedProps.Caption = caption;
            }
            else
            {
                toolCmd.SharedProps.Caption = key;
            }

            tlbr.Tools.Add(toolCmd);
            return toolCmd;
        }

        /// <summary>
        /// Creates a state button, a tool with a checked state, using the same caption fallback and
        /// registration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private StateButtonTool CreateMenuStateButton(UltraToolbarsManager tlbr, string key, string caption = "")
        {
            StateButtonTool toolCmd = null;
            toolCmd = new StateButtonTool(key);
            if (!string.IsNullOrEmpty(caption))
            {
                toolCmd.SharedProps.Caption = caption;
            }
            else
            {
                toolCmd.SharedProps.Caption = key;
            }
            tlbr.Tools.Add(toolCmd);
            return toolCmd;
        }

        /// <summary>
        /// Creates a label tool with the same caption fallback and registration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private LabelTool CreateMenuLabel(UltraToolbarsManager tlbr, string key, string caption = "")
        {
            LabelTool toolCmd = null;
            toolCmd = new LabelTool(key);
            if (!string.IsNullOrEmpty(caption))
            {
                toolCmd.SharedProps.Caption = caption;
            }
            else
            {
                toolCmd.SharedProps.Caption = key;
            }
            tlbr.Tools.Add(toolCmd);
            return toolCmd;
        }

        /// <summary>
        /// Creates a popup control container tool with the same caption fallback and registration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PopupControlContainerTool CreateMenuPopup(UltraToolbarsManager tlbr, string key, string caption = "")
        {
            PopupControlContainerTool toolCmd = null;
            toolCmd = new PopupControlContainerTool(key);
            if (!string.IsNullOrEmpty(caption))
            {
                toolCmd.SharedProps.Caption = caption;
            }
            else
            {
                toolCmd.SharedProps.Caption = key;
            }

            tlbr.Tools.Add(toolCmd);
            return toolCmd;
        }

        /// <summary>
        /// The returned ComboBoxTool exposes a ValueList, which the filter methods below fill and
        /// read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ComboBoxTool CreateMenuCombobox(UltraToolbarsManager tlbr, string key, string caption = "")
        {
            ComboBoxTool toolCmd = null;
            toolCmd = new ComboBoxTool(key);
            if (!string.IsNullOrEmpty(caption))
            {
                toolCmd.SharedProps.Caption = caption;
            }
            else
            {
                toolCmd.SharedProps.Caption = key;
            }

            tlbr.Tools.Add(toolCmd);
            return toolCmd;
        }

        /// <summary>
        /// Creates a popup menu tool with the same caption fallback and registration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PopupMenuTool CreatePopupMenuButton(UltraToolbarsManager tlbr, string key, string caption = "")
        {
            PopupMenuTool toolCmd = null;
            toolCmd = new PopupMenuTool(key);
            if (!string.IsNullOrEmpty(caption))
            {
                toolCmd.SharedProps.Caption = caption;
            }
            else
            {
                toolCmd.SharedProps.Caption = key;
            }

            tlbr.Tools.Add(toolCmd);
            return toolCmd;
        }

        #region VXFilter

        /// <summary>
        /// Compares the current template and project with the ones stored on VXFilter.Instance.
        /// Only when one of them differs, or forceRefresh is true, does it store the new values and
        /// rebuild the options. For example, with the same project and template and forceRefresh
        /// false, the options list stays as it is even if another filter was picked in
        /// VXFilterList.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateFilterOptions(bool forceRefresh = false)
        {
            VXFilter vXFilter = VXFilter.Instance;

            Guid templateUid = GetCurrentTemplate();
            // Guid.Empty stands for no open project, so closing a project that was open counts as
            // a change.
            Guid projectUid =
                WCProject.CurrentProject != null
                ? WCProject.CurrentProject.ThisProject.PRJ_PK
                : Guid.Empty;

            if (forceRefresh || (templateUid != vXFilter.CurrentTemplate) || (projectUid != vXFilter.CurrentProject))
            {
                // The values are stored before the rebuild, so a second call in the same state
                // returns without doing anything.
                vXFilter.CurrentTemplate = templateUid;
                vXFilter.CurrentProject = projectUid;

                ComboBoxTool cmb =
                    (ComboBoxTool)tlbrManager.Ribbon.Tabs["VXFilterTab"].Groups["VXFilterGroup"].Tools["VXFilterOptions"];
                // The options are cleared before the selected filter is read, so with no filter
                // selected the options combo is left empty.
                cmb.ValueList.ValueListItems.Clear();

                var selectedFilter = (ValueListItem)((ComboBoxTool)tlbrManager.Ribbon.Tabs["VXFilterTab"].Groups["VXFilterGroup"].Tools["VXFilterList"]).SelectedItem;
                if (selectedFilter != null)
                {
                    // The query is matched by comparing its QueryID with the string form of the
                    // selected item's DataValue. First throws InvalidOperationException when no
                    // query matches.
                    VXFilterQueryDefinition query = vXFilter.Queries.First(q => q.QueryID == selectedFilter.DataValue.ToString());
                    // The result maps an int option id to its display text for the current user
                    // database type.
                    Dictionary<int, string> options
                        = vXFilter.GetOptionsForFilter(query, (int)WCApplication.Environment.UserDatabase.GetDatabaseType());

                    // Options are ordered by display text. For example, {1:"Pipe", 2:"Manhole"}
                    // lists "Manhole" first, stored with data value "2".
                    foreach (var op in options.OrderBy(v => v.Value))
                    {
                        cmb.ValueList.ValueListItems.Add(op.Key.ToString(), op.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns Guid.Empty both when no project is open and when the open project has no default
        /// template, so UpdateFilterOptions cannot tell these two cases apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Guid GetCurrentTemplate()
        {
            if (WCProject.CurrentProject != null)
            {
                // The nullable template reference yields Guid.Empty when the open project has no
                // default template.
                return WCProject.CurrentProject.ThisProject.PRJ_DefTemplate_REF.GetValueOrDefault();
            }
            else
            {
                return Guid.Empty;
            }
        }
        /// <summary>
        /// Reads the chosen filter and the chosen option and passes them to VXFilter.UpdateFilter.
        /// Nothing happens when no filter is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateFilterQueryValues()
        {
            ComboBoxTool tool =
                (ComboBoxTool)tlbrManager.Ribbon.Tabs["VXFilterTab"].Groups["VXFilterGroup"].Tools["VXFilterList"];
            ValueListItem selectedFilter = (ValueListItem)tool.SelectedItem;

            if (selectedFilter != null)
            {
                VXFilter vxf = VXFilter.Instance;

                var filterList = (ComboBoxTool)tlbrManager.Ribbon.Tabs["VXFilterTab"].Groups["VXFilterGroup"].Tools["VXFilterOptions"];
                ValueListItem valueList = (ValueListItem)filterList.SelectedItem;

                // First throws when no query has a matching QueryID, so the null check below
                // applies only to the query it returns.
                VXFilterQueryDefinition query = vxf.Queries.First(q => q.QueryID == selectedFilter.DataValue.ToString());
                if (query != null)
                {
                    if (valueList != null)
                    {
                        // UpdateFilterOptions stored each DataValue as op.Key.ToString(), so
                        // int.Parse gets the option id back, for example "2" becomes 2. The third
                        // argument here is always an empty string.
                        TORLATIX.Core.VX.LOGIC.VXFilter.VXFilter.Instance.UpdateFilter(query, int.Parse(valueList.DataValue as string), "");
                    }
                    else
                    {
                        // -1 is passed when a filter is selected but no option is, for example
                        // after the options list was cleared and filled again.
                        TORLATIX.Core.VX.LOGIC.VXFilter.VXFilter.Instance.UpdateFilter(query, -1, "");
                    }
                }

            }
        }

        #endregion//VXFilter

        #endregion
    }
}
