/*
 * Project overview MDI child that shows one project's entity data in docked grids, a project graph
 * and a tab control of pie-chart statistics. The constructor binds the project to the graph and
 * grids and wires the event handlers. Form_Load shows the splash screen, and Form_Shown then
 * finishes the dock layout, picks a template, fills the grids from the entity sets, builds the
 * charts and closes the splash. The selected JOB drives the JOBPX grid through the record-change
 * handlers and QueryDataForGrid, and global Messaging notifications refresh grids or charts while
 * this form's project is current. Closing disposes the registered grids and detaches the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using Infragistics.Win.UltraWinDock;
using ZedGraph;
using TORLATIX.WinCan;
using TORLATIX.WinCan.WinFormsControls;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.Core;
using TORLATIX.WinCan.MQData;
using TORLATIX.WinCanCOMM_V4;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Projekt-Übersicht
    /// </summary>
    public partial class ProjectForm : FormBase
    {
        // Projekt TORLATIX.WinCan-Database
        TORLATIX.WinCan.WCProject m_WCProject = null;
        // alle damit verbundenen Container
        List<GridContainer> m_GridContainers = new List<GridContainer>();
        // Query für die Main-Objects
        System.Data.Objects.ObjectResult<TORLATIX.WinCan.Data.EF.PROJECT> m_CurrentMainObjects = null;
        // OSD-Panel-Status vor Edit-Aufruf
        bool m_OSDPanelVisibleBeforeEdit = false;
        // Status VisualPipeNetwork_ZoomValueChanged (verhindert mehrfach-Aufruf des Events)
        bool m_VisualPipeNetwork_DistanceChangeInProgress = false;

        // Event-Handler
        TORLATIX.Core.Messaging.ExecutionRequestedHandler m_EvtMessagingExec = null;
        /// <summary>
        /// The handler delegates are kept in fields so that Form_FormClosing can remove the very
        /// instances that InitializeEventHandlers attached to the static Messaging events and to
        /// OSDGetDBData.
        /// </summary>
        TORLATIX.Core.Messaging.NewMessageHandler m_EvtMessagingMsg = null;
        FormBase.GetDBDataEvent m_EvtOSDGetDBData = null;

        /// <summary>
        /// With no project, m_WCProject stays null, so Initialize skips all setup: no grid is bound
        /// and no handler, not even Load or Shown, is attached.
        /// </summary>
        public ProjectForm()
        {
            InitializeComponent();

            this.m_WCProject = null;

            // Initialisieren
            Initialize();
        }


        /// <summary>
        /// The project passed in becomes m_WCProject, which every grid, query and template lookup
        /// in this form reads from.
        /// </summary>
        public ProjectForm(TORLATIX.WinCan.WCProject project)
        {
            InitializeComponent();

            this.m_WCProject = project;

            // Initialisieren
            Initialize();

        }

        /// <summary>
        /// Runs only at run time with a project. It sets the caption, draws the graph and binds the
        /// base form to the project, then sets the profile, language, handlers, grids and fonts in
        /// that order.
        /// </summary>
        private void Initialize()
        {
            if (!this.DesignMode && this.m_WCProject != null)
            {
                // The window caption is the project's PRJ_Key.
                this.Text = this.m_WCProject.ThisProject.PRJ_Key;
                this.visualProject.UpdateGraph(m_WCProject);

                // Registers this form with the base class before SetWCProject and the other base
                // calls run.
                InstancingForm = this;

                SetWCProject(m_WCProject, "");

                // Hands the designer's dock manager to the base class before InitializeLanguage
                // sets the dock window titles and Form_Shown rearranges panes.
                DockManager = dockManager;

                // Address profile and templates
                SetProfile();

                // initialize language
                InitializeLanguage();

                // Event-handler
                InitializeEventHandlers();
                
                // initialize grids
                InitializeGrids();

                // initialize controls (fonts)
                InitializeControls();

            }
        }

        /// <summary>
        /// Builds the three stored delegates, then subscribes to the static Messaging events, the
        /// tab change, the form lifecycle events and OSDGetDBData.
        /// </summary>
        private void InitializeEventHandlers()
        {
            this.m_EvtMessagingExec = new TORLATIX.Core.Messaging.ExecutionRequestedHandler(this.Messaging_ExecutionRequested);
            this.m_EvtMessagingMsg = new TORLATIX.Core.Messaging.NewMessageHandler(this.Messaging_NewMessage);
            this.m_EvtOSDGetDBData = new FormBase.GetDBDataEvent(Form_OSDGetDBData);

            // These are static events, so they hold a reference to this form until
            // Form_FormClosing removes the same delegate instances.
            TORLATIX.Core.Messaging.ExecutionRequested += this.m_EvtMessagingExec;
            TORLATIX.Core.Messaging.NewMessage += this.m_EvtMessagingMsg;
            this.tabAnalyst.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.tabAnalyst_ActiveTabChanged);
            // Form_Load shows the splash screen and Form_Shown closes it, so both handlers must
            // stay attached as a pair.
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new EventHandler(this.Form_Shown);
            this.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);

            // OSDGetDBData
            this.OSDGetDBData += this.m_EvtOSDGetDBData;

        }

        /// <summary>
        /// Called when the form is closing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // close all grids
            foreach (GridContainer g in this.m_GridContainers)
            {
                            // Each registered container is disposed along with its edit and list
                            // grids. Only the five grids added in InitializeGrids are in
                            // m_GridContainers; GridDOCU and GridLOCATION are not.
                            g.GridEdit.Dispose();
            g.GridList.Dispose();
            g.Dispose();
                

            }


            // Detaches from the static events so that messages sent after the form closes no
            // longer reach it.
            TORLATIX.Core.Messaging.ExecutionRequested -= this.m_EvtMessagingExec;
            TORLATIX.Core.Messaging.NewMessage -= this.m_EvtMessagingMsg;
            // OSDGetDBData
            this.OSDGetDBData -= this.m_EvtOSDGetDBData;

        }



        

		/// <summary>
		/// When the user switches tabs, the first control on the new page gets focus; after
		/// RefreshTabAnalyst that control is the page's ZedGraphControl. An empty page or a missing
		/// active tab is skipped.
		/// </summary>
		private void tabAnalyst_ActiveTabChanged(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs e)
		{
            // Set the focus to the first control of the active tab.
            if (this.tabAnalyst.ActiveTab != null &&
                this.tabAnalyst.ActiveTab.TabPage != null &&
                this.tabAnalyst.ActiveTab.TabPage.Controls.Count > 0)
            {
                this.tabAnalyst.ActiveTab.TabPage.Controls[0].Focus();
            }
		}

        /// <summary>
        /// Each dock pane title is looked up under this form's translation section by key, with the
        /// English text as the fallback. The method runs in the constructor and again in
        /// Form_Shown, after tabAnalyst and GridJOBPX have been docked.
        /// </summary>
        private void InitializeLanguage()
        {
            // titles of dock-windows
            this.SetDockWindowTitle(this.visualProject, Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"visual_project", @"Visual-Project", null));
            this.SetDockWindowTitle(this.GridPROJECT, Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"GridPROJECT", @"Project-General", null));
            this.SetDockWindowTitle(this.GridDOCU, Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"GridDOCU", @"Documentation", null));
            this.SetDockWindowTitle(this.GridLOCATION, Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"GridLOCATION", @"Project-Location", null));
            this.SetDockWindowTitle(this.GridJOB, Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"GridJOB", @"Time-Management", null));
            this.SetDockWindowTitle(this.GridTECHASST, Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"GridTECHASST", @"Technical-Assistance", null));
            this.SetDockWindowTitle(this.GridPROJHIST, Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"GridPROJHIST", @"Log-Book", null));
            this.SetDockWindowTitle(this.tabAnalyst, Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"tabAnalyst", @"Project-Overview", null));
            this.SetDockWindowTitle(this.GridJOBPX, Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"GridJOBPX", @"Jobpex-Content", null));
        }

        private void InitializeFunctionState()
        {
        }

        /// <summary>
        /// For each of the five data grids it registers the entity type with the base form, binds
        /// the project, sets the data source type, switches to list view and records the container
        /// in m_GridContainers.
        /// </summary>
        private void InitializeGrids()
        {
            // Clearing first keeps a repeated call from listing a container twice, which would
            // make ChangeTemplate and Form_FormClosing handle it twice.
            this.m_GridContainers.Clear();

            //
            // GridPROJECT
            //
            this.RegisterGridContainer(typeof(PROJECT), this.GridPROJECT);
            this.GridPROJECT.SetWCProject(this.m_WCProject);
            // The second argument names the entity's key column, here PRJ_PK; the third is null
            // for grids without a parent entity type.
            this.GridPROJECT.SetDataSourceType(typeof(TORLATIX.WinCan.Data.EF.PROJECT), @"PRJ_PK", null, false);
            this.GridPROJECT.ShowList();
            this.m_GridContainers.Add(this.GridPROJECT);

            //
            // GridJOB
            //
            this.RegisterGridContainer(typeof(JOB), this.GridJOB);
            this.GridJOB.SetWCProject(this.m_WCProject);
            this.GridJOB.SetDataSourceType(typeof(TORLATIX.WinCan.Data.EF.JOB), @"JOB_PK", null, false);
            this.GridJOB.ShowList();
            this.m_GridContainers.Add(this.GridJOB);

            //
            // GridJOBPX
            //
            this.RegisterGridContainer(typeof(JOBPX), this.GridJOBPX);
            this.GridJOBPX.SetWCProject(this.m_WCProject);
            // JOBPX is the only grid given JOB as its parent type. Its rows are the children of
            // the current JOB, loaded by QueryDataForGrid.
            this.GridJOBPX.SetDataSourceType(typeof(TORLATIX.WinCan.Data.EF.JOBPX), @"PXL_PK", typeof(JOB), false);
            this.GridJOBPX.ShowList();
            this.m_GridContainers.Add(this.GridJOBPX);

            //
            // GridTECHASST
            //
            this.RegisterGridContainer(typeof(TECHASST), this.GridTECHASST);
            this.GridTECHASST.SetWCProject(this.m_WCProject);
            this.GridTECHASST.SetDataSourceType(typeof(TORLATIX.WinCan.Data.EF.TECHASST), @"TEA_PK", null, false);
            this.GridTECHASST.ShowList();
            this.m_GridContainers.Add(this.GridTECHASST);

            //
            // GridPROJHIST
            //
            this.RegisterGridContainer(typeof(PROJHIST), this.GridPROJHIST);
            this.GridPROJHIST.SetWCProject(this.m_WCProject);
            // PROJHIST is given PROJECT as its parent type, the only other grid with one.
            this.GridPROJHIST.SetDataSourceType(typeof(TORLATIX.WinCan.Data.EF.PROJHIST), @"H_PK", typeof(PROJECT), false);
            this.GridPROJHIST.ShowList();
            this.m_GridContainers.Add(this.GridPROJHIST);

            // Record and function events are wired for PROJECT, DOCU, LOCATION, JOB and JOBPX, but
            // not for TECHASST or PROJHIST. The JOB and JOBPX handlers carry the JOB-to-JOBPX
            // link.
            this.GridAddEventHandlers(this.GridPROJECT);
            this.GridAddEventHandlers(this.GridDOCU);
            this.GridAddEventHandlers(this.GridLOCATION);
            this.GridAddEventHandlers(this.GridJOB);
            this.GridAddEventHandlers(this.GridJOBPX);
        }

        /// <summary>
        /// All six events route to this form's shared handlers, which tell the grids apart by the
        /// record's runtime type, not by the sender.
        /// </summary>
        private void GridAddEventHandlers(GridContainer grid)
        {

            grid.BeforeRecordChange += new GridContainer.RecordChangeHandler(this.Grid_BeforeRecordChange);
            grid.AfterRecordChange += new GridContainer.RecordChangeHandler(this.Grid_AfterRecordChange);
            grid.FunctionCall += new GridContainer.FunctionCallHandler(this.Grid_FunctionCall);
            grid.SwitchToEdit += new GridContainer.RecordChangeHandler(this.Grid_SwitchToEdit);
            grid.SwitchToList += new GridContainer.RecordChangeHandler(this.Grid_SwitchToList);
            grid.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.Grid_DoubleClickCell);


        }

        /// <summary>
        /// Initialize controls
        /// </summary>
        private void InitializeControls()
        {
            // GridContainer
            this.AssignControlToFontTopic(this.GridPROJECT.GridEdit, FormBase.FontTopic.GridEdit);
            // GridPROJECT gets only its edit grid assigned, since the designer sets it EditOnly;
            // all other grids get both a list and an edit font topic.
            this.AssignControlToFontTopic(this.GridDOCU.GridList, FormBase.FontTopic.GridList);
            this.AssignControlToFontTopic(this.GridDOCU.GridEdit, FormBase.FontTopic.GridEdit);
            this.AssignControlToFontTopic(this.GridJOB.GridList, FormBase.FontTopic.GridList);
            this.AssignControlToFontTopic(this.GridJOB.GridEdit, FormBase.FontTopic.GridEdit);
            this.AssignControlToFontTopic(this.GridJOBPX.GridList, FormBase.FontTopic.GridList);
            this.AssignControlToFontTopic(this.GridJOBPX.GridEdit, FormBase.FontTopic.GridEdit);
            this.AssignControlToFontTopic(this.GridLOCATION.GridList, FormBase.FontTopic.GridList);
            this.AssignControlToFontTopic(this.GridLOCATION.GridEdit, FormBase.FontTopic.GridEdit);
            this.AssignControlToFontTopic(this.GridPROJHIST.GridList, FormBase.FontTopic.GridList);
            this.AssignControlToFontTopic(this.GridPROJHIST.GridEdit, FormBase.FontTopic.GridEdit);
            this.AssignControlToFontTopic(this.GridTECHASST.GridList, FormBase.FontTopic.GridList);
            this.AssignControlToFontTopic(this.GridTECHASST.GridEdit, FormBase.FontTopic.GridEdit);
        }

        private void DisposeTabPageControls(int index)
        {
            // ToArray takes a snapshot first, because disposing a WinForms control removes it from
            // its parent's Controls collection, which would change the collection while it is
            // being enumerated.
            foreach (System.Windows.Forms.Control c in this.tabAnalyst.Tabs[index].TabPage.Controls.Cast<System.Windows.Forms.Control>().ToArray()) c.Dispose();
        }

        /// <summary>
        /// Rebuilds the analyst tab control as up to eight pie charts, one per predefined project
        /// query. Tabs 0 and 1 come from the designer and tabs 2 to 7 are added on the first run.
        /// Each page's old controls are disposed and replaced by a new ZedGraphControl, so repeated
        /// calls do not pile up charts.
        /// </summary>
        private void RefreshTabAnalyst()
        {
            // texts
            string caption = Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"total_number", @"Total-number", null);
            string text = Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"pipesections", @"Pipe-Sections", null);
            string text2 = Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"manholes", @"Manholes", null);
            string text3 = Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"notes", @"Notes", null);
            string text4 = Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"weight", @"Weight", null);
            string text5 = Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"alerts_new", @"Quality", null);
            string text6 = Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"rehab", @"Rehabilitation", null);
            string text7 = Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"Inspection_method", @"Inspection-Method", null);
            string text8 = Core.Translation.Txt(@"TORLATIX.App.WinCan.VX.ProjectForm",@"material", @"Material", null);

            // no analyst-mode
            if (!Super.WinCanAnalystModeOn)
            {
                // Analyst mode off: the tab control is hidden and its dock pane is closed, but
                // only when the pane is registered and still open.
                this.tabAnalyst.Visible = false;
                if(this.dockManager.ControlPanes.Contains(this.tabAnalyst) && !this.dockManager.PaneFromControl(this.tabAnalyst).Closed)
                {
                    // Close is skipped when the pane is already closed, so repeated refreshes
                    // cause no change.
                    this.dockManager.PaneFromControl(this.tabAnalyst).Close();
                }
            }
            else
            {
                // Analyst mode on: a pane closed by Form_Shown or by the user is reopened before
                // the charts are drawn.
                if (this.dockManager.PaneFromControl(this.tabAnalyst).Closed)
                {
                    this.dockManager.PaneFromControl(this.tabAnalyst).Closed = false;
                }

                // The control stays disabled while charts are rebuilt and is enabled again only
                // after the last chart, so the user cannot switch tabs mid-build.
                this.tabAnalyst.Enabled = false;
                this.tabAnalyst.Tabs[0].Text = text;
                this.tabAnalyst.Tabs[1].Text = text2;
                // Repaints the form, and the tab control is shown only after that.
                this.Refresh();
                this.tabAnalyst.Visible = true;

                //############################################################################
                // pipe-section
                //############################################################################
                PieItem item;
                int i = 0;
                // The old chart is disposed and the page cleared before a new one is added, so
                // each page holds exactly one chart.
                this.DisposeTabPageControls(0);
                this.tabAnalyst.Tabs[0].TabPage.Controls.Clear();
                // Titles combine the total-number caption with the chart name, and Trim removes
                // the extra space when a translation is empty. Axes and legend are hidden because
                // only the slices are shown.
                ZedGraphControl zg = new ZedGraphControl();
                this.tabAnalyst.Tabs[0].TabPage.Controls.Add(zg);
                zg.Dock = DockStyle.Fill;
                zg.Visible = true;
                zg.GraphPane.Title.Text = (caption + @" " + text).Trim();
                zg.GraphPane.XAxis.IsVisible = false;
                zg.GraphPane.YAxis.IsVisible = false;
                zg.GraphPane.Legend.Position = LegendPos.Left;
                zg.GraphPane.Legend.IsVisible = false;
                // Each statistic query must return a table named Table with a number column and an
                // abscolor column, plus a label column that differs per chart.
                DataSet ds = Query.ExecuteOnCurrentProject(Query.Predefined.ProjectSANISTAT, false);
                DataTable t = ds.Tables[@"Table"];

                foreach (DataRow r in t.Rows)
                {
                    // add a pie slice; the first one is displaced by 0.2 from the pie center
                    if (i == 0)
                    {
                        // Each row becomes one slice sized by its number, so counts of 12 and 36
                        // give the first slice a quarter of the pie. A row with SEC_USE A and
                        // number 12 is labelled A (12). Only the first slice is offset by 0.2.
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0.2, string.Format(@"{0} ({1})", r[@"SEC_USE"], r[@"number"]));
                    }
                    else
                    {
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0, string.Format(@"{0} ({1})", r[@"SEC_USE"], r[@"number"]));
                    }
                    // The stored abscolor integer is read as a full 32-bit ARGB value, top byte as
                    // alpha, and is used for both fill and border, so slices have no contrasting
                    // outline.
                    item.Border.Color = System.Drawing.Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"]));
                    item.LabelType = PieLabelType.None;
                    item.LabelDetail.IsClippedToChartRect = true;
                    i++;
                }

                this.tabAnalyst.Refresh();
                // DoEvents lets pending messages, including the repaint, be handled before the
                // next query runs.
                System.Windows.Forms.Application.DoEvents();

                //############################################################################
                // Manholes
                //############################################################################
                i = 0;
                this.DisposeTabPageControls(1);
                this.tabAnalyst.Tabs[1].TabPage.Controls.Clear();
                zg = new ZedGraphControl();
                this.tabAnalyst.Tabs[1].TabPage.Controls.Add(zg);
                zg.Dock = DockStyle.Fill;
                zg.Visible = true;
                zg.GraphPane.Title.Text = (caption + @" " + text2).Trim();
                zg.GraphPane.XAxis.IsVisible = false;
                zg.GraphPane.YAxis.IsVisible = false;
                zg.GraphPane.Legend.Position = LegendPos.Left;
                zg.GraphPane.Legend.IsVisible = false;

                // The manhole chart reads the same SEC_USE and number columns as the pipe-section
                // chart, from the MANSTAT query.
                ds = Query.ExecuteOnCurrentProject(Query.Predefined.ProjectMANSTAT, true);
                t = ds.Tables[@"Table"];
                foreach (DataRow r in t.Rows)
                {
                    // add a pie slice; the first one is displaced by 0.2 from the pie center
                    if (i == 0)
                    {
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0.2, string.Format(@"{0} ({1})", r[@"SEC_USE"], r[@"number"]));
                    }
                    else
                    {
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0, string.Format(@"{0} ({1})", r[@"SEC_USE"], r[@"number"]));
                    }
                    item.Border.Color = System.Drawing.Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"]));
                    item.LabelType = PieLabelType.None;
                    item.LabelDetail.IsClippedToChartRect = true;
                    i++;
                }

                this.tabAnalyst.Refresh();
                System.Windows.Forms.Application.DoEvents();
                
                //############################################################################
                // OBSERVATION
                //############################################################################
                if (this.tabAnalyst.Tabs.Count < 3)
                {
                    // Tabs beyond the two designer tabs are added only when missing, so later
                    // refreshes reuse them and the count stops at eight.
                    this.tabAnalyst.Tabs.Add();
                }
                i = 0;
                this.DisposeTabPageControls(2);
                this.tabAnalyst.Tabs[2].TabPage.Controls.Clear();
                zg = new ZedGraphControl();
                this.tabAnalyst.Tabs[2].TabPage.Controls.Add(zg);
                this.tabAnalyst.Tabs[2].Text = text3;
                zg.Dock = DockStyle.Fill;
                zg.Visible = true;
                zg.GraphPane.Title.Text = (caption + @" " + text3).Trim();
                zg.GraphPane.XAxis.IsVisible = false;
                zg.GraphPane.YAxis.IsVisible = false;
                zg.GraphPane.Legend.Position = LegendPos.Left;
                // The observation chart is the only one with a visible legend, placed left of the
                // pie.
                zg.GraphPane.Legend.IsVisible = true;
                ds = Query.ExecuteOnCurrentProject(Query.Predefined.ProjectERRSTAT, true);
                t = ds.Tables[@"Table"];
                foreach (DataRow r in t.Rows)
                {
                    // add a pie slice; the first one is displaced by 0.2 from the pie center
                    if (i == 0)
                    {
                        // The format places number first in the argument list but prints {1}
                        // first, so the label still reads name (count), as in the other charts.
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0.2, string.Format(@"{1} ({0})", r[@"number"], r[@"ALT_Name"]));
                    }
                    else
                    {
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0, string.Format(@"{1} ({0})", r[@"number"], r[@"ALT_Name"]));
                    }
                    item.Border.Color = System.Drawing.Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"]));
                    item.LabelType = PieLabelType.None;
                    item.LabelDetail.IsClippedToChartRect = true;
                    i++;
                }

                this.tabAnalyst.Refresh();
                System.Windows.Forms.Application.DoEvents();

                //############################################################################
                // weight
                //############################################################################
                if (this.tabAnalyst.Tabs.Count < 4)
                {
                    this.tabAnalyst.Tabs.Add();
                }
                i = 0;
                this.DisposeTabPageControls(3);
                this.tabAnalyst.Tabs[3].TabPage.Controls.Clear();
                zg = new ZedGraphControl();
                this.tabAnalyst.Tabs[3].TabPage.Controls.Add(zg);
                this.tabAnalyst.Tabs[3].Text = text4;
                zg.Dock = DockStyle.Fill;
                zg.Visible = true;
                zg.GraphPane.Title.Text = (caption + @" " + text4).Trim();
                zg.GraphPane.XAxis.IsVisible = false;
                zg.GraphPane.YAxis.IsVisible = false;
                zg.GraphPane.Legend.Position = LegendPos.Left;
                zg.GraphPane.Legend.IsVisible = false;
                ds = Query.ExecuteOnCurrentProject(Query.Predefined.ProjectWEIGHTSTAT, true);
                t = ds.Tables[@"Table"];
                foreach (DataRow r in t.Rows)
                {
                    // add a pie slice; the first one is displaced by 0.2 from the pie center
                    if (i == 0)
                    {
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0.2, string.Format(@"{0} ({1})", r[@"WEG_Name"], r[@"number"]));
                    }
                    else
                    {
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0, string.Format(@"{0} ({1})", r[@"WEG_Name"], r[@"number"]));
                    }
                    item.Border.Color = System.Drawing.Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"]));
                    item.LabelType = PieLabelType.None;
                    item.LabelDetail.IsClippedToChartRect = true;
                    i++;
                }

                this.tabAnalyst.Refresh();
                System.Windows.Forms.Application.DoEvents();

                //############################################################################
                // Quality-Alert
                //############################################################################
                if (this.tabAnalyst.Tabs.Count < 5)
                {
                    this.tabAnalyst.Tabs.Add();
                }
                i = 0;
                this.DisposeTabPageControls(4);
                this.tabAnalyst.Tabs[4].TabPage.Controls.Clear();
                zg = new ZedGraphControl();
                this.tabAnalyst.Tabs[4].TabPage.Controls.Add(zg);
                this.tabAnalyst.Tabs[4].Text = text5;
                zg.Dock = DockStyle.Fill;
                zg.Visible = true;
                zg.GraphPane.Title.Text = (caption + @" " + text5).Trim();
                zg.GraphPane.XAxis.IsVisible = false;
                zg.GraphPane.YAxis.IsVisible = false;
                zg.GraphPane.Legend.Position = LegendPos.Left;
                zg.GraphPane.Legend.IsVisible = false;
                ds = Query.ExecuteOnCurrentProject(Query.Predefined.ProjectQALERT, true);
                t = ds.Tables[@"Table"];
                foreach (DataRow r in t.Rows)
                {
                    // add a pie slice; the first one is displaced by 0.2 from the pie center
                    if (i == 0)
                    {
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0.2, string.Format(@"{0} ({1})", r[@"ALT_Name"], r[@"number"]));
                    }
                    else
                    {
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0, string.Format(@"{0} ({1})", r[@"ALT_Name"], r[@"number"]));
                    }
                    item.Border.Color = System.Drawing.Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"]));
                    item.LabelType = PieLabelType.None;
                    item.LabelDetail.IsClippedToChartRect = true;
                    i++;
                }

                this.tabAnalyst.Refresh();
                System.Windows.Forms.Application.DoEvents();

                //############################################################################
                // REHAB
                //############################################################################
                if (this.tabAnalyst.Tabs.Count < 6)
                {
                    this.tabAnalyst.Tabs.Add();
                }
                i = 0;
                this.DisposeTabPageControls(5);
                this.tabAnalyst.Tabs[5].TabPage.Controls.Clear();
                zg = new ZedGraphControl();
                this.tabAnalyst.Tabs[5].TabPage.Controls.Add(zg);
                this.tabAnalyst.Tabs[5].Text = text6;
                zg.Dock = DockStyle.Fill;
                zg.Visible = true;
                zg.GraphPane.Title.Text = (caption + @" " + text6).Trim();
                zg.GraphPane.XAxis.IsVisible = false;
                zg.GraphPane.YAxis.IsVisible = false;
                zg.GraphPane.Legend.Position = LegendPos.Left;
                zg.GraphPane.Legend.IsVisible = false;
                ds = Query.ExecuteOnCurrentProject(Query.Predefined.ProjectREHAB, true);
                t = ds.Tables[@"Table"];
                foreach (DataRow r in t.Rows)
                {
                    // add a pie slice; the first one is displaced by 0.2 from the pie center
                    if (i == 0)
                    {
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0.2, string.Format(@"{0} ({1})", r[@"SEC_REHAB"], r[@"number"]));
                    }
                    else
                    {
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0, string.Format(@"{0} ({1})", r[@"SEC_REHAB"], r[@"number"]));
                    }
                    item.Border.Color = System.Drawing.Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"]));
                    item.LabelType = PieLabelType.None;
                    item.LabelDetail.IsClippedToChartRect = true;
                    i++;
                }

                this.tabAnalyst.Refresh();
                System.Windows.Forms.Application.DoEvents();
                
                //############################################################################
                // INSMETH
                //############################################################################
                if (this.tabAnalyst.Tabs.Count < 7)
                {
                    this.tabAnalyst.Tabs.Add();
                }
                i = 0;
                this.DisposeTabPageControls(6);
                this.tabAnalyst.Tabs[6].TabPage.Controls.Clear();
                zg = new ZedGraphControl();
                this.tabAnalyst.Tabs[6].TabPage.Controls.Add(zg);
                this.tabAnalyst.Tabs[6].Text = text7;
                zg.Dock = DockStyle.Fill;
                zg.Visible = true;
                zg.GraphPane.Title.Text = (caption + @" " + text7).Trim();
                zg.GraphPane.XAxis.IsVisible = false;
                zg.GraphPane.YAxis.IsVisible = false;
                zg.GraphPane.Legend.Position = LegendPos.Left;
                zg.GraphPane.Legend.IsVisible = false;
                ds = Query.ExecuteOnCurrentProject(Query.Predefined.ProjectINSMETH, true);
                t = ds.Tables[@"Table"];
                foreach (DataRow r in t.Rows)
                {
                    // add a pie slice; the first one is displaced by 0.2 from the pie center
                    if (i == 0)
                    {
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0.2, string.Format(@"{0} ({1})", r[@"INS_Method"], r[@"number"]));
                    }
                    else
                    {
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0, string.Format(@"{0} ({1})", r[@"INS_Method"], r[@"number"]));
                    }
                    item.Border.Color = System.Drawing.Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"]));
                    item.LabelType = PieLabelType.None;
                    item.LabelDetail.IsClippedToChartRect = true;
                    i++;
                }

                this.tabAnalyst.Refresh();
                System.Windows.Forms.Application.DoEvents();
                
                //############################################################################
                // MATERIAL
                //############################################################################
                if (this.tabAnalyst.Tabs.Count < 8)
                {
                    this.tabAnalyst.Tabs.Add();
                }
                i = 0;
                this.DisposeTabPageControls(7);
                this.tabAnalyst.Tabs[7].TabPage.Controls.Clear();
                zg = new ZedGraphControl();
                this.tabAnalyst.Tabs[7].TabPage.Controls.Add(zg);
                this.tabAnalyst.Tabs[7].Text = text8;
                zg.Dock = DockStyle.Fill;
                zg.Visible = true;
                zg.GraphPane.Title.Text = (caption + @" " + text8).Trim();
                zg.GraphPane.XAxis.IsVisible = false;
                zg.GraphPane.YAxis.IsVisible = false;
                zg.GraphPane.Legend.Position = LegendPos.Left;
                zg.GraphPane.Legend.IsVisible = false;
                ds = Query.ExecuteOnCurrentProject(Query.Predefined.ProjectMAT, true);
                t = ds.Tables[@"Table"];
                foreach (DataRow r in t.Rows)
                {
                    // add a pie slice; the first one is displaced by 0.2 from the pie center
                    if (i == 0)
                    {
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0.2, string.Format(@"{0} ({1})", r[@"SEC_Material"], r[@"number"]));
                    }
                    else
                    {
                        item = zg.GraphPane.AddPieSlice((System.Convert.ToDouble(r[@"number"])), Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"])), 0, string.Format(@"{0} ({1})", r[@"SEC_Material"], r[@"number"]));
                    }
                    item.Border.Color = System.Drawing.Color.FromArgb(System.Convert.ToInt32(r[@"abscolor"]));
                    item.LabelType = PieLabelType.None;
                    item.LabelDetail.IsClippedToChartRect = true;
                    i++;
                }
                // Enabling happens only here, after all eight charts are built. An exception in
                // any query leaves the tab control disabled.
                this.tabAnalyst.Enabled = true;
            }
        }

        #region " Events "

		// --------------------------------------------------------------------------------
        // Event 
        // --------------------------------------------------------------------------------
        private string Form_OSDGetDBData(TORLATIX.WinCanCOMM_V4.WinCanCOMM.MaskTypes type)
        {
            // cast
            TORLATIX.WinCan.Data.EF.SECTION sec = (TORLATIX.WinCan.Data.EF.SECTION)this.CurrentMainObject;

            TORLATIX.WinCan.Data.EF.SECINSP currInsp = (TORLATIX.WinCan.Data.EF.SECINSP)this.CurrentInspection;
            TORLATIX.WinCan.Data.EF.SECOBS currObs = (TORLATIX.WinCan.Data.EF.SECOBS)this.CurrentObservation;
            string res = @"";

            // Every mask type returns a fixed tag, except SECOBS, which returns the current
            // observation's OBS_Observation text. A mask type not listed, or SECOBS with no
            // current observation, returns an empty string.
            switch (type)
            {
                case WinCanCOMM.MaskTypes.SECTION: //Section
                    res += "SECTION";
                    break;
                case WinCanCOMM.MaskTypes.SECINSP: //Section
                    res += "SECINSP";
                    break;
                case WinCanCOMM.MaskTypes.SECOBS:
                    if (currObs != null)
                    {
                        res += currObs.OBS_Observation;
                    }
                    break;
                case WinCanCOMM.MaskTypes.NODE1:
                    res += "NODE";
                    break;
                case WinCanCOMM.MaskTypes.NODE2:
                    res += "NODE2";
                    break;
                case WinCanCOMM.MaskTypes.NODOBS:
                    res += "NODOBS";
                    break;
            }
            return res;
        }

        // --------------------------------------------------------------------------------
        // Event 
        // --------------------------------------------------------------------------------
        private void Messaging_NewMessage(object sender, TORLATIX.Core.Messages message, params object[] args)
        {
            // only execute if the project behind this form is active
            if(TORLATIX.WinCan.WCProject.CurrentProject != this.m_WCProject) return;

            // Messages for other projects return early; the check compares project object
            // references, not keys.
            Type type = null;

            switch (message)
            {
                case TORLATIX.Core.Messages.MESSAGE_RECORDCREATED:

                    // Record creation or deletion rebuilds the charts only when this form is the
                    // active MDI child, so a form in the background does not rerun all eight
                    // queries.
                    if (Super.TheMainForm.ActiveMdiChild.Equals(this) )
                    {
                        this.RefreshTabAnalyst();
                    }

                    break;

                case TORLATIX.Core.Messages.MESSAGE_RECORDDELETED:

                    if (Super.TheMainForm.ActiveMdiChild.Equals(this) )
                    {
                        this.RefreshTabAnalyst();
                    }

                    break;

                case TORLATIX.Core.Messages.R_SAVED:

                    // args[0] must be the saved entity. A saved JOBPX reloads just the JOBPX grid
                    // for the current JOB, and any other type reloads the four lists in
                    // RefreshPRJList.
                    type = args[0].GetType();
                    if (type == typeof(JOBPX)) {
                        GridJOBPX.SetDataSource(this.QueryDataForGrid(GridJOBPX));
                    } else {
                        this.RefreshPRJList();
                    }
                    break;

                // Imports use the same rule as saves: a JOBPX import refreshes only the JOBPX
                // grid.
                case TORLATIX.Core.Messages.R_IMPORTED: //JOBPX.Import messages
                    type = args[0].GetType();
                    if (type.Equals(typeof(JOBPX))) {
                        GridJOBPX.SetDataSource(this.QueryDataForGrid(GridJOBPX));
                    } else {
                        this.RefreshPRJList();
                    }
                    break;

                default:
                    break;
            }
        }

        // --------------------------------------------------------------------------------
        // ProjectForm (Event)
        // --------------------------------------------------------------------------------
        private bool Messaging_ExecutionRequested(object sender, TORLATIX.Core.ExecutionTopic topic)
        {
            // Returns true for every topic without looking at it.
            bool ret = true;
            
            return ret;
        }

        // --------------------------------------------------------------------------------
        // MDI-Child-Form (Event)
        // --------------------------------------------------------------------------------
        private void Form_Shown(object sender, System.EventArgs e)
        {
            // Finishes the layout after the form is first shown: it adjusts panes, sets titles and
            // template, loads data, builds charts, then ends the loading state.
            this.Refresh();
            //
            // Dock after load due to DialogSetPage.ShowDialog...
            //
            this.DockManagerDockControl(this.tabAnalyst, this.GridPROJECT, true);
            // tabAnalyst and GridJOBPX already have panes in the designer layout, so
            // DockManagerDockControl finds them and adds nothing. tabAnalyst is only closed here,
            // and RefreshTabAnalyst reopens it in analyst mode.
            this.DockManagerDockControl(this.GridJOBPX, this.GridJOB, false);
            // Activation brings GridJOB to the front of its tab group, overriding the designer's
            // selected tab, which is GridJOBPX.
            this.dockManager.ControlPanes[this.GridJOB].Activate();

            this.InitializeLanguage();
            // Guid.Empty makes ChangeTemplate fall back to the project's default template. This
            // runs before RefreshPRJList, so the grids have a template before data arrives.
            if (this.CurrentTemplate == null) ChangeTemplate(Guid.Empty);

            // Loads PROJECT, JOB, TECHASST and PROJHIST. JOBPX stays empty until a JOB record
            // change fills it.
            this.RefreshPRJList();
            //
            // close the following windows
            //
            this.dockManager.ControlPanes[this.GridDOCU].Close();
            // Documentation and location are closed again here, even though Form_Load already
            // closed them when their panes existed.
            this.dockManager.ControlPanes[this.GridLOCATION].Close();

            // Charts are built after the panes are settled, so in analyst mode the pane closed
            // above is reopened with fresh charts.
            this.RefreshTabAnalyst();

            // hide splash
            this.IsLoading = false;
            // Clearing IsLoading lets Form_Activated refresh the charts from now on, and the
            // splash opened in Form_Load is closed.
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            TORLATIX.WinCan.SplashScreen.LoadingBoxGateway.Close(false);
        }

        // --------------------------------------------------------------------------------
        // MDI-Child-Form (Event)
        // --------------------------------------------------------------------------------
        private void Form_Load(object sender, EventArgs e)
        {
            // show splash
            TORLATIX.WinCan.SplashScreen.LoadingBoxGateway.Show(this, null);
            // The splash and the AppStarting cursor stay until Form_Shown resets them.
            System.Windows.Forms.Cursor.Current = Cursors.AppStarting;
            //
            // close standard windows
            //
            if(this.dockManager.ControlPanes.Contains(this.GridDOCU) ) this.dockManager.ControlPanes[this.GridDOCU].Close();
            // The Contains checks avoid indexing ControlPanes for a control that has no pane.
            if(this.dockManager.ControlPanes.Contains(this.GridLOCATION) ) this.dockManager.ControlPanes[this.GridLOCATION].Close();
        }

        // --------------------------------------------------------------------------------
        // MDI-Child-Form (Event)
        // --------------------------------------------------------------------------------
        private void Form_Activated(object sender, System.EventArgs e)
        {
            // ScanEx
            ScanExInteraction.HideScanEx();


            // Forces the maximized state each time this runs, matching the designer's initial
            // WindowState.
            if (this.WindowState != FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }

          
            // reset cached values on all grids
            foreach (GridContainer container in this.m_GridContainers)
            {                
                // Cached values are reset only on the five grids in m_GridContainers.
                container.ResetCachedValues();
            }

            // Grid ProjectGeneral when active
            this.GridPROJECT.Focus();

            // Refresh the tab analyst to show the correct values.
            if (!this.IsLoading) this.RefreshTabAnalyst();
        }

        // --------------------------------------------------------------------------------
        // MDI-Child-Form (Private Sub)
        // --------------------------------------------------------------------------------
        private void DockManagerDockControl(System.Windows.Forms.Control ctrl, System.Windows.Forms.Control asTabInCtrl, bool closeAfterLoad = false)
        {
            //
            // check if the control already has a pane
            //
            bool hasParent = true;
            // hasParent is true until a pane holding ctrl is found, so true here means ctrl has no
            // pane yet.
            DockableControlPane pane = null;
            // Looks for an existing pane whose control is ctrl; when one exists it is reused and
            // nothing is added.
            foreach (DockableControlPane p in this.dockManager.ControlPanes)
            {
                if (p.Control.Equals(ctrl))
                {
                    pane = p;
                    hasParent = false;
                    break;
                }
            }

            // no pane yet
            if (hasParent)
            {
                // add control as tab to asTabInCtrl
                foreach (DockableControlPane p in this.dockManager.ControlPanes)
                {
                    if (p.Control.Equals(asTabInCtrl))
                    {
                        // Layout is suspended only on this adding path; the guarded ResumeLayout
                        // below resumes it.
                        this.dockManager.SuspendLayout();
                        pane = new DockableControlPane(ctrl);
                        this.dockManager.ControlPanes.Add(pane);
                        // The new pane joins the dock area of the pane that holds asTabInCtrl, and
                        // that area is switched to a tab group so both show as tabs.
                        p.DockAreaPane.Panes.Add(pane);
                        p.DockAreaPane.ChildPaneStyle = ChildPaneStyle.TabGroup;
                        break;
                    }
                }
            }

            // With closeAfterLoad, the found or newly added pane is closed at once; pane stays
            // null when neither ctrl nor asTabInCtrl has a pane.
            if (closeAfterLoad) pane.Close();
            // IsLayoutSuspended guards the resume, so an earlier path that never suspended does
            // not resume.
            if (this.dockManager.IsLayoutSuspended) this.dockManager.ResumeLayout();

        }

        #endregion

        #region " Grid Events "

        // --------------------------------------------------------------------------------
        // Grid (BeforeRecordChange)
        // --------------------------------------------------------------------------------
        private void Grid_BeforeRecordChange(dynamic record, out bool cancelBeforeRowChange)
        {
            // A JOB row about to change clears the JOBPX grid and shows a wait cursor;
            // Grid_AfterRecordChange reloads JOBPX and restores the cursor. Other types pass
            // through with cancel set to false.
            cancelBeforeRowChange = false;
            Type type = record.GetType();
            if (type.Equals(typeof(TORLATIX.WinCan.Data.EF.JOB)) )
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                // The cast picks the single-entity overload of SetDataSource, so null empties the
                // grid and no stale JOBPX children show for the next JOB.
                this.GridJOBPX.SetDataSource((EntityObject)null);
            }
        }

        /// <summary>
        /// Only a JOBPX container yields data, namely the JOBPX children of the project's current
        /// JOB. Any other type returns null.
        /// </summary>
        private System.Data.Objects.DataClasses.EntityObject[] QueryDataForGrid(GridContainer container) {
            System.Data.Objects.DataClasses.EntityObject[] data = null;
            Type type = container.CurrentDataType;
            if (type.Equals(typeof(TORLATIX.WinCan.Data.EF.JOBPX))) {
                // The current JOB comes from the project, so SetCurrentObject must already have
                // been called for the selected JOB.
                JOB job = (JOB) m_WCProject.GetCurrentObject(typeof(JOB));
                // The JOBPX navigation collection is loaded from the store only on first access
                // and later reads reuse it, so IsLoaded stays true and later database changes need
                // a reload.
                if (!job.JOBPX.IsLoaded) job.JOBPX.Load();
                data = (from item in job.JOBPX select item).ToArray();
            }

            return data;
        }


        /// <summary>
        /// The type argument is ignored and the container's own CurrentDataType decides the result.
        /// </summary>
        private System.Data.Objects.DataClasses.EntityObject[] Grid_RequestRefreshData(GridContainer container, Type type) {
            return QueryDataForGrid(container);
        }

        // --------------------------------------------------------------------------------
        // Grid (AfterRecordChange)
        // --------------------------------------------------------------------------------
        private void Grid_AfterRecordChange(dynamic record, out bool cancelBeforeRowChange)
        {
            cancelBeforeRowChange = false;
            // A null record, meaning no selection, is ignored, and the grids stay as they are.
            if (record == null) {} else {
                Type type = record.GetType();
                if (type.Equals(typeof(TORLATIX.WinCan.Data.EF.JOB)) ) {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    // The new JOB becomes the project's current object first, because
                    // QueryDataForGrid reads the current JOB from the project.
                    this.m_WCProject.SetCurrentObject(record);
                    // Clears the project's current JOBPX, so the earlier JOB's child is no longer
                    // the current object.
                    this.m_WCProject.ResetCurrentObject(typeof(JOBPX));
                    TORLATIX.WinCan.Data.EF.JOB job = (TORLATIX.WinCan.Data.EF.JOB) record;
                    // Reloads the JOBPX grid from the newly current JOB, pairing with the clear in
                    // Grid_BeforeRecordChange.
                    this.GridJOBPX.SetDataSource(QueryDataForGrid(this.GridJOBPX));
                    // Change cursor
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }

            }
        }

        // --------------------------------------------------------------------------------
        // Grid (SwitchToList)
        // --------------------------------------------------------------------------------
        // dynamic-record result by switching to list
        private void Grid_SwitchToList(dynamic record, out bool cancelBeforeRowChange)
        {
            cancelBeforeRowChange = false;
            Type type = record.GetType();
            // Leaving JOBPX edit mode re-enables GridJOB, which Grid_SwitchToEdit disabled.
            if (type == typeof(TORLATIX.WinCan.Data.EF.JOBPX)) this.GridJOB.Enabled = true;

        }

        // --------------------------------------------------------------------------------
        // Grid (SwitchToEdit)
        // --------------------------------------------------------------------------------
        // dynamic-record result by switching to edit
        private void Grid_SwitchToEdit(dynamic record, out bool cancelBeforeRowChange)
        {
            cancelBeforeRowChange = false;
            Type type = record.GetType();
            // While a JOBPX record is edited, GridJOB is disabled, so the JOB selection that the
            // JOBPX list depends on cannot change underneath it.
            if (type == typeof(TORLATIX.WinCan.Data.EF.JOBPX)) this.GridJOB.Enabled = false;

        }


        // --------------------------------------------------------------------------------
        // Project (FunctionCall)
        // --------------------------------------------------------------------------------
        private void Grid_FunctionCall(object sender, Functions.FunctionCallEventArgs e)
        {
            if(e.Function == null) return;
            // The function id is cast to NamedFunctions. Cancel, save and every other function
            // currently lead to no action.
            switch((NamedFunctions)e.Function.Id)
            {
                case NamedFunctions.INSPECTION_Cancel:
                    break;

                case NamedFunctions.INSPECTION_Save:
                    break;
                    

                default:
                    break;
            }
        }

        // --------------------------------------------------------------------------------
        // Project (Double-click on cell)
        // --------------------------------------------------------------------------------
        private void Grid_DoubleClickCell(object sender, Infragistics.Win.UltraWinGrid.DoubleClickCellEventArgs e)
        {
        }

        #endregion

        #region " Grid general functions "

        /// <summary>
        /// Reloads four grids from the project's entity sets, keeping only rows whose Deleted
        /// column is null. PROJECT rows come unsorted; JOB, TECHASST and PROJHIST rows are sorted
        /// by their SortOrder column.
        /// </summary>
        public void RefreshPRJList()
        {
            //
            // PROJECT
            //
            ObjectSet<PROJECT> projectSet = this.m_WCProject.UserDatabase.Entity.PROJECT;


            // ToList runs the query at once and stores the entities as EntityObject, the type
            // SetDataSource takes, so the grid gets a fixed list rather than a live query.
            List<EntityObject> data = (from item in projectSet
                                       where (item.PRJ_Deleted == null)
                                       select item).ToList<EntityObject>();

            // GridPROJECT receives the whole non-deleted PROJECT set, not only this project's row.
            GridPROJECT.SetDataSource(data);

            //
            // JOB
            //
            ObjectSet<JOB> jobSet = this.m_WCProject.UserDatabase.Entity.JOB;
            IQueryable<JOB> jobqrysJoin = from item in jobSet
                                          where (item.JOB_Deleted == null)
                                       select item;
            // The deleted filter and the sort order combine into one query that runs when ToList
            // is called.
            data =    (from item in jobqrysJoin
                           orderby (item.JOB_SortOrder)
                           select item).ToList<EntityObject>();

            // JOBPX is not reloaded here; it follows the JOB selection through
            // Grid_AfterRecordChange.
            GridJOB.SetDataSource(data);

            //
            // TECHASST
            //
            ObjectSet<TECHASST> techasstSet = this.m_WCProject.UserDatabase.Entity.TECHASST;
            IQueryable<TECHASST> techasstqrysJoin = from item in techasstSet
                                                    where (item.TEA_Deleted == null)
                                       select item;
            data =   (from item in techasstqrysJoin
                           orderby (item.TEA_SortOrder)
                           select item).ToList<EntityObject>();

            GridTECHASST.SetDataSource(data);

            
            //
            // PROJHIST
            //
            ObjectSet<PROJHIST> projhistSet = this.m_WCProject.UserDatabase.Entity.PROJHIST;
            IQueryable<PROJHIST> projhistqrysJoin = from item in projhistSet
                                                    where (item.H_Deleted == null)
                                       select item;
            data =    (from item in projhistqrysJoin
                           orderby (item.H_SortOrder)
                           select item).ToList<EntityObject>();

            GridPROJHIST.SetDataSource(data);
        }

        #endregion

        #region " Predefined functions "


        #endregion

        #region " External functions "


        /// <summary>
        /// Resolves a template, pushes it to every registered grid, and stores it as the project's
        /// section template. The order of choice is the requested key, then the project's default
        /// template, and when the lookup returns nothing, the first template used by a live
        /// inspection, then the first non-deleted system template.
        /// </summary>
        public void ChangeTemplate(Guid template)
        {
           	//load Template
            TORLATIX.WinCan.Data.EF.SYSTPL[] s = null;

            try
            {
                // Guid.Empty stands for the project default. If PRJ_DefTemplate_REF has no value,
                // Value throws and the catch below takes over.
                if (template == Guid.Empty) template = m_WCProject.ThisProject.PRJ_DefTemplate_REF.Value;
                // Asking for the template that is already current returns early, so grids are not
                // rebuilt needlessly.
                if (this.CurrentTemplate != null && this.CurrentTemplate.TPL_PK.Equals(template)) return;
                // The key goes into a filter string of the form TPL_PK = followed by the Guid's
                // default string form.
                s = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.SYSTPLS("TPL_PK = " + template + "", "", 0, 0);
            }
            catch
            {
                // Any exception in the lookup, including a missing default, leads to a query with
                // empty filter arguments.
                s = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.SYSTPLS("", "", 0, 0);
            }

            // Nothing found: fall back to a template taken from the project's own data.
            if (s.Length < 1)
            {
                var inspections = this.m_WCProject.UserDatabase.Entity.SECINSP;
                var sections = this.m_WCProject.UserDatabase.Entity.SECTION;
                var joined =
                    from insp in inspections
                    join sec in sections on insp.INS_Section_FK equals sec.OBJ_PK
                    select new { insp, sec };

                // Joins inspections to sections and keeps template references from inspections
                // that are not deleted, have a template, and belong to sections whose OBJ_Type is
                // not UNDEF. FirstOrDefault takes the first match in the order the store returns,
                // not the most used one.
                var MaxTemplateUse =
                 from item in joined
                 where item.insp.INS_Deleted == null && item.sec.OBJ_Type != "UNDEF" && item.insp.INS_Template_REF != null
                 select item.insp.INS_Template_REF;

                // first inspection-template in use
                Guid? MaxTemplate = MaxTemplateUse.FirstOrDefault();


                // A project with no such inspection falls back to the first non-deleted system
                // template, so a template is still set when sections exist without inspections.
                if (!MaxTemplate.HasValue)
                {
                    //damit z.b. im Notizblock mit Sections gezeichnet (ohne Inspektion) werden kann muss MaxTemplate auf System-Template gesetzt werden
                    MaxTemplate = (from item in TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Entity.SYSTPL
                                   where (item.TPL_Deleted == null)
                                       select item.TPL_PK).FirstOrDefault();
                }
                // If both fallbacks find nothing, MaxTemplate is null and the filter ends in an
                // empty value.
                s = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.SYSTPLS("TPL_PK = " + MaxTemplate + "", "", 0, 0);
            }

            // First throws when the final lookup returns no template, so at least one template
            // must be reachable.
            this.CurrentTemplate = s.First();
            Super.TheMainForm.MdiChildTitleChanged("TEMPLATE " + this.CurrentTemplateName + "");

            // activate new template for grid
            foreach (GridContainer container in this.m_GridContainers)
            {
                // Only containers in m_GridContainers get the new template, so GridDOCU and
                // GridLOCATION keep theirs.
                container.ChangeTemplate(this.CurrentTemplate, true);
            }

            // The chosen template is also stored on the project as its section template.
            this.m_WCProject.CurrentTemplateSection = this.CurrentTemplate; 
        }

        /// <summary>
        /// Polls the grid until its current object equals obj or the time runs out. It returns true
        /// on a match and false on timeout, after about three seconds by default.
        /// </summary>
        private bool WaitForActivationOfObject(GridContainer grid, EntityObject obj, int seconds = 3)
        {
            bool ret = false;

            // wait up to the given number of seconds (due to faster grid cache later)
            DateTime end = DateTime.Now.AddSeconds(seconds);

            // The deadline is fixed once before the loop, so a seconds value of 0 or less never
            // enters the loop and returns false at once.
            while (end > DateTime.Now)
            {
                // Keeps waiting while the grid has no current object yet.
                if (grid.CurrentObject != null && grid.CurrentObject.Equals(obj))
                {
                    // Equals on the grid's current object decides the match, so a different
                    // instance of the same record matches only if that entity's Equals says so.
                    ret = true;
                    break;
                }

                // do some processing so loop is not black...
                System.Windows.Forms.Application.DoEvents();
            }

            // Every pass calls DoEvents, so other UI events can run while this method waits.
            return ret;
        }

        #endregion
    }
}
