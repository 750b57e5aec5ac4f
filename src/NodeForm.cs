/*
 * Runs the node (shaft) window: a main grid of nodes with dependent grids for buildings, parts,
 * entries, inspections, status points and observations, plus 2D and 3D manhole drawings, all
 * placed in panes of a dock manager. Selecting a row flows through Grid_BeforeRecordChange, which
 * empties the dependent grids, and then Grid_AfterRecordChange, which sets the project's current
 * object before QueryDataForGrid reloads the children from that current node or inspection. Node
 * changes also redraw both manhole views and notify the video container, the map and the 3D view.
 * Broadcasts through Messaging and the mediator refresh grids after new or delete actions and keep
 * the observation selection in line with distances picked elsewhere. Start-up runs in order: the
 * constructor calls Initialize, Load shows the loading box, and Shown docks panes, chooses a
 * template, loads the node list and waits until every grid has finished loading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Windows.Forms;
using System.Linq;
using System.Threading;

using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using devDept.Serialization;

using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;

using TORLATIX.Core;
using TORLATIX.Core.VX.LOGIC;
using MQLib;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.DataExchange;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.DrawGraph;
using TORLATIX.WinCan.Graphics;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCanCOMM_V4;
using TORLATIX.WinCan.SplashScreen;
using TORLATIX.App.WinCan.VX.PIPEGRAPH;
using Node = TORLATIX.WinCan.Business.Node;
using Translation = TORLATIX.Core.Translation;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Shaft form.
    /// </summary>
    public partial class NodeForm : FormBase
    {
        /// <summary>
        /// WinCan project.
        /// </summary>
        private WCProject m_WCProject;
        /// <summary>
        /// List of grids of the form.
        /// </summary>
        private List<GridContainer> m_GridContainers = new List<GridContainer>();
        private ObjectResult<EntityObject> m_CurrentMainObjects = null;

        /// <summary>
        /// List of dock panels of the form with their initial states.
        /// </summary>
        private Dictionary<DockableControlPane, bool> m_DockPanelStates = new Dictionary<DockableControlPane, bool>();

        /// <summary>
        /// 3D manhole control.
        /// </summary>
        private PIPEGRAPH.Manhole3DControl manhole3DControl = null;
        /// <summary>
        /// Viewport of the 3D manhole view.
        /// </summary>
        private WCViewportLayout manhole3DViewport;
        /// <summary>
        /// Button to enable the 3D view.
        /// </summary>
        private System.Windows.Forms.Button buttonEnable3D;
        /// <summary>
        /// True if the form is disposed.
        /// </summary>
        private bool IsDisposed_NodeForm;

        /// <summary>
        /// Grid.
        /// </summary>
        protected override GridContainer Grid_MainObject { get { return GridNodes; } }
        /// <summary>
        /// Grid.
        /// </summary>
        protected override GridContainer Grid_Inspections { get { return GridInspections; } }
        /// <summary>
        /// Grid.
        /// </summary>
        protected override GridContainer Grid_Observations { get { return GridObservations; } }

        /// <summary>
        /// Returns the primary key of the inspection at the given index of the inspections grid's
        /// current list. The index must lie inside that list, and every item in it is cast to
        /// NODINSP.
        /// </summary>
        protected override Guid inspectionPKatRow(int rowNr)
        {
            return ((NODINSP)GridInspections.CurrentListObjects()[rowNr]).INS_PK;
        }

        /// <summary>
        /// NodeForm constructor.
        /// </summary>
        public NodeForm()
            : base()
        {
            // This overload gives no project, so the project field keeps its default null.
            this.Initialize();
        }

        /// <summary>
        /// NodeForm constructor.
        /// </summary>
        /// <param name="project">WinCan project</param>
        public NodeForm(WCProject project)
            : base()
        {
            // The project has to be stored before Initialize runs, because Initialize reads it for
            // the caption, both manhole controls, the base class and every grid.
            m_WCProject = project;
            this.Initialize();
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        private void Initialize()
        {
            // STANDARD - InitializeComponent
            this.InitializeComponent();

            // STANDARD - Main part of Initialize
            if (!this.DesignMode)
            {
                // The caption starts as the project key; UpdateWindowText replaces it later when a
                // template or node is chosen.
                this.Text = this.m_WCProject.ThisProject.PRJ_Key;
                this.manhole2DControl.m_WCProject = this.m_WCProject;

                // The 3D control gets this form as its owner and shares the same project as the 2D
                // control, so both views draw from one data set.
                this.manhole3DControl = new PIPEGRAPH.Manhole3DControl(this);
                this.manhole3DControl.m_WCProject = this.m_WCProject;

                // The viewport is created and unlocked now, but it is only placed into the 3D
                // panel when the user presses the Enable 3D button; until then the panel holds
                // nothing but that button.
                this.manhole3DViewport = new WCViewportLayout();
                this.manhole3DViewport.Unlock("YOUR-EYESHOT-LICENSE-KEY");
                // Layout of the 3D panel is suspended while the button is added and set up, and
                // resumed afterwards without forcing an immediate layout pass.
                panelForManholeGraph3D.SuspendLayout();
                this.buttonEnable3D = new System.Windows.Forms.Button();
                panelForManholeGraph3D.Controls.Add(this.buttonEnable3D);
                //
                // buttonEnable3D
                //
                this.buttonEnable3D.Location = new System.Drawing.Point(33, 29);
                this.buttonEnable3D.Name = "buttonEnable3D";
                this.buttonEnable3D.Size = new System.Drawing.Size(75, 23);
                this.buttonEnable3D.TabIndex = 0;
                this.buttonEnable3D.Text = "Enable 3D";
                this.buttonEnable3D.UseVisualStyleBackColor = true;
                // The click handler swaps the button for the real viewport, so the 3D view stays
                // empty until the user asks for it.
                this.buttonEnable3D.Click += new System.EventHandler(this.buttonEnable3D_Click);
                panelForManholeGraph3D.ResumeLayout(false);

                this.manhole2DControl.InitializePipeNetwork(false /*IsIntegrationModeActive*/);

                // Update the 3D model, when distance has been selected in another Section Form.
                WCMediator mediator = WCMediator.GetInstance();
                // The mediator is a shared instance, so this subscription holds a reference to the
                // form until Dispose removes it. Distances picked in another form arrive here and
                // move the observation selection.
                mediator.DistanceChanged += new EventHandler<WCEventArgs>(this.DistanceChanged);
                
                // The form registers itself and its project with the base class before the
                // base-class panel properties and the profile are set.
                InstancingForm = this;
                this.SetWCProject(this.m_WCProject, "");

                // Photo and video content goes into the inner panel that fills panelForVideo, not
                // into the dockable panel itself.
                PhotoVideoPanel = panelForVideoNonDockable;
                OSDPanel = panelForOSD;
                DockManager = this.dockManager;

                // The order matters: grids must be configured by InitializeGrids before
                // InitializeControls registers functions on them and assigns fonts to their list
                // and edit parts.
                this.SetProfile();
                this.InitializeLanguage();
                this.InitializeEventHandlers();
                this.InitializeGrids();
                this.InitializeControls();
            }
        }

        /// <summary>
        /// Button click handler.
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">Event parameter</param>
        private void buttonEnable3D_Click(object sender, EventArgs e)
        {
            // The button is removed and disposed here, so this handler can only run once.
            this.panelForManholeGraph3D.Controls.Remove(this.buttonEnable3D);
            this.buttonEnable3D.Dispose();
            this.buttonEnable3D = null;
            // CreateViewportLayout builds the viewport inside the 3D panel and returns it. The 3D
            // control keeps it, and the field is set to null so that Dispose, which only disposes
            // a non-null field, leaves the control's viewport alone. If the button is never
            // pressed, Dispose frees the unused viewport instead.
            this.manhole3DViewport = PanelFor3D.CreateViewportLayout(this.manhole3DViewport, this.panelForManholeGraph3D);
            this.manhole3DControl.SetViewportLayout(this.manhole3DViewport);
            this.manhole3DViewport = null;
        }

        /// <summary>
        /// Initialize event handlers.
        /// </summary>
        private void InitializeEventHandlers()
        {
            // Messaging events are static, so the form stays referenced by them until Dispose
            // removes both handlers.
            Messaging.ExecutionRequested += new Messaging.ExecutionRequestedHandler(Messaging_ExecutionRequested);
            Messaging.NewMessage += new Messaging.NewMessageHandler(Messaging_NewMessage);

            // Load shows the loading box; Shown does the heavy start-up work and closes it again.
            this.Load += new EventHandler(this.Form_Load);
            this.Shown += new EventHandler(this.Form_Shown);
            // The on-screen display asks for text through this event and gets the answer built by
            // Form_OSDGetDBData.
            this.OSDGetDBData += new GetDBDataEvent(this.Form_OSDGetDBData);
        }

        /// <summary>
        /// Initialize language.
        /// </summary>
        private void InitializeLanguage()
        {
            ////////////////////////////////////////////////////////////////////
            // Widows

            this.SetDockWindowTitle(this.manhole2DControl, Translation.Txt("TORLATIX.App.WinCan.VX.NodeForm", "WT", "Schachtaufbau"));
            // Each title is looked up under this form's key and the "WT" group; the German text is
            // the default when no translation exists. Form_Shown calls this method again after
            // panes have been docked together.
            this.SetDockWindowTitle(this.panelForManholeGraph3D, Translation.Txt("TORLATIX.App.WinCan.VX.NodeForm", "WT", "3D-Ansicht"));

            // The node grid's pane title; the designer text for this pane is replaced here at run
            // time.
            this.SetDockWindowTitle(this.GridNodes, Translation.Txt("TORLATIX.App.WinCan.VX.NodeForm", "WT", "Schacht"));
            this.SetDockWindowTitle(this.GridNODBLDG, Translation.Txt("TORLATIX.App.WinCan.VX.NodeForm", "WT", "Bauteile der Schachtdatei"));
            this.SetDockWindowTitle(this.GridNodeEntries, Translation.Txt("TORLATIX.App.WinCan.VX.NodeForm", "WT", "Zuläuf am Schacht"));
            this.SetDockWindowTitle(this.GridNodeParts, Translation.Txt("TORLATIX.App.WinCan.VX.NodeForm", "WT", "Einbauten am Schacht"));
            this.SetDockWindowTitle(this.GridInspections, Translation.Txt("TORLATIX.App.WinCan.VX.NodeForm", "WT", "TV Untersuchung"));
            this.SetDockWindowTitle(this.GridObservations, Translation.Txt("TORLATIX.App.WinCan.VX.NodeForm", "WT", "Beobachtungen"));

            // The status grid is docked with the node grid in Form_Shown, and this title is what
            // appears on its tab.
            this.SetDockWindowTitle(this.GridSTAT, Translation.Txt("TORLATIX.App.WinCan.VX.NodeForm", "WT", "Definierte Kriterien (Statuspunkte)"));

            this.SetDockWindowTitle(this.panelForOSD, Translation.Txt("TORLATIX.App.WinCan.VX.NodeForm", "WT", "Funktionsleiste"));
            // The video pane title, shown on the pane that holds panelForVideo.
            this.SetDockWindowTitle(this.panelForVideo, Translation.Txt("TORLATIX.App.WinCan.VX.NodeForm", "WT", "Fotolibrary mit Video"));
        }

        /// <summary>
        /// Initialize function state.
        /// </summary>
        private void InitializeFunctionState()
        {
            Functions.SetState(NamedFunctions.NODE_New, true);
            Functions.SetState(NamedFunctions.NODE_Edit, true);
            Functions.SetState(NamedFunctions.NODE_Delete, true);
            Functions.SetState(NamedFunctions.NODE_Save, false);
            Functions.SetState(NamedFunctions.NODE_Cancel, false);
        }

        /// <summary>
        /// Initialize grids.
        /// </summary>
        private void InitializeGrids()
        {
            // Clearing first keeps the list free of duplicates if grids are initialised again. The
            // list is what Form_Shown waits on, what ChangeTemplate updates, what the edit-mode
            // checks search and what Dispose frees.
            this.m_GridContainers.Clear();

            // Only the node grid uses the new data source path; it is filled by SetDataSource2 in
            // RefreshNODList rather than by QueryDataForGrid.
            this.GridNodes.UseNewGridDatasource = true;

            this.RegisterGridContainer(typeof(NODE), this.GridNodes);
            this.GridNodes.Color = UISettings.Current.GeneralColors_Nodes;
            this.GridNodes.SetWCProject(this.m_WCProject);
            // The third argument is the parent type. The node grid has none, while the child grids
            // pass typeof(NODE) or typeof(NODINSP), which gives the chain node, then inspection,
            // then status points and observations.
            this.GridNodes.SetDataSourceType(typeof(NODE), "MacpListView", null, false);
            this.GridNodes.ShowList();

            // The wizard is switched on when the module is not disabled and the current template
            // key contains "MACP". Keys such as "MACP+" or "NO MACP" already contain "MACP", so
            // the first test decides. The comparison here is case-sensitive.
            if (!TORLATIX.App.WinCan.VX.Properties.Settings.Default.DisabledModules.Contains("MacpWizard")
                && (TORLATIX.WinCan.WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("MACP") ||
                TORLATIX.WinCan.WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("MACP+") ||
                TORLATIX.WinCan.WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("NO MACP")))
            {
                // Only switched on here; ChangeTemplate sets the flag again, either way, every
                // time the template changes.
                this.GridNodes.WizardEnabled = true;
            }

            this.m_GridContainers.Add(this.GridNodes);

            this.RegisterGridContainer(typeof(NODBLDG), this.GridNODBLDG);

            this.GridNODBLDG.SetWCProject(this.m_WCProject);
            // Buildings hang off the current node and use the same list view name as the node
            // grid.
            this.GridNODBLDG.SetDataSourceType(typeof(NODBLDG), "MacpListView", typeof(NODE), false);
            this.GridNODBLDG.ShowList();

            this.m_GridContainers.Add(this.GridNODBLDG);

            this.RegisterGridContainer(typeof(NODPART), this.GridNodeParts);

            this.GridNodeParts.SetWCProject(this.m_WCProject);
            this.GridNodeParts.SetDataSourceType(typeof(NODPART), "MacpListView", typeof(NODE), false);
            this.GridNodeParts.ShowList();

            this.m_GridContainers.Add(this.GridNodeParts);

            this.RegisterGridContainer(typeof(NODENTRY), this.GridNodeEntries);

            this.GridNodeEntries.SetWCProject(this.m_WCProject);
            // Entries use the "MmListView" list view name, unlike the other node child grids.
            this.GridNodeEntries.SetDataSourceType(typeof(NODENTRY), "MmListView", typeof(NODE), false);
            this.GridNodeEntries.ShowList();

            this.m_GridContainers.Add(this.GridNodeEntries);

            this.RegisterGridContainer(typeof(NODINSP), this.GridInspections);
            // The inspections grid shows its edit part above its list, so the inspection header
            // stays visible while records are being edited.
            this.GridInspections.ContainerGridMode = GridContainer.GridMode.EditAboveList;

            this.GridInspections.SetWCProject(this.m_WCProject);
            this.GridInspections.SetDataSourceType(typeof(NODINSP), "MacpListView", typeof(NODE), false);
            this.GridInspections.ShowList();

            this.m_GridContainers.Add(this.GridInspections);

            this.RegisterGridContainer(typeof(NODSTAT), this.GridSTAT);
            this.GridSTAT.SetWCProject(this.m_WCProject);
            // Status points are children of the inspection, not of the node, so they reload when
            // the inspection changes.
            this.GridSTAT.SetDataSourceType(typeof(NODSTAT), "MqListView", typeof(NODINSP), false);
            this.GridSTAT.ShowList();

            this.m_GridContainers.Add(this.GridSTAT);

            this.RegisterGridContainer(typeof(NODOBS), this.GridObservations);
            this.GridObservations.Color = UISettings.Current.GeneralColors_Observations;

            this.GridObservations.SetWCProject(this.m_WCProject);
            // Observations are also children of the inspection; QueryDataForGrid reads them from
            // the current NODINSP.
            this.GridObservations.SetDataSourceType(typeof(NODOBS), "MacpListView", typeof(NODINSP), false);
            this.GridObservations.ShowList();
            if (UISettings.Current.GeneralSettings_GridShowRowNumbers)
            {
                // A 60-pixel row selector leaves room for row numbers when the user setting turns
                // them on.
                this.GridObservations.GridList.DisplayLayout.Override.RowSelectorWidth = 60;
            }

            this.m_GridContainers.Add(this.GridObservations);

            // The same seven grids are unhooked by GridRemoveEventHandlers in Dispose. A grid
            // added here also needs to be added there, or its handlers stay attached.
            this.GridAddEventHandlers(this.GridNodes);
            this.GridAddEventHandlers(this.GridNODBLDG);
            this.GridAddEventHandlers(this.GridNodeParts);
            this.GridAddEventHandlers(this.GridNodeEntries);
            this.GridAddEventHandlers(this.GridInspections);
            this.GridAddEventHandlers(this.GridObservations);
            this.GridAddEventHandlers(this.GridSTAT);
        }

        /// <summary>
        /// Add event handlers for a grid.
        /// </summary>
        /// <param name="grid">Grid</param>
        private void GridAddEventHandlers(GridContainer grid)
        {
            // Every grid shares one set of handlers, and each handler branches on the record's
            // type.
            grid.BeforeRecordChange += new GridContainer.RecordChangeHandler(this.Grid_BeforeRecordChange);
            grid.AfterRecordChange += new GridContainer.RecordChangeHandler(this.Grid_AfterRecordChange);
            grid.FunctionCall += new GridContainer.FunctionCallHandler(this.Grid_FunctionCall);
            grid.SwitchToEdit += new GridContainer.RecordChangeHandler(this.Grid_SwitchToEdit);
            grid.SwitchToList += new GridContainer.RecordChangeHandler(this.Grid_SwitchToList);
            grid.DoubleClickCell += new DoubleClickCellEventHandler(this.Grid_DoubleClickCell);
            grid.RequestRefreshData += new GridContainer.RequestRefreshDataHandler(this.Grid_RequestRefreshData);
        }

        /// <summary>
        /// Removes event handlers for a grid.
        /// </summary>
        /// <param name="grid">Grid</param>
        private void GridRemoveEventHandlers(GridContainer grid)
        {
            // Removing with new delegate instances works because delegates compare equal when they
            // have the same target and method.
            grid.BeforeRecordChange -= new GridContainer.RecordChangeHandler(this.Grid_BeforeRecordChange);
            grid.AfterRecordChange -= new GridContainer.RecordChangeHandler(this.Grid_AfterRecordChange);
            grid.FunctionCall -= new GridContainer.FunctionCallHandler(this.Grid_FunctionCall);
            grid.SwitchToEdit -= new GridContainer.RecordChangeHandler(this.Grid_SwitchToEdit);
            grid.SwitchToList -= new GridContainer.RecordChangeHandler(this.Grid_SwitchToList);
            grid.DoubleClickCell -= new DoubleClickCellEventHandler(this.Grid_DoubleClickCell);
            grid.RequestRefreshData -= new GridContainer.RequestRefreshDataHandler(this.Grid_RequestRefreshData);
        }

        /// <summary>
        /// Dispose for resource management.
        /// </summary>
        /// <param name="disposing">True if disposing - otherwise false</param>
        protected override void Dispose(bool disposing)
        {
            // A second call to Dispose returns at once, so instances are not released twice and
            // base.Dispose runs only once.
            if (this.IsDisposed_NodeForm) return;
            this.IsDisposed_NodeForm = true;

            if (disposing)
            {
                // START - Instances
                if (this.manhole3DViewport != null) { this.manhole3DViewport.Dispose(); }
                // The 3D control is only created in Initialize outside design mode, and is
                // released here together with any viewport that was never handed to it.
                this.manhole3DControl.Dispose();

                WCMediator mediator = WCMediator.GetInstance();
                // Without this the shared mediator would keep calling DistanceChanged on a
                // disposed form.
                mediator.DistanceChanged -= new EventHandler<WCEventArgs>(this.DistanceChanged);

                // END - Instances

                // START - Disposing of owned members
                this.GridRemoveEventHandlers(this.GridNodes);
                this.GridRemoveEventHandlers(this.GridNODBLDG);
                this.GridRemoveEventHandlers(this.GridNodeParts);
                this.GridRemoveEventHandlers(this.GridNodeEntries);
                this.GridRemoveEventHandlers(this.GridInspections);
                this.GridRemoveEventHandlers(this.GridObservations);
                this.GridRemoveEventHandlers(this.GridSTAT);
                // Each registered grid frees its edit and list parts before the container itself;
                // the list is then cleared.
                foreach (GridContainer g in this.m_GridContainers)
                {
                    g.GridEdit.Dispose();
                    g.GridList.Dispose();
                    g.Dispose();
                }
                this.m_GridContainers.Clear();

                // Static Messaging subscriptions are removed so messages stop reaching this form.
                Messaging.ExecutionRequested -= new Messaging.ExecutionRequestedHandler(Messaging_ExecutionRequested);
                Messaging.NewMessage -= new Messaging.NewMessageHandler(Messaging_NewMessage);
                this.OSDGetDBData -= new GetDBDataEvent(this.Form_OSDGetDBData);
                this.Load -= new EventHandler(this.Form_Load);
                this.Shown -= new EventHandler(this.Form_Shown);

                // The shared video container panel reference kept by Super is reset, because this
                // form's video panel goes away with it.
                Super.ResetLastVideoContainerPanel();
                // END - Disposing of owned members

                // STANDARD - Disposing of owned members
                if (components != null) components.Dispose();
                // END - Disposing of owned members
            }

            // The base class is disposed last, after this form's own handlers and controls.
            base.Dispose(disposing);
        }

        #region Controls

        /// <summary>
        /// Registers the five new, edit, delete, save and cancel functions on the node grid and on
        /// the inspections grid, then links grid parts to font topics so font settings reach them.
        /// </summary>
        private void InitializeControls()
        {
            this.GridNodes.RegisterFunction(Functions.All[NamedFunctions.SECTION_New]);
            this.GridNodes.RegisterFunction(Functions.All[NamedFunctions.SECTION_Edit]);
            this.GridNodes.RegisterFunction(Functions.All[NamedFunctions.SECTION_Delete]);
            this.GridNodes.RegisterFunction(Functions.All[NamedFunctions.SECTION_Save]);
            this.GridNodes.RegisterFunction(Functions.All[NamedFunctions.SECTION_Cancel]);

            this.GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_New]);
            this.GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_Edit]);
            this.GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_Delete]);
            this.GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_Save]);
            this.GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_Cancel]);

            //assign controls to fonttopics
            this.AssignControlToFontTopic(this.GridNodes.GridList, FormBase.FontTopic.GridList);
            // Editable grids get fonts for both list and edit parts; observations and status are
            // list-only grids, so only their lists are assigned.
            this.AssignControlToFontTopic(this.GridNodes.GridEdit, FormBase.FontTopic.GridEdit);

            this.AssignControlToFontTopic(this.GridNODBLDG.GridList, FormBase.FontTopic.GridList);
            this.AssignControlToFontTopic(this.GridNODBLDG.GridEdit, FormBase.FontTopic.GridEdit);

            this.AssignControlToFontTopic(this.GridNodeParts.GridList, FormBase.FontTopic.GridList);
            this.AssignControlToFontTopic(this.GridNodeParts.GridEdit, FormBase.FontTopic.GridEdit);

            this.AssignControlToFontTopic(this.GridNodeEntries.GridList, FormBase.FontTopic.GridList);
            this.AssignControlToFontTopic(this.GridNodeEntries.GridEdit, FormBase.FontTopic.GridEdit);

            this.AssignControlToFontTopic(this.GridInspections.GridList, FormBase.FontTopic.GridList);
            this.AssignControlToFontTopic(this.GridInspections.GridEdit, FormBase.FontTopic.GridEdit);

            this.AssignControlToFontTopic(this.GridObservations.GridList, FormBase.FontTopic.GridList);

            this.AssignControlToFontTopic(this.GridSTAT.GridList, FormBase.FontTopic.GridList);
        }

        /// <summary>
        /// OSD get project data.
        /// </summary>
        /// <param name="type">Mask type</param>
        private string Form_OSDGetDBData(WinCanCOMM.MaskTypes type)
        {
            // All three current objects are read, but only the observation is used for the text.
            NODE nod = this.CurrentMainObject as NODE;
            NODINSP insp = this.CurrentInspection as NODINSP;
            NODOBS obs = this.CurrentObservation as NODOBS;

            string ret = "";

            // Route and inspection masks get an empty string; the observation mask gets the
            // observation text, or an empty string when no observation is selected; the other
            // three masks get fixed words.
            switch (type)
            {
                case WinCanCOMM.MaskTypes.Strecke:
                case WinCanCOMM.MaskTypes.Inspektion:
                    break;
                case WinCanCOMM.MaskTypes.Observation:
                    if (obs != null)
                    {
                        ret += obs.OBS_Observation;
                    }
                    break;

                case WinCanCOMM.MaskTypes.KopfDaten:
                    ret += "Kopfdaten";
                    break;
                case WinCanCOMM.MaskTypes.Erweitert:
                    ret += "Erweitert";
                    break;
                case WinCanCOMM.MaskTypes.Leitung:
                    ret += "Leitung";
                    break;
            }

            // The result is never null; unknown mask types also give an empty string.
            return ret;
        }
        #endregion

        #region MACP validation
        /// <summary>
        /// Warns once when any observation in the observations grid has V_OBS_OpenContDefect set.
        /// It is called after the wizard finishes on MACP templates, and does nothing when the grid
        /// has no list.
        /// </summary>
        private void MACPValidationHACK()
        {
            if (GridObservations.CurrentListObjects() != null)
            {
                // The list is taken as NODOBS items and filtered to those with the flag set; any
                // match shows a single message box.
                List<NODOBS> obsList = GridObservations.CurrentListObjects().Cast<NODOBS>().ToList<NODOBS>();
                List<NODOBS> missingCont = obsList.Where(item => item.V_OBS_OpenContDefect).ToList<NODOBS>();
                if (missingCont.Count > 0)
                {
                    MessageBox.Show("Entdeckung im Inspektion # unabhängige Fehler, kein # NoA", TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        #endregion

        /// <summary>
        /// Broadcast handler. It ignores messages when another project is current or when another
        /// MDI child is active, so only the front node window reacts.
        /// </summary>
        private void Messaging_NewMessage(object sender, Messages message, params object[] args)
        {
            if (WCProject.CurrentProject != this.m_WCProject) { return; }

            if (Super.TheMainForm.ActiveMdiChild != this) { return;} 
            
            Type type = null;
            GridContainer gridContainer = null;
            Guid pipeGUID;

            switch (message)
            {
                // A new node becomes the current main object and project object, and its row is
                // selected without firing the usual change events. A new child record instead
                // reloads the grid that shows its type, if this form has one.
                case (Messages.NEW_DONE):
                    {
                        type = args[0].GetType();
                        if (type.Equals(typeof(NODE)))
                        {
                            this.CurrentMainObject = (EntityObject)args[0];
                            this.m_WCProject.SetCurrentObject((EntityObject)args[0], false);
                            this.GridNodes.SetCurrentRecord(((NODE)args[0]).OBJ_PK, false);
                        }
                        else
                        {
                            gridContainer = this.GetGridContainer(type);
                            if (gridContainer != null)
                            {
                                gridContainer.SetDataSource(this.QueryDataForGrid(gridContainer));
                            }
                        }
                        break;
                    }

                // The current object of the deleted type is reset first. A deleted node also
                // clears the dependent grids when it was the only row and is the grid's current
                // object.
                case Messages.DELETE_DONE:
                    {
                        type = args[0].GetType();

                        this.m_WCProject.ResetCurrentObject(type, false);

                        if (type.Equals(typeof(NODE)))
                        {
                            this.m_WCProject.ResetCurrentObject(typeof(SECINSP), false);
                            if (this.GridNodes.GridList.Rows.Count == 1)
                            {
                                if (this.GridNodes.CurrentObject == args[0])
                                {
                                    this.ResetDataGrids();
                                }
                            }
                            this.CurrentMainObject = null;
                        }
                        else if (type.Equals(typeof(NODOBS)))
                        {
                            this.GridObservations.SetDataSource(this.QueryDataForGrid(this.GridObservations));
                        }
                        else if (type.Equals(typeof(NODBLDG)))
                        {
                            this.GridNODBLDG.SetDataSource(this.QueryDataForGrid(this.GridNODBLDG));
                        }
                        else if (type.Equals(typeof(NODENTRY)))
                        {
                            this.GridNodeEntries.SetDataSource(this.QueryDataForGrid(this.GridNodeEntries));
                        }
                        else if (type.Equals(typeof(NODPART)))
                        {
                            this.GridNodeParts.SetDataSource(this.QueryDataForGrid(this.GridNodeParts));
                        }
                        else if (type.Equals(typeof(NODOBSMM)))
                        {
                            this.GridObservations.ResetCachedValues();
                        }

                        // Grid states are updated after every delete, whatever type was removed.
                        this.StateUpdateDataGrids();
                        break;
                    }
                case Messages.PDF_DONWLOAD_DONE:
                    {
                        // After a PDF download the node list is reloaded with the active filter.
                        RefreshVxFilteredData();
                        break;
                    }
                case Messages.WIZARD_STARTED:
                    {
                        // The node grid and the 2D control are locked while the wizard runs and
                        // unlocked again in WIZARD_FINISHED.
                        this.GridNodes.Enabled = false;
                        this.manhole2DControl.Enabled = false;
                        break;
                    }
                case Messages.WIZARD_FINISHED:
                    {
                        // This check upper-cases the key first, so it matches "macp" in any case.
                        if (this.CurrentTemplate.TPL_Key.ToUpper().Contains("MACP") ||
                            this.CurrentTemplate.TPL_Key.ToUpper().Contains("MACP+") ||
                            this.CurrentTemplate.TPL_Key.ToUpper().Contains("NO MACP"))
                        {
                            this.MACPValidationHACK();
                        }
                        this.GridNodes.Enabled = true;
                        this.manhole2DControl.Enabled = true;
                        break;
                    }
            }
            // Only edit, delete and save messages go on past this point; DELETE_DONE therefore
            // runs both its case above and the redraw below.
            if ((message != Messages.EDIT_DONE) && (message != Messages.DELETE_DONE) && (message != Messages.SAVE_DONE)) { return; }

            type = args[0].GetType();
            // Changes to entries, parts or observations redraw the current node in both manhole
            // views. The current main object must be a NODE here.
            if (type.Equals(typeof(NODENTRY)) || type.Equals(typeof(NODPART)) || type.Equals(typeof(NODOBS)))
            {
                pipeGUID = (this.CurrentMainObject as NODE).OBJ_PK;
                this.GraphAddSingleCurrentMainObject();
                this.ShowManhole(pipeGUID);
            }
        }

        /// <summary>
        /// Handles execution requests by the user. This event can be used to cancel a few critical
        /// actions from occuring.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="topic">Execution topic</param>
        private bool Messaging_ExecutionRequested(object sender, ExecutionTopic topic)
        {
            // Every request is allowed; nothing is cancelled.
            bool ret = true;

            return ret;
        }

        /// <summary>
        /// Publishes a node-changed message with the project key and node key, then draws the
        /// current node into the 2D and 3D controls. The current main object must be a NODE.
        /// </summary>
        protected override void GraphAddSingleCurrentMainObject()
        {
            NODE nod = this.CurrentMainObject as NODE;
            // Send MQ-message
            MQHandler.GetInstance().NodeChanged(m_WCProject.ThisProject.PRJ_PK.ToString(), nod.OBJ_PK);

            // With no inspection selected the chain yields null, and ZeroPointBottom_Default
            // receives null for both zero points.
            JOB job = (GridInspections.CurrentObject as NODINSP)?.JOB;
            // The zero points of entries and observations come from the JOB of the current
            // inspection and decide which way the drawing is flipped (the default without one).
            bool invertZeroEntry = (ManholeDraw.ZeroPointBottom_Default(job?.JOB_NodeEntryZeroPoint));
            bool invertZeroObs = (ManholeDraw.ZeroPointBottom_Default(job?.JOB_NodeObsZeroPoint));

            // Both controls get the same two flags, so the 2D and 3D drawings are flipped the same
            // way.
            this.manhole2DControl.AddSingleManhole(nod, invertZeroEntry, invertZeroObs);
            this.manhole3DControl.AddSingleManhole(nod, invertZeroEntry, invertZeroObs);
        }

        /// <summary>
        /// Show manhole.
        /// </summary>
        /// <param name="guid">GUID</param>
        protected override void ShowManhole(Guid guid)
        {
            // The lists are taken from whatever the grids hold at call time, so the grids must
            // already be loaded for this node. During a node change the observations grid still
            // holds what Grid_BeforeRecordChange left in it.
            List<object> observaions = this.GridObservations.CurrentListObjects().ToList<object>();
            List<object> parts = this.GridNodeParts.CurrentListObjects().ToList<object>();
            List<object> entries = this.GridNodeEntries.CurrentListObjects().ToList<object>();

            // The 2D view gets only the observations plus three true flags; the 3D view also gets
            // parts and entries.
            this.manhole2DControl.ShowManhole(guid, observaions, true, true, true);
            this.manhole3DControl.ShowManhole(guid, observaions, parts, entries);
        }

        #region Form

        /// <summary>
        /// Runs once the form is visible: it docks panes, picks a template, loads the list and then
        /// waits for all grids before ending the loading state.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            // Paints the form once before the slower work below starts.
            this.Refresh();

            // The buildings and status grids are docked with the node grid, and the 3D panel with
            // the 2D control, giving the tab layout seen at run time.
            this.DockManagerDockControl(this.GridNODBLDG, this.GridNodes);
            this.DockManagerDockControl(this.GridSTAT, this.GridNodes);
            this.DockManagerDockControl(this.panelForManholeGraph3D, this.manhole2DControl);

            // Titles are set again after the panes have been docked together.
            this.InitializeLanguage();

            // Guid.Empty makes ChangeTemplate fall back to the project's default template;
            // ChangeCatalog with an empty catalog leaves none selected.
            if (this.CurrentTemplate == null)
            {
                this.ChangeTemplate(Guid.Empty, Guid.Empty);
            }

            // An empty query loads the node list with the VX filter when that filter is active.
            this.RefreshNODList("");

            // wait for all loading threads to finish
            bool allDone = false;
            // Polls every registered grid; if any still reports IsLoadingData, the thread sleeps
            // 100 ms and checks again. The loop ends only when one full pass finds no grid
            // loading, and the form stays busy until then.
            while (allDone == false)
            {
                allDone = true;
                foreach (GridContainer g in this.m_GridContainers)
                {
                    if (g.IsLoadingData)
                    {
                        allDone = false;
                        break;
                    }
                }

                if (!allDone) Thread.Sleep(100);
            }

            // The photo and video panel is activated only after all grids have finished loading.
            ActivatePhotoVideoPanel();

            if (UISettings.Current.LiveVideo_Autostart)
            {
                Super.MainVideoContainer.ShowLiveVideo();
            }

            // From here on, node changes in Grid_AfterRecordChange are allowed to reset or start
            // the video.
            this.IsLoading = false;
            // Closes the loading box that Form_Load opened and restores the normal cursor.
            LoadingBoxGateway.Close();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Form load event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event parameter</param>
        private void Form_Load(object sender, EventArgs e)
        {
            // The loading box and the starting cursor stay up until Form_Shown closes them.
            LoadingBoxGateway.Show(this);
            Cursor.Current = Cursors.AppStarting;

            // The photo pane is found by its key and starts closed; Grid_SwitchToEdit shows it
            // while a node is edited and Grid_SwitchToList closes it again.
            this.dockManager.ControlPanes[Keys.WINDOW_Foto.ToString()].Close();
        }

        /// <summary>
        /// Activated.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event parameter</param>
        private void Form_Activated(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }

            this.dockManager.ControlPanes["GridInspections"].Activate();

            foreach (GridContainer g in this.m_GridContainers)
            {
                g.ResetCachedValues();
            }
            this.GridNodes.Focus();
            ScanExInteraction.HideScanEx();
        }
        #endregion

        #region Grids

        /// <summary>
        /// Lets other code run the same after-selection logic as a grid row change; the cancel flag
        /// is ignored.
        /// </summary>
        public void FireAfterRecordChangeEvent(object record)
        {
            bool cancelBeforeRowChange;
            this.Grid_AfterRecordChange(record, out cancelBeforeRowChange);
        }

        /// <summary>
        /// Before record change.
        /// </summary>
        /// <param name="record">Record</param>
        /// <param name="cancelBeforeRowChange">true if cancel - otherwise false</param>
        private void Grid_BeforeRecordChange(object record, out bool cancelBeforeRowChange)
        {
            // This handler never cancels a row change.
            cancelBeforeRowChange = false;

            Type type = record.GetType();

            if (type.Equals(typeof(NODE)))
            {
                Cursor.Current = Cursors.WaitCursor;

                // A node change empties the node's dependent grids first, so rows of the previous
                // node are not shown while the new one loads.
                this.GridNodeParts.SetDataSource((EntityObject)null);
                this.GridNodeEntries.SetDataSource((EntityObject)null);
                this.GridInspections.SetDataSource((EntityObject)null);
                this.GridObservations.SetDataSource((EntityObject)null);
                this.GridSTAT.SetDataSource((EntityObject)null);
            }
            else if (type.Equals(typeof(NODBLDG)))
            {
                // Other record types only show the wait cursor here; Grid_AfterRecordChange sets
                // it back.
                Cursor.Current = Cursors.WaitCursor;
            }
            else if (type.Equals(typeof(NODPART)))
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            else if (type.Equals(typeof(NODENTRY)))
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            else if (type.Equals(typeof(NODINSP)))
            {
                Cursor.Current = Cursors.WaitCursor;
                // An inspection change empties only the observations; the status grid keeps its
                // rows until the after-change handler reloads it.
                GridObservations.SetDataSource((EntityObject)null);
            }
            else if (type.Equals(typeof(NODOBS)))
            {
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// After record change.
        /// </summary>
        /// <param name="record">Record</param>
        /// <param name="cancelBeforeRowChange">true if cancel - otherwise false</param>
        private void Grid_AfterRecordChange(object record, out bool cancelBeforeRowChange)
        {
            // The out flag is always false, and a null record returns before any state update.
            cancelBeforeRowChange = false;

            if (record == null)
            {
                return;
            }

            Type type = record.GetType();

            if (type.Equals(typeof(NODE)))
            {
                Cursor.Current = Cursors.WaitCursor;

                // The project's current node is set and all child current objects are reset first,
                // because QueryDataForGrid reads the node from the project.
                this.m_WCProject.SetCurrentObject((EntityObject)record, false);
                this.m_WCProject.ResetCurrentObject(typeof(NODPART), false);
                this.m_WCProject.ResetCurrentObject(typeof(NODENTRY), false);
                this.m_WCProject.ResetCurrentObject(typeof(NODINSP), false);
                this.m_WCProject.ResetCurrentObject(typeof(NODOBS), false);
                this.CurrentMainObject = (EntityObject)record;
                // No inspection is current until the inspections grid selects one.
                this.CurrentInspection = null;

                NODE nod = (NODE)record;

                // The inspection combo is updated before the inspections grid is reloaded, and its
                // images after, so the images match the new list.
                this.UpdateInspectionCombo();
                this.GridInspections.SetDataSource(this.QueryDataForGrid(this.GridInspections));
                this.updateImagesInspectionCombo();
                this.GridNodeParts.SetDataSource(this.QueryDataForGrid(this.GridNodeParts));
                this.GridNodeEntries.SetDataSource(this.QueryDataForGrid(this.GridNodeEntries));

                // The node is drawn first and then shown with the lists its grids hold at this
                // moment.
                this.GraphAddSingleCurrentMainObject();
                this.ShowManhole(nod.OBJ_PK);

                // 3D-Interaction
                WinCan3DInteraction.SetObsPosition(nod);

                // During start-up the video is left alone, because Form_Shown starts the live
                // video itself.
                if (!this.IsLoading)
                {
                    // A video container in any mode other than None or LiveVideo, such as
                    // playback, is reset before the new node is shown.
                    if (Super.MainVideoContainer != null && Super.MainVideoContainer.CurrentMode != VideoContainer.ContainerMode.None && Super.MainVideoContainer.CurrentMode != VideoContainer.ContainerMode.LiveVideo)
                    {
                        Super.MainVideoContainer.Reset();
                    }
                    if (UISettings.Current.LiveVideo_Autostart && Super.MainVideoContainer != null)
                    {
                        Super.MainVideoContainer.ShowLiveVideo();
                    }
                }

                // When the suppress value equals this node's key, the map is not sent a select
                // message. The value is cleared either way, so it affects one selection only.
                if (Super.SuppressMapObjectSelectMessage != nod.OBJ_PK)
                {
                    Super.SendMessageToMap_SelectNode(nod.OBJ_Key);
                }
                Super.SuppressMapObjectSelectMessage = Guid.Empty;
                this.UpdateWindowText();

                Cursor.Current = Cursors.Default;
            }
            else if (type.Equals(typeof(NODBLDG)))
            {
                Cursor.Current = Cursors.WaitCursor;

                this.m_WCProject.SetCurrentObject((EntityObject)record, false);

                Cursor.Current = Cursors.Default;
            }
            else if (type.Equals(typeof(NODPART)))
            {
                NODPART nodPart = (NODPART)record;

                Cursor.Current = Cursors.WaitCursor;

                this.m_WCProject.SetCurrentObject((EntityObject)record, false);
                // The selected part is highlighted in the 3D view by its primary key; entries work
                // the same way below.
                this.manhole3DControl.SelectEntity(nodPart.NOP_PK);

                Cursor.Current = Cursors.Default;
            }
            else if (type.Equals(typeof(NODENTRY)))
            {
                NODENTRY nodEntry = (NODENTRY)record;

                Cursor.Current = Cursors.WaitCursor;

                this.m_WCProject.SetCurrentObject((EntityObject)record, false);
                this.manhole3DControl.SelectEntity(nodEntry.NOE_PK);

                Cursor.Current = Cursors.Default;
            }
            else if (type.Equals(typeof(NODINSP)))
            {
                Cursor.Current = Cursors.WaitCursor;

                this.m_WCProject.SetCurrentObject((EntityObject)record, false);
                this.m_WCProject.ResetCurrentObject(typeof(NODOBS), false);
                this.CurrentInspection = (EntityObject)record;
                this.CurrentObservation = null;

                NODINSP nodIsp = (NODINSP)record;

                // An inspection without a template reference passes Guid.Empty, so ChangeTemplate
                // uses the project default; the inspection's catalog is passed through.
                this.ChangeTemplate(nodIsp.INS_Template_REF ?? Guid.Empty, nodIsp.INS_Catalog_REF);
                this.synchronizeSelectionOnInspectionCombo(record);

                // Observations and status points reload only after the inspection is current,
                // because QueryDataForGrid reads the current NODINSP from the project.
                this.GridObservations.SetDataSource(this.QueryDataForGrid(this.GridObservations));
                this.GridSTAT.SetDataSource(this.QueryDataForGrid(this.GridSTAT));

                // The project bar of the on-screen display is refreshed only when an OSD panel
                // with a COMM server exists.
                if (Super.CurrentOSDPanel != null && Super.CurrentOSDPanel.COMMServer != null)
                    Super.CurrentOSDPanel.COMMServer.ExecuteFunction(WinCanCOMM.Functions.UpdateProjectbar, 1, 0, 0,
                        Super.OSDGetProjectbar(this.m_WCProject, "NN",
                        this.CurrentMainObject, this.CurrentInspection));

                // Live video is started on every inspection change when autostart is on,
                // regardless of IsLoading.
                if (UISettings.Current.LiveVideo_Autostart)
                {
                    Super.MainVideoContainer.ShowLiveVideo();
                }

                Cursor.Current = Cursors.Default;
            }
            else if (type.Equals(typeof(NODOBS)))
            {
                // The observation becomes the current project object and the current observation
                // for the form.
                Cursor.Current = Cursors.WaitCursor;
                this.m_WCProject.SetCurrentObject((EntityObject)record, false);
                this.CurrentObservation = (EntityObject)record;

                NODOBS obs = (NODOBS)record;

                Cursor.Current = Cursors.WaitCursor;

                this.m_WCProject.SetCurrentObject((EntityObject)record, false);
                // Highlights the selected observation in the 3D view by its key.
                this.manhole3DControl.SelectEntity(obs.OBS_PK);

                Cursor.Current = Cursors.Default;

                // Einstellung für Videoposition?
                if (obs.OBS_TimeCtr != null)
                {
                    // The video seeks to the observation's time counter only when the observation
                    // has one and the project country is not "CH".
                    if (this.m_WCProject.ThisProject.PRJ_Country != "CH")
                    {
                        Super.MainVideoContainer.SetPlaybackTimePosition(obs.OBS_TimeCtr, false);
                    }
                }
                if (UISettings.Current.Speech_Activate)
                {
                    // When speech is turned on, the observation text is read aloud.
                    Super.SpeechSpeak(obs.OBS_Observation);
                }

                if (obs.OBS_Depth != null)
                {
                    // A missing clock position counts as 0, and observations without a depth skip
                    // the whole block. For example, depth 2.5 with no clock position sends 2.5 to
                    // the map and puts the scan view at (2.5, 0).
                    float radialpos = (obs.OBS_ClockPos1 != null) ? (float)obs.OBS_ClockPos1 : 0;
                    float depth = (float)(decimal)obs.OBS_Depth;
                    Super.SendMessageToMap_SelectObsDistance(obs.OBS_PK, depth);
                    ScanExInteraction.SetPosition(depth, radialpos);

                    // 3D-Interaction
                    WinCan3DInteraction.SetObsPosition(obs);
                }

                Cursor.Current = Cursors.Default;
            }
            // Grid states are refreshed after every non-null record, whatever its type.
            this.StateUpdateDataGrids();
        }

        /// <summary>
        /// Switch to list record change event.
        /// </summary>
        /// <param name="record">Record</param>
        /// <param name="cancelBeforeRowChange">true if cancel - otherwise false</param>
        private void Grid_SwitchToList(object record, out bool cancelBeforeRowChange)
        {
            // Runs when a grid leaves edit mode for its list.
            Type type = record.GetType();

            // Main-form functions come back only when no registered grid is still in edit mode; if
            // another grid is still editing, they stay disabled.
            if (this.m_GridContainers.Find(t => t.IsInEditMode) == null)
            {
                Super.TheMainForm.EnableFunctions();
            }

            cancelBeforeRowChange = false;

            if (type.Equals(typeof(NODE)))
            {
                // Leaving node edit closes the photo pane and then restores each pane's visibility
                // saved by Grid_SwitchToEdit. If no snapshot was taken, the dictionary is empty
                // and nothing is restored.
                this.dockManager.ControlPanes[Keys.WINDOW_Foto.ToString()].Close();

                foreach (KeyValuePair<DockableControlPane, bool> p in this.m_DockPanelStates)
                {
                    if (p.Value)
                    {
                        p.Key.Show();
                    }
                    else
                    {
                        p.Key.Close();
                    }
                }

                // The inspection combo is brought back in line with the grid's current inspection
                // and its images.
                this.synchronizeSelectionOnInspectionCombo(this.GridInspections.CurrentObject);
                this.updateImagesInspectionCombo();
            }
            else if (type == typeof(NODENTRY) || type == typeof(NODPART) || type == typeof(NODBLDG))
            {
                // A child grid leaving edit re-enables the node grid that Grid_SwitchToEdit
                // disabled.
                this.GridNodes.Enabled = true;
            }
        }

        /// <summary>
        /// Switch to edit record change event.
        /// </summary>
        /// <param name="record">Record</param>
        /// <param name="cancelBeforeRowChange">true if cancel - otherwise false</param>
        private void Grid_SwitchToEdit(object record, out bool cancelBeforeRowChange)
        {
            Type type = record.GetType();

            // Any grid in edit mode disables the main form's functions; Grid_SwitchToList enables
            // them again when none is editing.
            if (this.m_GridContainers.Find(t => t.IsInEditMode) != null)
            {
                Super.TheMainForm.DisableFunctions();
            }

            cancelBeforeRowChange = false;

            if (type.Equals(typeof(NODE)))
            {
                #region Save dock Panels
                // The snapshot is cleared first, so only the visibility from the latest node edit
                // is restored.
                this.m_DockPanelStates.Clear();

                foreach (DockableControlPane dockPanel in this.dockManager.ControlPanes)
                {
                    this.m_DockPanelStates.Add( dockPanel,
                                                dockPanel.IsVisible);
                    // During node edit only the photo and inspections panes are forced open; every
                    // other pane closes unless it holds the current validation panel.
                    switch (dockPanel.Key)
                    {
                        case Keys.WINDOW_Foto:
                        case Keys.GridInspections:
                            dockPanel.Show();
                            break;

                        default:
                            if (dockPanel.Control != this.CurrentValidationPanel)
                            {
                                dockPanel.Close();
                            }
                            break;
                    }
                }

                NODE nod = (NODE)record;
                // The inspection collection is loaded on demand before it is counted.
                if (nod.NODINSP.IsLoaded == false) { nod.NODINSP.Load(); }
                // A node with no inspections gets a new one through the project, so node editing
                // always has an inspection to edit; the grid is then reloaded.
                if (nod.NODINSP.Count < 1)
                {
                    NODINSP insp = (NODINSP)this.m_WCProject.NewObject(typeof(NODINSP), nod);
                    this.GridInspections.SetDataSource(this.QueryDataForGrid(this.GridInspections));
                }

                // When the node row is the new record, the current inspection is marked as new in
                // its grid too, so both are handled as new records.
                if (this.GridNodes.m_TheNewRecord == this.GridNodes.CurrentObject)
                {
                    this.GridInspections.m_TheNewRecord = this.GridInspections.CurrentObject;
                }

                // The inspection editor opens alongside the node editor.
                this.GridInspections.ShowEdit();

                #endregion
            }
            else if (type == typeof(NODENTRY) || type == typeof(NODPART) || type == typeof(NODBLDG))
            {
                // While a building, part or entry is edited, the node grid is disabled so the
                // parent node cannot change in the middle of the edit.
                this.GridNodes.Enabled = false;
            }
        }


        /// <summary>
        /// Function call event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event parameter</param>
        private void Grid_FunctionCall(object sender, Functions.FunctionCallEventArgs e)
        {
            // Calls that carry no function are ignored.
            if (e.Function == null) return;

            switch (e.Function.Id)
            {
            }
        }

        private void Grid_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
        }

        /// <summary>
        /// Request refresh data event.
        /// </summary>
        /// <param name="container">Container</param>
        /// <param name="type">Type</param>
        /// <returns>Objects</returns>
        private EntityObject[] Grid_RequestRefreshData(GridContainer container, Type type)
        {
            // Grid refresh requests use the same queries as the initial loads.
            return QueryDataForGrid(container);
        }

        /// <summary>
        /// Query data for a grid.
        /// </summary>
        /// <param name="container">Container</param>
        /// <returns>Objects</returns>
        private EntityObject[] QueryDataForGrid(GridContainer container)
        {
            // Returns null for the node type and for any type not listed below; the node grid is
            // filled by RefreshNODList instead.
            EntityObject[] data = null;

            // The branch is chosen by the data type the grid currently shows, not by the grid
            // instance.
            Type type = container.CurrentDataType;

            if (type.Equals(typeof(NODE)))
            {
                // Query is initially done
            }
            else if (type.Equals(typeof(NODINSP)))
            {
                // Requires a current node in the project, which Grid_AfterRecordChange sets before
                // it calls this method.
                NODE nod = (NODE)this.m_WCProject.GetCurrentObject(typeof(NODE), false);
                if (nod.NODINSP.IsLoaded == false) { nod.NODINSP.Load(); }
                // Soft-deleted rows, those with a set INS_Deleted, are left out, and the newest
                // start date comes first.
                data = nod.NODINSP.Where(item => item.INS_Deleted.Equals(null)).OrderByDescending(item => item.INS_StartDate).ToArray<EntityObject>();
            }
            else if (type.Equals(typeof(NODBLDG)))
            {
                NODE nod = (NODE)this.m_WCProject.GetCurrentObject(typeof(NODE), false);
                if (nod.NODBLDG.IsLoaded == false) { nod.NODBLDG.Load(); }
                // Buildings, parts and entries are filtered the same way but keep the collection's
                // own order.
                data = nod.NODBLDG.Where(item => item.NOB_Deleted.Equals(null)).ToArray<EntityObject>(); ;
            }
            else if (type.Equals(typeof(NODPART)))
            {
                NODE nod = (NODE)this.m_WCProject.GetCurrentObject(typeof(NODE), false);
                if (nod.NODPART.IsLoaded == false) { nod.NODPART.Load(); }
                data = nod.NODPART.Where(item => item.NOP_Deleted.Equals(null)).ToArray<EntityObject>(); ;
            }
            else if (type.Equals(typeof(NODENTRY)))
            {
                NODE nod = (NODE)this.m_WCProject.GetCurrentObject(typeof(NODE), false);
                if (nod.NODENTRY.IsLoaded == false) { nod.NODENTRY.Load(); }
                data = nod.NODENTRY.Where(item => item.NOE_Deleted.Equals(null)).ToArray<EntityObject>(); ;
            }
            else if (type.Equals(typeof(NODSTAT)))
            {
                // Status points and observations read the current inspection, which must be set
                // first, and are sorted by ascending sort order.
                NODINSP insp = (NODINSP)this.m_WCProject.GetCurrentObject(typeof(NODINSP), false);
                if (insp.NODSTAT.IsLoaded == false) { insp.NODSTAT.Load(); }
                data = insp.NODSTAT.Where(item => item.STA_Deleted.Equals(null)).OrderBy(item => item.STA_SortOrder).ToArray<EntityObject>();
            }
            else if (type.Equals(typeof(NODOBS)))
            {
                NODINSP insp = (NODINSP)this.m_WCProject.GetCurrentObject(typeof(NODINSP), false);
                if (insp.NODOBS.IsLoaded == false) { insp.NODOBS.Load(); }
                data = insp.NODOBS.Where(item => item.OBS_Deleted.Equals(null)).OrderBy(item => item.OBS_SortOrder).ToArray<EntityObject>();
            }
            else if (type.Equals(typeof(DOCU)))
            {
                // Documents, geo objects and history go through a shared helper that is given the
                // node types and a selector for the related records.
                data = getEntityObjects_not_null<NODE, Node>(m_WCProject, nod => nod.DOCUMENTS(), false);
            }
            else if (type.Equals(typeof(GEOOBJ)))
            {
                data = getEntityObjects_not_null<NODE, Node>(m_WCProject, nod => nod.GEOOBJS(), false);
            }
            else if (type.Equals(typeof(NODHIST)))
            {
                data = getEntityObjects_not_null<NODE, Node>(m_WCProject, nod => nod.HISTORYS(), false);
            }

            return data;
        }
        #endregion

        #region 3D Events

        private void winCan3DInteraction_AngleChanged(float degrees)
        {
        }

        private void winCan3DInteraction_DistanceChanged(float distance)
        {
        }

        /// <summary>
        /// Ignores events for another project, when no node is selected, or when the event's key is
        /// not the current node's key.
        /// </summary>
        private void DistanceChanged(object sender, WCEventArgs e)
        {
            if (e.wcProject != this.m_WCProject) { return; }

            if (this.GridNodes.CurrentObject == null)
            {
                return;
            }

            if (!((NODE)this.GridNodes.CurrentObject).OBJ_PK.Equals(e.key))
            {
                return;
            }

            // Get the observation near by the selected distance
            float distance = e.distance;

            // Runs only when an observation is already selected. Observations are ordered by their
            // distance from the picked position: with depths 1.0, 3.5 and 4.2 and a distance of
            // 3.8, the gaps are 2.8, 0.3 and 0.4, so 3.5 wins. Equal gaps keep list order.
            if (this.GridObservations.CurrentObject != null)
            {
                IEnumerable<NODOBS> sortedObs = this.GridObservations.CurrentListObjects().OrderBy(obs => Math.Abs((decimal)((NODOBS)obs).OBS_Depth - (decimal)distance)).Select(obs => (NODOBS)obs);
                if (sortedObs.Count() > 0)
                {
                    Guid guid = sortedObs.First<NODOBS>().OBS_PK;

                    // Nothing happens when the nearest observation is already selected, so a
                    // repeated event does not reselect it.
                    if (!((NODOBS)this.GridObservations.CurrentObject).OBS_PK.Equals(guid))
                    {
                        // The row is selected with the flag set to true, and the observation is
                        // then read from the database by its key.
                        this.GridObservations.SetCurrentRecord(guid, true);

                        // -> Video & OSD & Scanning Explorer
                        NODOBS obs = this.m_WCProject.UserDatabase.NODOBSS("WHERE OBS_PK = " + guid.ToString() + "", "", 0, 0)[0];

                        // After the progress animation is reset, the video, map, scan view and 3D
                        // view are moved to that observation.
                        ProgressNotificationReceiver.Main.ResetAnimation();

                        Super.MainVideoContainer.SetPlaybackTimePosition(obs.OBS_TimeCtr, false);

                        Super.SendMessageToMap_SelectObsDistance(obs.OBS_PK, (double)obs.OBS_Depth.Value);
                        float pos = 0;
                        if (obs.OBS_Depth.HasValue) pos = (float)obs.OBS_Depth.Value;
                        ScanExInteraction.SetPosition((float)obs.OBS_Depth.Value, 0);

                        // 3D-Interaction
                        WinCan3DInteraction.SetObsPosition(obs);
                    }
                }
            }
        }
        #endregion

        public override void RefreshVxFilteredData()
        {
            // The base refresh runs first, and then the node list is reloaded inside a loading
            // box.
            base.RefreshVxFilteredData();

            try
            {
                LoadingBoxGateway.Show(this);
                this.m_WCProject.ResetCurrentObject(typeof(SECINSP), false);
                RefreshNODList();
            }
            finally
            {
                // The finally block closes the loading box even if reloading throws.
                LoadingBoxGateway.Close();
            }
        }

        /// <summary>
        /// Refresh shaft list.
        /// </summary>
        public void RefreshNODList(String specQuery = "")
        {
            // The NOQUERY marker only resets the node grid's group query and keeps the loaded
            // rows.
            if (specQuery.Equals(GridContainer.NOQUERY))
            {
                this.GridNodes.ResetGroupQuery();
                return;
            }
            // Child grids are emptied before the node list changes.
            this.ResetDataGrids();

            try
            {
                // The current node is reset, with the flag set to true, before the new list is
                // loaded.
                this.m_WCProject.ResetCurrentObject(typeof(NODE), true);

                // Defaults: every node key and ordering by key.
                String filterForID = "Nodes.OBJ_PK";
                String orderBy = " ORDER BY OBJ_Key";

                String queryAdd = "";

                // With no query given, the active VX filter adds its joins, and its conditions are
                // appended with AND: conditions "X" give "Nodes.OBJ_PK AND X".
                if (specQuery == "")
                {
                    var vxFilter = TORLATIX.Core.VX.LOGIC.VXFilter.VXFilter.Instance;
                    if (vxFilter.IsFilerActive)
                    {
                        queryAdd = vxFilter.NodeJoins;
                        if (vxFilter.NodeConditions != "")
                        {
                            filterForID = filterForID + " AND " + vxFilter.NodeConditions;
                        }
                    }
                }
                else
                {
                    // A given query is split from its end. For "A FROM B ORDER BY C" the order
                    // becomes "C", the filter becomes "B" and the remaining text is "A". The
                    // search is done on an upper-cased copy, so it works in any case.
                    if (specQuery.ToUpper().IndexOf(" ORDER BY ") >= 0)
                    {
                        orderBy = (specQuery.Substring(specQuery.ToUpper().IndexOf(" ORDER BY ") + 9)).Trim();
                        specQuery = specQuery.Substring(0, specQuery.ToUpper().IndexOf(" ORDER BY ")).Trim();
                    }
                    if (specQuery.ToUpper().IndexOf(" FROM ") >= 0)
                    {
                        filterForID = (specQuery.Substring(specQuery.ToUpper().IndexOf(" FROM ") + 6)).Trim();
                        specQuery = specQuery.Substring(0, specQuery.ToUpper().IndexOf(" FROM ")).Trim();
                    }
                    // When the remaining text contains " NODE ", it becomes the extra query part,
                    // with "NODE (" and "NODE(" rewritten so NODE is followed by a space, then
                    // trimmed.
                    if (specQuery.ToUpper().Contains(" NODE "))
                    {
                        queryAdd = (" NODE " + specQuery).Replace(" NODE (", " NODE ").Replace(" NODE(", " NODE ").Replace(" NODE", " NODE ").Trim();
                    }
                    // Sorted columns are reset so the grid does not reorder the rows of a given
                    // query.
                    this.GridNodes.GridList.DisplayLayout.Bands[0].ResetSortedColumns();
                }
                
                // Loads the node grid from the filter, order and extra query part built above.
                this.GridNodes.SetDataSource2(filterForID, orderBy, queryAdd);
            }
            catch (TORLATIXGeneralException ex)
            {
                // Known errors are reported as they are; a null reference is silently swallowed;
                // any other error is wrapped as WCN-95 with a translated message.
                ProgressNotification.ProgressException(this, ex);
            }
            catch(System.NullReferenceException)
            {
                // Nothing to do
            }
            catch (Exception ex)
            {
                TORLATIXGeneralException generalEx = this.GenerateError(
                    "WCN-95",
                    Translation.Msg("TORLATIX.App.WinCan.VX.NodeForm", "NO_LIST_FOR_NODE", "Liste der Schächte kann nicht geladen werden."), ex);
                ProgressNotification.ProgressException(this, generalEx);
            }

            // Grid states are updated whether loading succeeded or failed.
            this.StateUpdateDataGrids();
        }

        /// <summary>
        /// Refresh shaft list.
        /// </summary>
        public void RefreshNODList(DataSet dsQuery)
        {
            // Applies a group query from a data set to the node grid without resetting its child
            // grids.
            this.GridNodes.ApplyGroupQuery(dsQuery);
        }

        /// <summary>
        /// Change template.
        /// </summary>
        /// <param name="template">Template GUID</param>
        /// <param name="catalog">Catalog GUID</param>
        public void ChangeTemplate(Guid template, Guid? catalog)
        {
            // The catalog is changed first, so it is updated even when the template turns out to
            // be unchanged.
            ChangeCatalog(catalog);

            SYSTPL[] a = null;

            try
            {
                // Guid.Empty means the project's default template. If that reference is null the
                // cast throws, and the catch falls back to loading all templates, from which the
                // first is taken.
                if (template.Equals(Guid.Empty))
                {
                    template = (Guid)this.m_WCProject.ThisProject.PRJ_DefTemplate_REF;
                }
                // When the requested template is already current, only the window text is updated
                // and the grids are left as they are.
                if (this.CurrentTemplate != null && this.CurrentTemplate.TPL_PK.Equals(template))
                {
                    this.UpdateWindowText();
                    return;
                }
                a = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.SYSTPLS(string.Format("WHERE TPL_PK = '{0}'", template), "", 0, 0);
            }
            catch
            {
                a = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.SYSTPLS("", "", 0, 0);
            }
            // When no matching template is found, the first template referenced by a non-deleted
            // inspection is used; if there is none, the first non-deleted system template.
            if (a.Length < 1)
            {
                #region Get template from this object or in DB
                // Loading a fallback template, if definded template for the NODE object is not 
                // available
                Guid? templateRef
                    = (from insp
                        in this.m_WCProject.UserDatabase.Entity.NODINSP
                       join nod
                        in this.m_WCProject.UserDatabase.Entity.NODE
                        on insp.INS_Node_FK equals nod.OBJ_PK
                       where insp.INS_Deleted == null && insp.INS_Template_REF != null
                       select insp.INS_Template_REF)
                        .FirstOrDefault<Guid?>();

                if (templateRef == null)
                {
                    templateRef = (from sysTpl
                                    in TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Entity.SYSTPL
                                   where sysTpl.TPL_Deleted == null
                                   select sysTpl.TPL_PK)
                                    .FirstOrDefault<Guid>();
                }
                a = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.SYSTPLS(string.Format("WHERE TPL_PK = '{0}'", templateRef), "", 0, 0);
                #endregion
            }
            // The first template in the result becomes current and is passed to every registered
            // grid.
            this.CurrentTemplate = a.First<SYSTPL>();
            foreach (GridContainer container in this.m_GridContainers)
            {
                container.ChangeTemplate(this.CurrentTemplate);
            }


            // The project's node template is set before the check below, which reads the template
            // of the current project.
            m_WCProject.CurrentTemplateNode = CurrentTemplate;
            // Unlike InitializeGrids, the wizard flag is set in both directions here, so a
            // template without "MACP" switches it off.
            if (!TORLATIX.App.WinCan.VX.Properties.Settings.Default.DisabledModules.Contains("MacpWizard")
                        && (TORLATIX.WinCan.WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("MACP") ||
                        TORLATIX.WinCan.WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("MACP+") ||
                        TORLATIX.WinCan.WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("NO MACP")))
            {
                this.GridNodes.WizardEnabled = true;
            }
            else
            {
                this.GridNodes.WizardEnabled = false;
            }

            this.UpdateWindowText();
        }

        /// <summary>
        /// change current catalog.
        /// </summary>
        /// <param name="catalog"></param>
        private void ChangeCatalog(Guid? catalog)
        {
            // The catalog stays null for a null or empty key, or for a catalog that has not been
            // loaded.
            CurrentCatalog = null;
            if(catalog != null && catalog != Guid.Empty)
            {
                if(CatalogHelper.LoadedCatalogs.ContainsKey((Guid)catalog))
                {
                    CurrentCatalog = CatalogHelper.GetCatalogHelper((Guid)catalog);
                }
            }
        }

        /// <summary>
        /// Returns the node grid's current list as a new list; changing that list does not change
        /// the grid.
        /// </summary>
        public List<EntityObject> CurrentNodes()
        {
            return this.GridNodes.CurrentListObjects().ToList();
        }

        public IEnumerable<Guid> CurrentNodeIds()
        {
            // Returns the keys of the rows in the node grid's current list.
            return this.GridNodes.CurrentListObjectIds();
        }
    }
}
