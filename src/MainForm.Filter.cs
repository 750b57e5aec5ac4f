/*
 * Connects the ribbon's filter tools, the explorer bar and the font and theme toolbar tools of the
 * main form to shared application state. Filtering goes through the shared VXFilter.Instance,
 * whose CurrentQuery, LastUserQuery and IsFilerActive are read and changed here. Predefined
 * queries are chosen from ribbon combo boxes and switched by the ApplyFilter button. User-defined
 * queries are built in VXFilterDialog and switched by the ApplyFilterToMasterData button. Applying
 * either kind unchecks the other button, and every change to the active filter is followed by a
 * ReloadReportsAndDatasets broadcast.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.App.WinCan;
using TORLATIX.App.WinCan.Properties;
using TORLATIX.App.WinCan.VX.DIALOGS;
using TORLATIX.Core;
using TORLATIX.Core.VX.LOGIC.VXFilter;
using TORLATIX.Data;
using TORLATIX.Data.UI.DataFully;
using TORLATIX.Net;
using TORLATIX.PhotoAssistant;
using TORLATIX.Tech.CS.Communication;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using static TORLATIX.WinCan.Common.Application;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.DataExchange;
using TORLATIX.WinCan.DataExchange.UI;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Database.BusinessObjects.Interfaces;
using TORLATIX.WinCan.MQ;
using TORLATIX.WinCan.MQData;
using TORLATIX.WinCan.SplashScreen;
using TORLATIX.WinCan.VX;
using TORLATIX.WinCan.VX.DataTypes;
using TORLATIX.WinCan.VX.DataTypes.Enumerations;
using TORLATIX.WinCan.VX.Factories;

namespace TORLATIX.App.WinCan.VX
{
    public partial class MainForm
    {

        #region User Filter

        #region Tools Events
        /// <summary>
        /// A filter has to be applied to the database
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] // Don't inline, to make sure the correct try/catch handling
        void ApplyFilter( bool showMessage = true)
        {
            // The filter tools are found by ribbon tab key, group key and VXActions tool key. The
            // cast throws if the tool under that key is not of the expected type.
            StateButtonTool stateTool = (StateButtonTool)tlbrManager.Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[VXActions.ApplyFilter];

            LabelTool userDefinedLabel = (LabelTool)tlbrManager.Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[VXActions.NameOfUserDefinedFilter];

            // The button's new checked state decides the action: checked applies the selected
            // predefined query, unchecked removes a predefined filter.
            if (stateTool.Checked)
            {
                // filter is activated
                ValueListItem selectedFilter = ((ComboBoxTool)tlbrManager.Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[VXActions.AvailableUserDefindedFilters]).SelectedItem;
                // A null selection means no predefined query is chosen in the combo box. That case
                // is handled at the end: a message is shown and the button is unchecked again.
                if (selectedFilter != null)
                {
                    VXFilter filter = VXFilter.Instance;
                    ValueListItem filterValue = ((ComboBoxTool)tlbrManager.Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[VXActions.FilterValues]).SelectedItem;
                    // A filter value is required as well. Without one, or with only whitespace as
                    // its text, the active filter is dropped instead of applied.
                    if (filterValue != null && !string.IsNullOrWhiteSpace(filterValue.DisplayText))
                    {
                        // The combo item's DataValue must be a string equal to the Name of a
                        // loaded query. First throws if none matches, so the combo entries must
                        // come from Queries.
                        var query = filter.Queries.First(q => q.Name == (string)selectedFilter.DataValue);
                        filter.CreateFilter(query);
                        // Other parts of the program receive this broadcast and reload their
                        // reports and datasets under the new filter.
                        Messaging.SpreadMessage(null, Messages.ReloadReportsAndDatasets);

                        // A predefined filter replaces any user-defined one, so the user-filter
                        // button is unchecked to keep the two buttons from both showing as on.
                        StateButtonTool applyFilerToMasterDataButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[VXActions.ApplyFilterToMasterData];
                        applyFilerToMasterDataButton.Checked = false;
                    }
                    else
                    {
                        // The active state is read before ClearFilter so that a reload is
                        // broadcast only when a filter was actually removed. If nothing was
                        // filtered, the data is unchanged and no reload is needed.
                        bool needMessage = VXFilter.Instance.IsFilerActive;
                        VXFilter.Instance.ClearFilter();

                        if (stateTool.Checked)
                        {
                            stateTool.Checked = false;
                        }

                        // Passing showMessage as false suppresses the dialog but still clears the
                        // filter and unchecks the button.
                        if(showMessage)
                        MessageBox.Show(Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "UnableToApplyFilter", "UnableToApplyFilter"));

                        if (needMessage)
                        {
                            Messaging.SpreadMessage(null, Messages.ReloadReportsAndDatasets);
                        }
                    }
                }
                else
                {
                    // The button is unchecked after the message, so it never stays on without a
                    // selected query.
                    MessageBox.Show(Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "NoFilterSelected", "NoFilterSelected"));
                    stateTool.Checked = false;
                }
            }
            else
            {
                // filter is deactivated                
                if (VXFilter.Instance.IsFilerActive && VXFilter.Instance.CurrentQuery != null && VXFilter.Instance.CurrentQuery.Predefined)
                {
                    // The filter is cleared only when the current query is predefined. A
                    // user-defined filter that is active stays in place, because it is governed by
                    // the ApplyFilterToMasterData button.
                    VXFilter.Instance.ClearFilter();
                    Messaging.SpreadMessage(null, Messages.ReloadReportsAndDatasets);
                }

            }
        }



        /// <summary>
        /// Remove the current filter that is applied to the database
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] // Don't inline, to make sure the correct try/catch handling
        void ClearFilter()
        {
            // Only the button state is changed here; VXFilter itself is not called. The property
            // is written only when the button is checked.
            StateButtonTool stateTool = (StateButtonTool)tlbrManager.Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[VXActions.ApplyFilter];
            if (stateTool.Checked)
                stateTool.Checked = false;
        }


        [MethodImpl(MethodImplOptions.NoInlining)] // Don't inline, to make sure the correct try/catch handling
        void EditUserFilter()
        {
            // Without an open project the dialog is not shown and nothing changes.
            if (WCProject.CurrentProject == null)
                return;

            StateButtonTool applyUserFiler = (StateButtonTool)tlbrManager.Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[VXActions.ApplyFilterToMasterData];
            LabelTool userDefinedLabel = (LabelTool)tlbrManager.Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[VXActions.NameOfUserDefinedFilter];
            ButtonTool editFilterTool = (ButtonTool)tlbrManager.Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[VXActions.EditUserFilter];

            StateButtonTool apllyFilerTool = (StateButtonTool)tlbrManager.Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[VXActions.ApplyFilter];

            // The active state is captured before the dialog, because the dialog can leave
            // CurrentQuery null. It is used afterwards to decide whether an existing filter must
            // be removed.
            bool isFilterActive = VXFilter.Instance.IsFilerActive;
            VXFilterQueryDefinition queryToEdit = null;
            // The dialog is pre-filled with the current query only when a user query has been
            // applied before. Otherwise queryToEdit stays null.
            if (VXFilter.Instance.LastUserQuery != null)
            {
                queryToEdit = VXFilter.Instance.CurrentQuery;
            }

            VXFilterDialog fDialog = new VXFilterDialog(queryToEdit);
            if (fDialog.ShowDialog() == DialogResult.OK)
            {
                var newFilter = fDialog.Filter;
                // A cancelled dialog, or an OK without a resulting filter, leaves CurrentQuery as
                // it was.
                if (newFilter != null)
                {
                    VXFilter.Instance.CurrentQuery = newFilter;
                    if (userDefinedLabel != null)
                    {
                        // The label shows the translated prefix followed directly by the query
                        // name. No separator is added, so any spacing must come from the
                        // translation text.
                        userDefinedLabel.SharedProps.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "EditUserDefinedFilter", "EditUserDefinedFilter") + newFilter.Name;
                        userDefinedLabel.SharedProps.Visible = true;
                    }

                    // The edited filter goes live at once only while the user-filter button is on.
                    // Otherwise it is just stored as CurrentQuery for later use by
                    // ApplyUserFilter.
                    if (applyUserFiler.Checked)
                    {

                        VXFilter.Instance.CreateFilter(newFilter);
                        Messaging.SpreadMessage(null, Messages.ReloadReportsAndDatasets);
                    }

                }
            }

            // If a filter was active before the dialog and no current query is left afterwards,
            // the stale filter is removed so the data matches the empty selection.
            if (VXFilter.Instance.CurrentQuery == null && isFilterActive)
            {
                VXFilter.Instance.ClearFilter();
                Messaging.SpreadMessage(null, Messages.ReloadReportsAndDatasets);
            }

            // When neither a current nor a previously used user query exists, the label and the
            // button are reset to the state that shows no user filter is defined.
            if (VXFilter.Instance.CurrentQuery == null && VXFilter.Instance.LastUserQuery == null)
            {
                userDefinedLabel.SharedProps.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "NoUserDefinedFilterIsDefined", "NoUserDefinedFilterIsDefined");
                applyUserFiler.Checked = false;
            }

        }


        /// <summary>
        /// Apply the filter to master data and all tables that refer to the same
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] // Don't inline, to make sure the correct try/catch handling
        void ApplyUserFilter()
        {
            // The button's new checked state drives the method. Without an open project the button
            // is forced off and the filter is not touched.
            StateButtonTool applyFilerButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[VXActions.ApplyFilterToMasterData];

            if (WCProject.CurrentProject == null)
            {
                applyFilerButton.Checked = false;
            }
            else
            {
                LabelTool userDefinedLabel = (LabelTool)tlbrManager.Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[VXActions.NameOfUserDefinedFilter];

                if (applyFilerButton.Checked)
                {
                    // The current query is preferred when it is user-defined. A predefined
                    // CurrentQuery falls through to LastUserQuery, so switching the user filter
                    // back on restores the last user filter.
                    if (VXFilter.Instance.CurrentQuery != null && !VXFilter.Instance.CurrentQuery.Predefined)
                    {
                        VXFilter.Instance.CreateFilter(VXFilter.Instance.CurrentQuery);
                        Messaging.SpreadMessage(null, Messages.ReloadReportsAndDatasets);

                        // The ApplyFilter button is unchecked, because a user filter replaces any
                        // predefined one.
                        StateButtonTool appFilerTool = (StateButtonTool)tlbrManager.Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[VXActions.ApplyFilter];
                        appFilerTool.Checked = false;
                    }
                    else if (VXFilter.Instance.LastUserQuery != null)
                    {
                        VXFilter.Instance.CreateFilter(VXFilter.Instance.LastUserQuery);
                        Messaging.SpreadMessage(null, Messages.ReloadReportsAndDatasets);

                        StateButtonTool appFilerTool = (StateButtonTool)tlbrManager.Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[VXActions.ApplyFilter];
                        appFilerTool.Checked = false;
                    }
                    else
                    {
                        // With no user query available, the button cannot stay on. It is unchecked
                        // after the message.
                        MessageBox.Show(Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "NoUserDefinedFilterDefined", "NoUserDefinedFilterDefined"));
                        applyFilerButton.Checked = false;
                    }
                }
                else
                {
                    // Switching off removes the filter only when the active one is user-defined,
                    // so a predefined filter applied through ApplyFilter is left alone.
                    if (VXFilter.Instance.CurrentQuery != null && !VXFilter.Instance.CurrentQuery.Predefined && VXFilter.Instance.IsFilerActive)
                    {
                        VXFilter.Instance.ClearFilter();
                        Messaging.SpreadMessage(null, Messages.ReloadReportsAndDatasets);
                    }
                }
            }
        }

        /// <summary>
        /// Call the dialog editUserFilter 
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)] // Don't inline, to make sure the correct try/catch handling
        DialogResult EditUserFilter(VXFilterQueryDefinition query)
        {
            // Unlike the parameterless overload, this one only returns the dialog result. It does
            // not read the dialog's Filter or change VXFilter.
            VXFilterDialog fDialog = new VXFilterDialog(query);
            return fDialog.ShowDialog();
        }
        #endregion

        #endregion

        #region Explorer Bar

        /// <summary>
        /// Opens the selected project or the VX Viewer
        /// </summary>
        /// <param name="sender">Instance of UltraExplorerBar</param>
        /// <param name="e">Eventarguments of the UltraExplorerBar click</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void tlbrModules_ItemClick(object sender, ItemEventArgs e)
        {
            // The group key of the clicked item decides the action. Items in any other group are
            // ignored.
            switch (e.Item.Group.Key)
            {
                case ExplorerBarActions.Projects:
                case ExplorerBarActions.LastProjects:
                    // The loading box is shown around the open call and closed once
                    // WinCan_OpenProject returns.
                    LoadingBoxGateway.Show(this, null);
                    // Items in the project groups carry the project id as their key. new Guid
                    // throws FormatException if the key is not in a GUID format.
                    WinCan_OpenProject(new Guid(e.Item.Key), false);
                    LoadingBoxGateway.Close(false);
                    break;

                case ExplorerBarActions.GoToVX:
                    // The viewer is started from the program root with "-key" followed by the
                    // Net.VXKeyId value as its command line.
                    ProcessStartInfo psi = new ProcessStartInfo(Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ProgramRoot, "VXViewer.exe"), "-key " + TORLATIX.Net.Net.VXKeyId);
                    // When the executable is missing, the click does nothing and no error is
                    // shown.
                    if (File.Exists(psi.FileName))
                        Process.Start(psi);
                    break;
            }
        }
        #endregion

        #region Toolbar
        /// <summary>
        /// The m_LayoutProfileChange flag separates user edits of the font tools from the values
        /// written into those tools while a theme loads.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void tlbrManager_ToolValueChanged(object sender, ToolEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case VXActions.FontName:
                    ComboBoxTool fontName = (ComboBoxTool)e.Tool;
                    // The font name is always stored on Super. It is applied and saved into the
                    // current layout profile only when the change comes from the user.
                    Super.Fontname = fontName.Value.ToString();
                    if (!m_LayoutProfileChange)
                    {
                        Super.ChangeFont();
                        LayoutProfile.Current.Fontname = Super.Fontname;
                    }
                    break;
                case VXActions.FontSize:
                    ComboBoxTool fontSize = (ComboBoxTool)e.Tool;
                    // float.Parse uses the current culture and throws on non-numeric text. The
                    // combo values therefore have to parse as numbers in that culture.
                    Super.Fontsize = float.Parse(fontSize.Value.ToString());
                    if (!m_LayoutProfileChange)
                    {
                        Super.ChangeFont();
                        LayoutProfile.Current.Fontsize = Super.Fontsize;
                    }
                    break;
                case VXActions.Theme:
                    ComboBoxTool profile = (ComboBoxTool)e.Tool;
                    Super.CurrentProfile = (string)profile.Value;
                    // Save and activate are enabled only for a profile that is not locked.
                    tlbrManager.Tools[VXActions.ButtonSaveProfile].SharedProps.Enabled = !LayoutProfile.Current.IsLocked;
                    tlbrManager.Tools[VXActions.ButtonActivateProfile].SharedProps.Enabled = !LayoutProfile.Current.IsLocked;
                    // make the information we need to make sure we are not changing fonts 
                    // while synchronizing the fontcomboboxes with the selected fonts when 
                    // a different theme is loader
                    m_LayoutProfileChange = true;
                    ((ComboBoxTool)tlbrManager.Tools[VXActions.FontName]).Value = LayoutProfile.Current.Fontname;
                    ((ComboBoxTool)tlbrManager.Tools[VXActions.FontSize]).Value = Convert.ToInt32(LayoutProfile.Current.Fontsize);
                    // The flag is cleared right after both combo values are set. The font cases
                    // above then skip ChangeFont and do not write the values back into the profile
                    // they were just read from.
                    m_LayoutProfileChange = false;
                    // The font is applied once, after both name and size are in place.
                    // Convert.ToInt32 rounds halves to even, so a stored size of 8.5 shows as 8.
                    Super.ChangeFont();
                    break;
            }
        }

        #endregion
    }
}
