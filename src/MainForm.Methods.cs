/*
 * Sets which ribbon tools, navigation-pane groups and document tabs the main window enables or
 * shows, using the license key mode and the key's feature list, plus a restricted viewer mode. It
 * also handles clicks on navigation-pane groups. Explorer and Analyst flip the shared
 * Super.WinCanAnalystModeOn flag and broadcast a message. The map, 3D and layout groups cancel the
 * switch, run an external action, and then call ActivateModuleWinCan. That method uses a one-shot
 * timer held in m_TimerActivateModuleWinCan to reselect the group that matches the analyst flag.
 * The remaining methods apply translated texts, set the window title, load UI settings and hook up
 * upload events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.WinCan;
using static TORLATIX.WinCan.Common;

namespace TORLATIX.App.WinCan.VX
{
    public partial class MainForm : Form
    {
        #region Methods

        #region Methods: Tab selection logic

        /// <summary>
        /// Viewer mode enables the Explorer and Database groups and disables Analyst and Layout;
        /// groups with any other key, such as ANALYSEMAN, keep their current state. Tools are only
        /// ever switched on here, so a tool enabled earlier stays enabled.
        /// </summary>
        void EnableRibbonBarViewerMode()
        {
            this.SuspendLayout();

            foreach (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup tlbrGroup in tlbrModules.Groups)
            {
                // Keys are upper-cased before comparing, so the group key match ignores case.
                if (tlbrGroup.Key.ToUpper().Equals("EXPLORER"))
                {
                    tlbrGroup.Enabled = true;
                }
                else if (tlbrGroup.Key.ToUpper().Equals("DATABASE"))
                {
                    tlbrGroup.Enabled = true;
                }
                else if (tlbrGroup.Key.ToUpper().Equals("WINCANANALYST"))
                {
                    tlbrGroup.Enabled = false;
                }
                else if (tlbrGroup.Key.ToUpper().Equals("LAYOUT"))
                {
                    tlbrGroup.Enabled = false;
                }
            }

            // Tool logic (must also be changed in EnableRibbonBarByFeatureList())
            string[] availableTools = new string[] { CommandConstants.CMD_DATA_ADMINSTRATOR, CommandConstants.CMD_MASTER_ADMINSTRATOR, 
                CommandConstants.CMD_SETTINGS, CommandConstants.CMD_CONFIG_REPORTING, CommandConstants.CMD_TOOLS_EPCOPY};
            // Each listed command is compared against every tool's upper-cased key, so a command
            // constant containing lowercase letters would never match a tool.
            foreach (string availableTool in availableTools)
            {
                foreach (Infragistics.Win.UltraWinToolbars.ToolBase toolBase in this.tlbrManager.Tools)
                {
                    if (toolBase.Key.ToUpper().Equals(availableTool))
                    {
                        toolBase.SharedProps.Enabled = true;
                    }
                }
            }

            // Project properties are offered only while a project is open.
            if (WCProject.CurrentProject != null)
            {
                tlbrManager.Tools[CommandConstants.CMD_DATA_PROJECTPROPERTIES].SharedProps.Enabled = true;
            }

            // This runs after the loop above, which has just enabled the reporting configuration
            // tool; under the Analyst license mode it is switched off again, so the two steps must
            // stay in this order.
            if (Net.Net.VXKeyMode == Net.Net.LicMode.WinCanAnalyst)
            {
                tlbrManager.Tools[CommandConstants.CMD_CONFIG_REPORTING].SharedProps.Enabled = false;
            }

            // select the viewer layout profile
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cboLayoutProfile = (Infragistics.Win.UltraWinToolbars.ComboBoxTool)tlbrManager.Tools["LAYOUTPROFILES"];
            // The comparison is lower-cased, so a profile already named "Viewer" in any casing is
            // left alone.
            if (!cboLayoutProfile.Value.ToString().ToLower().Equals("viewer"))
            {
                LayoutProfile viewerProfile = LayoutProfile.GetByName("viewer", true);
                if (viewerProfile != null)
                {
                    // The last entry of the value list is selected first, and then Value is set to
                    // the profile's name.
                    cboLayoutProfile.ValueList.SelectedIndex = cboLayoutProfile.ValueList.ValueListItems.Count - 1;
                    cboLayoutProfile.Value = viewerProfile.Name;
                }
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Enables the items on the RibbonBar according to KeyFile
        /// </summary>
        void EnableRibbonBarByFeatureList()
        {
            this.SuspendLayout();

            foreach (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup tlbrGroup in tlbrModules.Groups)
            {
                if (tlbrGroup.Key.ToUpper().Equals("EXPLORER"))
                {
                    tlbrGroup.Enabled = true;
                }
                else if (tlbrGroup.Key.ToUpper().Equals("DATABASE"))
                {
                    tlbrGroup.Enabled = true;
                }
                else if (tlbrGroup.Key.ToUpper().Equals("WINCANANALYST"))
                {
                    // The Analyst group is usable only when the key's analyst check returns
                    // Accepted; any other result disables it.
                    if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckAnalyst().Value == Net.Net.LicResult.Accepted)
                    {
                        tlbrGroup.Enabled = true;
                    }
                    else
                    {
                        tlbrGroup.Enabled = false;
                    }
                }
                else if (tlbrGroup.Key.ToUpper().Equals("ANALYSEMAN"))
                {
                    // Same rule for the AnalyseMan group, based on the AnalyseMan module check.
                    tlbrGroup.Enabled = TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckModule(Net.Net.Modules.AnalyseMan).Value == Net.Net.LicResult.Accepted;
                }
                else if (tlbrGroup.Key.ToUpper().Equals("LAYOUT"))
                {
                    // Unlike viewer mode, the Layout group is always enabled here.
                    tlbrGroup.Enabled = true;
                }
            }

            // display modules according to license
            if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.FeatureList.Count > 0)
            {
                // For each licensed feature, every tool's Tag is read as a feature spec that
                // decides whether that feature unlocks the tool.
                foreach (KeyValuePair<Int32, Net.Net.Feature> kvp in TORLATIX.WinCan.Common.Application.Environment.CurrentKey.FeatureList)
                {
                    Int32 nFeatureId = kvp.Key;
                    Net.Net.Feature tmpFeature = kvp.Value;

                    // Features that are not usable are skipped. Tools are only switched on, never
                    // off, so a tool whose spec matches no usable feature keeps its previous
                    // state.
                    if (tmpFeature.Usable)
                    {
                        foreach (Infragistics.Win.UltraWinToolbars.ToolBase toolBase in this.tlbrManager.Tools)
                        {
                            // Concatenating with "" turns a null Tag into an empty string, so
                            // untagged tools fail the length check below and are skipped.
                            string strFeatureSpec = "" + toolBase.SharedProps.RootTool.Tag;

                            if (strFeatureSpec.Trim().Length > 0)
                            {
                                // A spec with a hyphen is an inclusive range. For example, tag
                                // "100-199" enables the tool for feature 150 but not for 200. If
                                // either side fails to parse, as with "100-", nothing is enabled.
                                if (strFeatureSpec.IndexOf("-") >= 0)
                                {
                                    string[] strSpecArray = strFeatureSpec.Split('-');
                                    int nSpecMin = 0;
                                    int nSpecMax = 0;
                                    bool bMinOK = false;
                                    bool bMaxOK = false;

                                    bMinOK = Int32.TryParse(strSpecArray[0], out nSpecMin);
                                    bMaxOK = Int32.TryParse(strSpecArray[1], out nSpecMax);

                                    if (bMinOK && bMaxOK)
                                    {
                                        if (nFeatureId >= nSpecMin && nFeatureId <= nSpecMax)
                                        {
                                            toolBase.SharedProps.Enabled = true;
                                        }
                                    }
                                }
                                else if (strFeatureSpec.Equals("*"))
                                {
                                    // "*" enables the tool whenever at least one usable feature
                                    // exists.
                                    toolBase.SharedProps.Enabled = true;
                                }
                                else
                                {
                                    int nSpecMin = 0;
                                    bool bMinOK = false;

                                    // Otherwise the spec must be a single number equal to the
                                    // feature id; for example, tag "42" enables the tool only for
                                    // feature 42, and a non-numeric tag is ignored.
                                    bMinOK = Int32.TryParse(strFeatureSpec, out nSpecMin);
                                    if (bMinOK)
                                    {
                                        if (nSpecMin == nFeatureId)
                                        {
                                            toolBase.SharedProps.Enabled = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Tab visibility is refreshed only when the key has features and a project is
                // open.
                if (WCProject.CurrentProject != null)
                {
                    EnableTabDocumentByFeatureList();
                }
            }

            if (WCProject.CurrentProject != null)
            {
                tlbrManager.Tools[CommandConstants.CMD_DATA_PROJECTPROPERTIES].SharedProps.Enabled = true;
            }

            if (LayoutProfile.Current != null)
            {
                // While the current layout profile is locked, print and print preview are
                // disabled; without a current profile, both keep their state.
                tlbrManager.Tools[CommandConstants.CMD_MAIN_PRINTPREVIEW].SharedProps.Enabled = !LayoutProfile.Current.IsLocked;
                tlbrManager.Tools[CommandConstants.CMD_MAIN_PRINT].SharedProps.Enabled = !LayoutProfile.Current.IsLocked;
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Tab visibility changes only under the VX key mode with a non-empty feature list; in
        /// every other case the tabs keep their current visibility.
        /// </summary>
        void EnableTabDocumentByFeatureList()
        {
            // Each specialised tab is shown only when its module check returns Accepted.
            if (Net.Net.VXKeyMode == Net.Net.LicMode.WinCanVX)
            {
                if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.FeatureList.Count > 0)
                {
                    this.tabDocument.Tabs["ANALYSIS"].Visible = TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckModule(Net.Net.Modules.Module_12k).Value == Net.Net.LicResult.Accepted;
                    this.tabDocument.Tabs["ANALYSIS3D"].Visible = TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckModule(Net.Net.Modules.Module_3D).Value == Net.Net.LicResult.Accepted;
                    this.tabDocument.Tabs["UNFOLDING"].Visible = TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckModule(Net.Net.Modules.Unfolding).Value == Net.Net.LicResult.Accepted;
                }
            }
        }

        /// <summary>
        /// Looks up the four document tabs by key and sets their titles from the translation table;
        /// InitializeLanguage calls this after setting the other texts.
        /// </summary>
        void ResetTabDocumentTitles()
        {
            this.tabDocument.Tabs["EVALUATION"].Text = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "txtTabEvaluationTitle", "txtTabEvaluationTitle");
            this.tabDocument.Tabs["ANALYSIS"].Text = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "txtTabAnalysisTitle", "txtTabAnalysisTitle");
            this.tabDocument.Tabs["UNFOLDING"].Text = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "txtTabUnfoldingTitle", "txtTabUnfoldingTitle");
            this.tabDocument.Tabs["ANALYSIS3D"].Text = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "txtTabAnalysis3DTitle", "txtTabAnalysis3DTitle");
        }

        #endregion

        #region Methods: Language

        /// <summary>
        /// Initializes the language of texts in this window and database
        /// </summary>
        void InitializeLanguage()
        {
            // Both navigation-pane captions are stored in fields, but only the plain one is
            // applied to the collapsed group area here.
            m_NavigationPaneTextWinCan = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "txtNavigationPaneGroupAreaText", "txtNavigationPaneGroupAreaText");
            m_NavigationPaneTextWinCanAnalyst = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "txtNavigationPaneGroupAreaTextWithModeAnalyst", "txtNavigationPaneGroupAreaTextWithModeAnalyst");

            tlbrModules.GroupSettings.NavigationPaneCollapsedGroupAreaText = m_NavigationPaneTextWinCan;
            tlbrModules.Groups["EXPLORER"].Text = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "txtTlbrGroupModulesExplorer", "txtTlbrGroupModulesExplorer");
            tlbrManager.Ribbon.FileMenuButtonCaption = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "txtMenuMain_Caption", "txtMenuMain_Caption");

            ResetTabDocumentTitles();
        }

        #endregion

        /// <summary>
        /// Determines which module is chosen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tlbrModules_ActiveGroupChanging(object sender, Infragistics.Win.UltraWinExplorerBar.CancelableGroupEventArgs e)
        {
            // A change without a target group is ignored.
            if (e.Group == null)
                return;

            switch (e.Group.Key)
            {
                // Maintenance
                case "EXPLORER":
                    // The message is sent only when the mode actually changes, so clicking
                    // Explorer while already in Explorer mode broadcasts nothing.
                    if (Super.WinCanAnalystModeOn)
                    {
                        Super.WinCanAnalystModeOn = false;

                        Messaging.SpreadMessage(this, Messages.ProjectDirChanged);
                    }
                    break;

                // Analyst
                case "WINCANANALYST":
                    // Same pattern: entering Analyst mode sets the flag once and broadcasts the
                    // request to open it.
                    if (!Super.WinCanAnalystModeOn)
                    {
                        Super.WinCanAnalystModeOn = true;

                        Messaging.SpreadMessage(this, Messages.OpenWinCanAnalyst);
                    }
                    break;

                // Map
                case "DATABASE":
                    {
                        // Cancelling keeps the current group selected, so Database acts as a
                        // launcher. IsStartingWinCanMap blocks a second start while StartWinCanMap
                        // is still running and is cleared afterwards.
                        e.Cancel = true;
                        if (!Super.IsStartingWinCanMap)
                        {
                            Super.IsStartingWinCanMap = true;
                            Super.StartWinCanMap();
                            // Passing the map command makes the delayed activation also bring the
                            // map application's window to the front.
                            ActivateModuleWinCan(CommandConstants.CMD_DATABASE_WINCANMAP);
                            Super.IsStartingWinCanMap = false;
                        }
                    }
                    break;

                // 3D
                case "ANALYSEMAN":
                    {
                        // The 3D group is a launcher too: it cancels the switch, runs the 3D
                        // function and reselects the mode's group.
                        e.Cancel = true;
                        RunFunction_WC3D();
                        ActivateModuleWinCan();
                    }
                    break;

                // WT
                case "LAYOUT":
                    {
                        e.Cancel = true;
                        // Holding Shift, or having no project open, opens only the local web root.
                        if (ModifierKeys == Keys.Shift || WCProject.CurrentProject == null)
                            Process.Start("http:\\\\localhost");
                        else // create or open site for current project (or open Main page if no project is opened)
                        {
                            // Finds the web environment rows that belong to the current project
                            // and the current user.
                            var qry = from s in WCProject.CurrentProject.SystemDatabase.Entity.PROJUX
                                      where s.PUX_ProjectDir_FK.Equals(WCProject.CurrentProject.ThisProject.PRJ_PK) &&
                                      s.PUX_User_FK.Equals(TORLATIX.WinCan.Common.Application.CurrentUser.Data.USER_PK)
                                      select s;

                            // If a matching entry exists, it is reused and its key is passed in
                            // the download URL.
                            if (qry.Count() > 0)
                            {
                                // project environment exists, open it
                                TORLATIX.WinCan.Data.EF.PROJUX prjUX = qry.First();

                                Process.Start(@"http:\\localhost\Web\Download?strProjUXguid=" + prjUX.PUX_PK.ToString());
                            }
                            else
                            {
                                // create project environment
                                var prjUX = WCProject.CurrentProject.SystemDatabase.NewProjectUX(WCProject.CurrentProject.ThisProject.PRJ_PK,
                                                                                        TORLATIX.WinCan.Common.Application.CurrentUser.Data.USER_PK,
                                                                                        false);
                                // insert it to database
                                WCProject.CurrentProject.SystemDatabase.Insert(prjUX, 1);
                                // The new entry is inserted and committed before the browser is
                                // opened on its key.
                                WCProject.CurrentProject.SystemDatabase.Commit(true);

                                // open project environment
                                Process.Start(@"http:\\localhost\Web\Download?strProjUXguid=" + prjUX.Data.PUX_PK.ToString());
                            }
                        }
                        // Each launcher case ends here so the navigation pane returns to the group
                        // that matches the current mode.
                        ActivateModuleWinCan();
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the current module in the navigation pane. Activates the WinCan main window and bring its to top.
        /// </summary>
        void ActivateModuleWinCan(string specialMode = "")
        {
            // A new timer is created on each call, and the mode travels in its Tag. Reselection is
            // deferred by 300 ms, so it happens after the ActiveGroupChanging handler that called
            // this method has returned.
            m_TimerActivateModuleWinCan = new System.Windows.Forms.Timer();
            m_TimerActivateModuleWinCan.Tag = specialMode;
            m_TimerActivateModuleWinCan.Enabled = false;
            m_TimerActivateModuleWinCan.Tick += TimerActivateModuleWinCan_Tick;
            m_TimerActivateModuleWinCan.Interval = 300;
            m_TimerActivateModuleWinCan.Enabled = true;
            m_TimerActivateModuleWinCan.Start();
        }

        /// <summary>
        /// The timer is one-shot. The first tick stops it, disposes it and clears the field, and
        /// the null check makes any later tick do nothing.
        /// </summary>
        void TimerActivateModuleWinCan_Tick(object sender, EventArgs e)
        {
            if (m_TimerActivateModuleWinCan == null)
                return;

            // The mode is read from the Tag before the timer is disposed, because the field is
            // cleared right after.
            string specialMode = Convert.ToString(m_TimerActivateModuleWinCan.Tag);
            m_TimerActivateModuleWinCan.Stop();
            m_TimerActivateModuleWinCan.Enabled = false;
            m_TimerActivateModuleWinCan.Dispose();
            m_TimerActivateModuleWinCan = null;

            // Setting ActiveGroup raises ActiveGroupChanging again. For EXPLORER or WINCANANALYST
            // that handler does nothing here, because the analyst flag already matches the chosen
            // group.
            if (Super.WinCanAnalystModeOn)
            {
                tlbrModules.ActiveGroup = tlbrModules.Groups["WINCANANALYST"];
                tlbrModules.SelectedGroup = tlbrModules.Groups["WINCANANALYST"];
            }
            else
            {
                tlbrModules.ActiveGroup = tlbrModules.Groups["EXPLORER"];
                tlbrModules.SelectedGroup = tlbrModules.Groups["EXPLORER"];
            }

            if (specialMode == CommandConstants.CMD_DATABASE_WINCANMAP)
            {
                // Only the first process with that name is brought to the foreground; if none is
                // running, nothing happens.
                Process p = Process.GetProcessesByName("WinCanMap3.Application").FirstOrDefault();

                if (p != null)
                {
                    IntPtr h = p.MainWindowHandle;
                    SetForegroundWindow(h);
                }
            }
        }

        void ChangeWindowTitleToNotLoggedIn()
        {
            // The title reads as the application title, a colon, and the translated "not logged
            // in" text.
            this.Text = TORLATIX.WinCan.Common.Application.Title + ": " + Translation.Alt("TORLATIX.App.WinCan.VX.MainForm", "txtStatusNotLoggedIn", "txtStatusNotLoggedIn");
        }

        /// <summary>
        /// Initializes UI settings.
        /// </summary>
        void InitializeUISettings()
        {
            // Settings are initialized and then filled from the application configuration. A
            // non-empty ProjectsRoot preset then replaces the environment's project root; an empty
            // preset leaves it unchanged.
            UISettings.Initialize();
            UISettings.Current.ReadFromConfiguration(TORLATIX.WinCan.Common.Application.Configuration);

            if (UISettings.Current.Presets_ProjectsRoot != "")
            {
                TORLATIX.WinCan.Common.Application.Environment.ProjectRoot = UISettings.Current.Presets_ProjectsRoot;
            }
        }

        // subscribes events for UploadManager
        void InitializeUploadManager()
        {
            // use preload instance
            TORLATIX.WinCan.WebIntegration.WebPublish.UploadManager m = TORLATIX.WinCan.WebIntegration.WebPublish.UploadManager.PreloadInstance;
            // Handlers are attached to the shared preloaded instance rather than to a new manager,
            // so uploads started through that instance report back to this form.
            m.ProjectUploaded += UploadManager_ProjectUploaded;
            m.ProjectUploadFailed += UploadManager_ProjectUploadFailed;
        }

        #endregion
    }
}
