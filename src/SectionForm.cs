/*
 * Builds a window that shows a project's sections in dockable panes. The panes hold grids for the
 * sections, their inspections, observations, descriptions, network elements, history and
 * statistics, plus a 2D pipe graph, a 3D view that starts only when asked, and video and OSD
 * panels. Both constructors set up the same private state and then call Initialize. Outside design
 * mode, Initialize wires the project into the graph, the 3D control, the mediator events and the
 * base class, then sets up the profile, language, event handlers, grids and controls in that
 * order. Dispose removes the subscriptions made here and tears down each registered grid, and a
 * flag stops it from running twice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using TORLATIX.App.WinCan.VX.PIPEGRAPH;
using TORLATIX.Core;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Standards;
using CatOp = TORLATIX.WinCan.Standards.CatalogHelper.OpCode;

namespace TORLATIX.App.WinCan.VX
{
    public partial class SectionForm : FormBase
    {
        /// <summary>
        /// Set only by the project constructor; Initialize reads its ThisProject outside design
        /// mode.
        /// </summary>
        private WCProject m_WCProject;
        /// <summary>
        /// Filled by InitializeGrids with each registered grid; Dispose disposes every entry's edit
        /// grid, list grid and container, then clears the list.
        /// </summary>
        private List<GridContainer> m_GridContainers;
        private Timer m_TimerInitialLoadingData;
        private int m_TimerInitialLoadingData_Step;
        private SECINSP m_CurrentInspectionInProgress;
        private Dictionary<DockableControlPane, bool> m_DockPanelStates;
        /// <summary>
        /// Created in Initialize outside design mode and disposed in Dispose.
        /// </summary>
        private TORLATIX.App.WinCan.VX.PIPEGRAPH.Section3DControl section3DControl = null;
        /// <summary>
        /// Built and unlocked in Initialize, then handed to PanelFor3D on the first Enable 3D click
        /// and set to null, so Dispose disposes it only while 3D has not been enabled.
        /// </summary>
        private WCViewportLayout section3DViewport;
        /// <summary>
        /// Placeholder in the 3D panel that exists until its first click.
        /// </summary>
        private Button buttonEnable3D;
        private bool m_MapTransferInProgress = false;
        private SECTION m_MapTransferFirstNewSection = null;

        private IContainer components = null;
        private UltraDockManager dockManager;
        private AutoHideControl _SectionFormAutoHideControl;
        private UnpinnedTabArea _SectionFormUnpinnedTabAreaTop;
        private UnpinnedTabArea _SectionFormUnpinnedTabAreaBottom;
        private UnpinnedTabArea _SectionFormUnpinnedTabAreaLeft;
        private UnpinnedTabArea _SectionFormUnpinnedTabAreaRight;
        private ContextMenuStrip contextMenuGraph;
        private ToolStripMenuItem cntxMenuGraphNewObs;
        private ToolStripMenuItem showInformationToolStripMenuItem;
        private GridContainer GridSections;
        private GridContainer GridInspections;
        private GridContainer GridObservations;
        private TORLATIX.App.WinCan.VX.PIPEGRAPH.VisualPipe visualPipeNetwork;
        private WindowDockingArea windowDockingArea3;
        private DockableWindow dockableWindow6;
        private WindowDockingArea windowDockingArea1;
        private DockableWindow dockableWindow3;
        private DockableWindow dockableWindow4;
        private DockableWindow dockableWindow5;
        private DockableWindow dockableWindow1;
        private Panel panelForVideo;
        private Panel panelForVideoNonDockable;
        private Panel panelForOSD;
        private WindowDockingArea windowDockingArea5;
        private DockableWindow dockableWindow7;
        private WindowDockingArea windowDockingArea2;
        private GridContainer GridDOCU;
        private GridContainer GridGEOOBJ;
        private DockableWindow dockableWindow8;
        private DockableWindow dockableWindow9;
        private WindowDockingArea windowDockingArea7;
        private WindowDockingArea windowDockingArea4;
        private GridContainer GridSECHIST;
        private DockableWindow dockableWindow10;
        private WindowDockingArea windowDockingArea8;
        private GridContainer GridSTAT;
        private DockableWindow dockableWindow2;
        private WindowDockingArea windowDockingArea10;
        private Panel panelForSectionGraph3D;
        private DockableWindow dockableWindow11;
        private WindowDockingArea windowDockingArea9;
        private TreeView tvwSectionLateralNetwork;
        private DockableWindow dockableWindow12;
        private WindowDockingArea windowDockingArea11;

        /// <summary>
        /// These overrides tell FormBase which grid plays the main-object, inspection and
        /// observation roles.
        /// </summary>
        protected override GridContainer Grid_MainObject { get { return GridSections; } }
        protected override GridContainer Grid_Inspections { get { return GridInspections; } }
        protected override GridContainer Grid_Observations { get { return GridObservations; } }

        /// <summary>
        /// Indexes the inspection grid's current list objects by row and casts the entry to
        /// SECINSP; a row outside the list or an object of another type throws.
        /// </summary>
        protected override Guid inspectionPKatRow(int rowNr)
        {
            return ((SECINSP)GridInspections.CurrentListObjects()[rowNr]).INS_PK;
        }

        public SectionForm()
        {
            m_WCProject = null;
            m_GridContainers = new List<GridContainer>();
            m_TimerInitialLoadingData = null;
            m_TimerInitialLoadingData_Step = 0;
            m_CurrentInspectionInProgress = null;
            m_DockPanelStates = new Dictionary<DockableControlPane, bool>();
			Initialize();
        }

        public SectionForm(WCProject project)
        {
            m_WCProject = null;
            m_GridContainers = new List<GridContainer>();
            m_TimerInitialLoadingData = null;
            m_TimerInitialLoadingData_Step = 0;
            m_CurrentInspectionInProgress = null;
            m_DockPanelStates = new Dictionary<DockableControlPane, bool>();
			// Stored before Initialize, because Initialize reads it.
			m_WCProject = project;
			Initialize();
		}


        private void Initialize()
        {
            // Designer-built controls must exist before anything below touches them.
            InitializeComponent();

            // In the designer only the designer controls are built, because the runtime setup
            // below needs a project.
            if (!DesignMode)
            {
                // The window title is the project key.
                Text = m_WCProject.ThisProject.PRJ_Key;
                section3DControl = new Section3DControl(true);
                section3DControl.m_WCProject = m_WCProject;
                section3DViewport = new WCViewportLayout();
                section3DViewport.Unlock("avocado");

                // Layout is suspended while the button is added and sized, so no layout pass runs
                // per property; ResumeLayout(false) skips an immediate relayout.
                panelForSectionGraph3D.SuspendLayout();

                // Create a temporary button
                buttonEnable3D = new Button();
                panelForSectionGraph3D.Controls.Add(buttonEnable3D);
                buttonEnable3D.Location = new Point(33, 29);
                buttonEnable3D.Name = "buttonEnable3D";
                buttonEnable3D.Size = new Size(75, 23);
                buttonEnable3D.TabIndex = 0;
                buttonEnable3D.Text = "Enable 3D";
                buttonEnable3D.UseVisualStyleBackColor = true;
                // If the user clicks the temporary button, enable 3D
                buttonEnable3D.Click += buttonEnable3D_Click;

                panelForSectionGraph3D.ResumeLayout(false);

                // The graph needs the project before InitializePipeNetwork(false) builds it.
                visualPipeNetwork.m_WCProject = m_WCProject;
                visualPipeNetwork.InitializePipeNetwork(false);
                // The mediator is a shared instance, so these subscriptions must be undone in
                // Dispose; otherwise it keeps this form reachable and calls its handlers after
                // disposal.
                var wcm = WCMediator.GetInstance();
                wcm.DistanceChanged += DistanceChanged;
                wcm.SectionObservationClick += ObservationSelect;



                // The base class is given this form, the project, the video and OSD panels and the
                // dock manager before the setup calls below run.
                InstancingForm = this;
                SetWCProject(m_WCProject, "");
                PhotoVideoPanel = panelForVideoNonDockable;
                OSDPanel = panelForOSD;
                DockManager = dockManager;
				// Profile, language and event handlers come before the grids and controls.
				SetProfile();
				InitializeLanguage();
				InitializeEventHandlers();
				InitializeGrids();
				InitializeControls();
			}
		}

        /// <summary>
        /// Swaps the placeholder for a live 3D viewport, which delays the 3D setup cost until it is
        /// asked for; the button is removed, so this runs at most once.
        /// </summary>
        private void buttonEnable3D_Click(object sender, EventArgs e)
        {
            // Remove the temporary button from the form	
            panelForSectionGraph3D.Controls.Remove(buttonEnable3D);
            buttonEnable3D.Dispose();
            buttonEnable3D = null;

            // CreateViewportLayout returns the layout to use, so its result replaces the prepared
            // one before it goes to the 3D control.
            section3DViewport = PanelFor3D.CreateViewportLayout(section3DViewport, panelForSectionGraph3D);
            section3DControl.SetViewportLayout(section3DViewport);
            // Nulled so Dispose does not dispose a layout that now belongs to the 3D control.
            section3DViewport = null;
        }


		#region Initialization

		/// <summary>
		/// Dispose removes each of these; removing with a new delegate works because delegates
		/// compare equal by target and method.
		/// </summary>
		private void InitializeEventHandlers()
		{
			Messaging.ExecutionRequested += new Messaging.ExecutionRequestedHandler(Messaging_ExecutionRequested);
			Messaging.NewMessage += new Messaging.NewMessageHandler(Messaging_NewMessage);
			this.Load += new EventHandler(Form_Load);
			this.Shown += new EventHandler(Form_Shown);
			this.OSDGetDBData += new FormBase.GetDBDataEvent(Form_OSDGetDBData);
            this.tvwSectionLateralNetwork.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvwSectionLateralNetwork_NodeMouseClick);
        }

		/// <summary>
		/// Each dock pane title is looked up under this form's translation scope with the
		/// DockWindow category, and the English text is passed as the key.
		/// </summary>
		private void InitializeLanguage()
		{
            //Texts
            SetDockWindowTitle(visualPipeNetwork, Translation.Txt("TORLATIX.App.WinCan.VX.SectionForm", "Graph Sections", "DockWindow"));
            SetDockWindowTitle(panelForSectionGraph3D, Translation.Txt("TORLATIX.App.WinCan.VX.SectionForm", "3D Sections", "DockWindow"));
            SetDockWindowTitle(GridSections, Translation.Txt("TORLATIX.App.WinCan.VX.SectionForm", "Sections", "DockWindow"));
			SetDockWindowTitle(GridDOCU, Translation.Txt("TORLATIX.App.WinCan.VX.SectionForm", "Descriptions", "DockWindow"));
			SetDockWindowTitle(GridGEOOBJ, Translation.Txt("TORLATIX.App.WinCan.VX.SectionForm", "Network elements", "DockWindow"));
			SetDockWindowTitle(GridInspections, Translation.Txt("TORLATIX.App.WinCan.VX.SectionForm", "Inspections", "DockWindow"));
			SetDockWindowTitle(GridObservations, Translation.Txt("TORLATIX.App.WinCan.VX.SectionForm", "Observations", "DockWindow"));
			SetDockWindowTitle(panelForOSD, Translation.Txt("TORLATIX.App.WinCan.VX.SectionForm", "Video track", "DockWindow"));
			SetDockWindowTitle(panelForVideo, Translation.Txt("TORLATIX.App.WinCan.VX.SectionForm", "Video", "DockWindow"));
			SetDockWindowTitle(GridSECHIST, Translation.Txt("TORLATIX.App.WinCan.VX.SectionForm", "History", "DockWindow"));
			SetDockWindowTitle(GridSTAT, Translation.Txt("TORLATIX.App.WinCan.VX.SectionForm", "Statistics", "DockWindow"));
            SetDockWindowTitle(tvwSectionLateralNetwork, Translation.Txt("TORLATIX.App.WinCan.VX.SectionForm", "Lateral sections", "DockWindow"));
        }

		/// <summary>
		/// Enables New, Edit and Delete and disables Save and Cancel, which matches the idle state
		/// with no record being edited.
		/// </summary>
		private void InitializeFunctionState()
		{
			Functions.SetState(NamedFunctions.SECTION_New, true);
			Functions.SetState(NamedFunctions.SECTION_Edit, true);
			Functions.SetState(NamedFunctions.SECTION_Delete, true);
			Functions.SetState(NamedFunctions.SECTION_Save, false);
			Functions.SetState(NamedFunctions.SECTION_Cancel, false);
		}

		#endregion

		#region Grid

		private void InitializeGrids()
		{
			
			// Cleared first so a second run does not register grids twice.
			m_GridContainers.Clear();

			// SECTION
			GridSections.UseNewGridDatasource = true;
			RegisterGridContainer(typeof(SECTION), this.GridSections);
			GridSections.Color = UISettings.Current.GeneralColors_Sections;
			GridSections.SetWCProject(m_WCProject);
			GridSections.SetDataSourceType(typeof(SECTION), "");
			GridSections.ShowList();
			// Sections pass their selection on to the inspections grid.
			this.GridSections.NextGridContainer = this.GridInspections;
			m_GridContainers.Add(GridSections);

            // DOCU
            RegisterGridContainer(typeof(DOCU), this.GridDOCU);
            GridDOCU.SetWCProject(m_WCProject);
            // Child grids get a related type as a third argument: SECTION here and for GEOOBJ,
            // SECHIST and SECINSP, and SECINSP for SECSTAT and SECOBS.
            GridDOCU.SetDataSourceType(typeof(DOCU), "", typeof(SECTION));
            GridDOCU.ShowList();
            m_GridContainers.Add(GridDOCU);

            // GEOOBJ
            RegisterGridContainer(typeof(GEOOBJ), this.GridGEOOBJ);
            GridGEOOBJ.SetWCProject(m_WCProject);
            GridGEOOBJ.SetDataSourceType(typeof(GEOOBJ), "", typeof(SECTION));
            GridGEOOBJ.ShowList();
            m_GridContainers.Add(GridGEOOBJ);

            // SECHIST
            RegisterGridContainer(typeof(SECHIST), this.GridSECHIST);
            GridSECHIST.SetWCProject(m_WCProject);
            GridSECHIST.SetDataSourceType(typeof(SECHIST), "", typeof(SECTION));
            GridSECHIST.ShowList();
            m_GridContainers.Add(GridSECHIST);

            // INS
            RegisterGridContainer(typeof(SECINSP), GridInspections);
			// Inspections use the EditAboveList mode, while the other grids keep their default
			// mode.
			GridInspections.ContainerGridMode = GridContainer.GridMode.EditAboveList;
			GridInspections.SetWCProject(m_WCProject);
			GridInspections.SetDataSourceType(typeof(SECINSP), "", typeof(SECTION));
			GridInspections.ShowList();
			m_GridContainers.Add(GridInspections);

			//STAT
			RegisterGridContainer(typeof(SECSTAT), this.GridSTAT);
			GridSTAT.SetWCProject(m_WCProject);
			GridSTAT.SetDataSourceType(typeof(SECSTAT), "", typeof(SECINSP));
			GridSTAT.ShowList();
			m_GridContainers.Add(GridSTAT);


			// OBS
			RegisterGridContainer(typeof(SECOBS), GridObservations);
			GridObservations.Color = UISettings.Current.GeneralColors_Observations;
			GridObservations.SetWCProject(m_WCProject);
			GridObservations.SetDataSourceType(typeof(SECOBS), "", typeof(SECINSP));
			GridObservations.ShowList();
            if (TORLATIX.WinCan.UISettings.Current.GeneralSettings_GridShowRowNumbers)
            {
                // The row selector is widened to 60 so that row numbers fit, but only when the
                // setting turns them on.
                GridObservations.GridList.DisplayLayout.Override.RowSelectorWidth = 60;
            }
			m_GridContainers.Add(GridObservations);

			// Only these four grids get record, function, edit/list, double-click and refresh
			// handlers; DOCU, GEOOBJ and SECHIST get none, and Dispose removes the handlers from
			// the same four.
			GridAddEventHandlers(GridSections);
			GridAddEventHandlers(GridInspections);
			GridAddEventHandlers(GridObservations);
			GridAddEventHandlers(GridSTAT);
		}

		private void GridAddEventHandlers(GridContainer grid)
		{
			grid.BeforeRecordChange += new GridContainer.RecordChangeHandler(Grid_BeforeRecordChange);
			grid.AfterRecordChange += new GridContainer.RecordChangeHandler(Grid_AfterRecordChange);
			grid.FunctionCall += new GridContainer.FunctionCallHandler(Grid_FunctionCall);
			grid.SwitchToEdit += new GridContainer.RecordChangeHandler(Grid_SwitchToEdit);
			grid.SwitchToList += new GridContainer.RecordChangeHandler(Grid_SwitchToList);
			grid.DoubleClickCell += new DoubleClickCellEventHandler(Grid_DoubleClickCell);
			grid.RequestRefreshData += new GridContainer.RequestRefreshDataHandler(Grid_RequestRefreshData);
		}

		/// <summary>
		/// Mirrors GridAddEventHandlers one-for-one so that every handler added there is removed.
		/// </summary>
		private void GridRemoveEventHandlers(GridContainer grid)
		{
			grid.BeforeRecordChange -= new GridContainer.RecordChangeHandler(Grid_BeforeRecordChange);
			grid.AfterRecordChange -= new GridContainer.RecordChangeHandler(Grid_AfterRecordChange);
			grid.FunctionCall -= new GridContainer.FunctionCallHandler(Grid_FunctionCall);
			grid.SwitchToEdit -= new GridContainer.RecordChangeHandler(Grid_SwitchToEdit);
			grid.SwitchToList -= new GridContainer.RecordChangeHandler(Grid_SwitchToList);
			grid.DoubleClickCell -= new DoubleClickCellEventHandler(Grid_DoubleClickCell);
			grid.RequestRefreshData -= new GridContainer.RequestRefreshDataHandler(Grid_RequestRefreshData);
		}
		#endregion

        /// <summary>
        /// Guards Dispose so that a second call returns at once instead of disposing controls and
        /// unsubscribing again.
        /// </summary>
        private bool IsDisposed_SectionForm = false;
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed_SectionForm)
            {
                return;
            }
            IsDisposed_SectionForm = true;
            // Managed cleanup runs only on an explicit Dispose, not from the finalizer path.
            if (disposing)
            {
                if (section3DViewport != null) section3DViewport.Dispose();
                section3DControl.Dispose();
                var wcm = WCMediator.GetInstance();
                wcm.DistanceChanged -= DistanceChanged;
                wcm.SectionObservationClick -= ObservationSelect;

                GridRemoveEventHandlers(GridSections);
                GridRemoveEventHandlers(GridInspections);
                GridRemoveEventHandlers(GridObservations);
                GridRemoveEventHandlers(GridSTAT);

                // Each container's edit and list grids are disposed before the container itself.
                foreach (GridContainer g in m_GridContainers)
                {
                    g.GridEdit.Dispose();
                    g.GridList.Dispose();
                    g.Dispose();
                }
                m_GridContainers.Clear();

                // Messaging is reached through its type name, so these subscriptions would
                // otherwise keep calling into a closed form.
                Messaging.ExecutionRequested -= new Messaging.ExecutionRequestedHandler(Messaging_ExecutionRequested);
                Messaging.NewMessage -= new Messaging.NewMessageHandler(Messaging_NewMessage);
                this.OSDGetDBData -= new FormBase.GetDBDataEvent(Form_OSDGetDBData);
                this.tvwSectionLateralNetwork.NodeMouseClick -= new TreeNodeMouseClickEventHandler(tvwSectionLateralNetwork_NodeMouseClick);
                this.Load -= new EventHandler(Form_Load);
                this.Shown -= new EventHandler(Form_Shown);

                // Lets the base class drop the video panel it last used.
                Super.ResetLastVideoContainerPanel();
                if (components != null)
                    components.Dispose();
            }
            // Let the base class do the disposing
            base.Dispose(disposing);
        }
    }
}
