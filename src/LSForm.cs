/*
 * Runs the docked workspace for laterals, meaning sections that reference a parent section. The
 * sections grid is the root of the data chain. Selecting a row loads its inspections, documents,
 * geo objects and history, and selecting an inspection loads its status rows and observations. The
 * pipe graphic and the 3D control are redrawn from the current section and the listed
 * observations. Every grid reload goes through QueryDataForGrid, which reads whatever object
 * m_WCProject holds as current, so the current object must be set before a child grid is queried.
 * Messaging and WCMediator events keep the grids in step with objects that are added, deleted or
 * saved elsewhere. Each subscription made during Initialize is removed again in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX.PIPEGRAPH;
using TORLATIX.Core;
using TORLATIX.Core.TORLATIXData;
using TORLATIX.Core.VX.LOGIC.VXFilter;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.SplashScreen;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCanCOMM_V4;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Graphics;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using System.Data.Objects.DataClasses;
using TORLATIX.ScanExplorer.Interaction;
using Translation = TORLATIX.Core.Translation;

namespace TORLATIX.App.WinCan.VX
{
    public partial class LSForm : FormBase
    {
        #region Konstruktoren

        /// <summary>
        /// Leaves m_WCProject null. Initialize stops after InitializeComponent only when DesignMode
        /// is set; past that point it reads m_WCProject.ThisProject.
        /// </summary>
        public LSForm()
        {
            m_WCProject = null;
            m_GridContainers = new List<GridContainer>();
            m_DockPanelStates = new Dictionary<DockableControlPane, Boolean>();
            section3DControl = null;
            m_CurrentInspectionInProgress = null;

            // InitializeComponent assigns a new Container to components, and Dispose disposes it
            // only when it is non-null.
            components = null;
            Initialize();
        }

        /// <summary>
        /// The project must be assigned before Initialize runs, because Initialize uses it for the
        /// window title, the 3D control, the pipe graphic and every grid.
        /// </summary>
        public LSForm(WCProject project)
        {
            m_WCProject = null;
            m_GridContainers = new List<GridContainer>();
            m_DockPanelStates = new Dictionary<DockableControlPane, Boolean>();
            section3DControl = null;
            m_CurrentInspectionInProgress = null;

            components = null;

            m_WCProject = project;
            Initialize();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The project whose current objects drive every grid query. The mediator handlers also
        /// compare against it to ignore events raised for other projects.
        /// </summary>
        private WCProject m_WCProject;
        /// <summary>
        /// Filled by InitializeGrids in registration order and cleared there first, so running it
        /// again does not add duplicates. It is used by the loading wait in Form_Shown, by template
        /// changes, by cache resets and by Dispose.
        /// </summary>
        private List<GridContainer> m_GridContainers;
        /// <summary>
        /// A snapshot of each dock pane's visibility, taken when a section enters edit mode and
        /// replayed when it returns to the list.
        /// </summary>
        private Dictionary<DockableControlPane, bool> m_DockPanelStates;

        /// <summary>
        /// Created in Initialize and disposed in Dispose with no null check, so it must exist
        /// whenever the form is disposed after a normal start.
        /// </summary>
        private Section3DControl section3DControl;
        /// <summary>
        /// Owned by the form until 3D is enabled. The click handler then hands it to
        /// section3DControl and nulls the field, so Dispose disposes it only while the form still
        /// owns it.
        /// </summary>
        private WCViewportLayout section3DViewport;
        /// <summary>
        /// A placeholder in the 3D panel. It is removed and disposed on its first click, so the 3D
        /// setup runs at most once.
        /// </summary>
        private Button buttonEnable3D;
        /// <summary>
        /// Inspektion, die momentan in einer Datenaufnahme-Automatik läuft. Null, wenn bisher nicht in einer Automatik
        /// </summary>
        private SECINSP m_CurrentInspectionInProgress;
        /// <summary>
        /// Makes the body of Dispose run only once, even if Dispose is called again.
        /// </summary>
        bool IsDisposed_LSForm = false;
        #endregion

        /// <summary>
        /// These overrides tell the base class which grid plays the main-object, inspection and
        /// observation roles.
        /// </summary>
        protected override GridContainer Grid_MainObject
        { get { return GridSections; } }
        protected override GridContainer Grid_Inspections
        { get { return GridInspections; } }
        protected override GridContainer Grid_Observations
        { get { return GridObservations; } }

        /// <summary>
        /// rowNr indexes the current list objects of the inspections grid in their listed order, so
        /// it must be a valid position in that list, and the row must hold a SECINSP.
        /// </summary>
        protected override Guid inspectionPKatRow(int rowNr)
        {
            return ((SECINSP)GridInspections.CurrentListObjects()[rowNr]).INS_PK;
        }

        /// <summary>
        /// The order matters. Controls must exist before anything else, and in design mode nothing
        /// after InitializeComponent runs. The project, the panels and the dock manager are handed
        /// to the base class before the grids and function buttons are set up.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();

            if (DesignMode)
            { return; }

            // The window title starts as the project key. UpdateWindowText may later replace it
            // after template or selection changes.
            Text = m_WCProject.ThisProject.PRJ_Key;

            // 3d graphic
            section3DControl = new Section3DControl(false) { m_WCProject = m_WCProject };
            // The viewport layout is created here but stays detached until the user presses Enable
            // 3D, so the 3D view costs nothing until it is requested.
            section3DViewport = new WCViewportLayout();
            section3DViewport.Unlock("YOUR-EYESHOT-LICENSE-KEY");

            // Layout is suspended while the button is added and positioned, then resumed without
            // forcing a layout pass.
            panelForSectionGraph3D.SuspendLayout();
            buttonEnable3D = new Button();
            panelForSectionGraph3D.Controls.Add(buttonEnable3D);
            buttonEnable3D.Location = new System.Drawing.Point(33, 29);
            buttonEnable3D.Name = "button1";
            buttonEnable3D.Size = new System.Drawing.Size(75, 23);
            buttonEnable3D.TabIndex = 0;
            buttonEnable3D.Text = "Enable 3D";
            buttonEnable3D.UseVisualStyleBackColor = true;
            buttonEnable3D.Click += buttonEnable3D_Click;
            panelForSectionGraph3D.ResumeLayout(false);

            // pipe graphic
            visualPipeNetwork.m_WCProject = m_WCProject;
            // The project must be set on the pipe graphic before it is initialized.
            visualPipeNetwork.InitializePipeNetwork(false);

            // Both subscriptions are removed in Dispose. Each handler checks the event's project
            // against m_WCProject before acting.
            var mediator = WCMediator.GetInstance();
            mediator.DistanceChanged += DistanceChanged;
            mediator.SectionObservationClick += ObservationSelect;

            // Allgemeine Einstellungen laden
            InstancingForm = this;

            SetWCProject(m_WCProject, this.Name);

            // The base class gets the inner panel that fills panelForVideo, not the dockable panel
            // itself, together with the OSD panel and the dock manager.
            PhotoVideoPanel = panelForVideoNonDockable;
            OSDPanel = panelForOSD;
            DockManager = dockManager;

            SetProfile();

            // These steps must come after SetWCProject because the grids and function buttons are
            // bound to the project.
            InitializeLanguage();
            InitializeEventHandlers();
            InitializeGrids();
            InitializeControls();
        }

        /// <summary>
        /// Swaps the placeholder button for a live viewport. The button is removed and disposed
        /// first, so this handler cannot run twice.
        /// </summary>
        private void buttonEnable3D_Click(object sender, EventArgs e)
        {
            panelForSectionGraph3D.Controls.Remove(buttonEnable3D);
            buttonEnable3D.Dispose();
            buttonEnable3D = null;

            // The field is reassigned to whatever PanelFor3D returns, and that layout is then
            // given to section3DControl.
            section3DViewport = PanelFor3D.CreateViewportLayout(section3DViewport, panelForSectionGraph3D);
            section3DControl.SetViewportLayout(section3DViewport);
            // Clearing the field moves ownership to section3DControl, so Dispose does not dispose
            // the layout a second time through this field.
            section3DViewport = null;
        }

        /// <summary>
        /// Each subscription here has a matching removal in Dispose.
        /// </summary>
        private void InitializeEventHandlers()
        {
            Messaging.ExecutionRequested += new Messaging.ExecutionRequestedHandler(Messaging_ExecutionRequested);
            Messaging.NewMessage += new Messaging.NewMessageHandler(Messaging_NewMessage);
            Load += new EventHandler(Form_Load);
            Shown += new EventHandler(this.Form_Shown);

            // The OSD asks for database text through this event, and Form_OSDGetDBData answers it
            // by mask type.
            OSDGetDBData += new GetDBDataEvent(Form_OSDGetDBData);

            tvwSectionLateralNetwork.NodeMouseClick +=
                new TreeNodeMouseClickEventHandler(tvwSectionLateralNetwork_NodeMouseClick);
        }

        /// <summary>
        /// Each dock pane title is looked up by translation key, with the third argument as the
        /// fallback text. It is called again in Form_Shown, after the tree view has been given a
        /// pane, because the designer does not dock the tree view.
        /// </summary>
        private void InitializeLanguage()
        {
            SetDockWindowTitle(visualPipeNetwork, Translation.Txt("TORLATIX.App.WinCan.VX.LSForm", "LateralNetwork", "LSForm - VisPipe"));
            SetDockWindowTitle(panelForSectionGraph3D, Translation.Txt("TORLATIX.App.WinCan.VX.LSForm", "Section3DGraphic", "LSForm - 3DGraphics"));
            SetDockWindowTitle(GridSections, Translation.Txt("TORLATIX.App.WinCan.VX.LSForm", "Sections", "LSForm - Grid Sections"));
            SetDockWindowTitle(GridDOCU, Translation.Txt("TORLATIX.App.WinCan.VX.LSForm", "Documents", "LSForm - Grid Documents"));
            SetDockWindowTitle(GridGEOOBJ, Translation.Txt("TORLATIX.App.WinCan.VX.LSForm", "Geoobjects", "LSForm - Grid Geoobjects"));
            SetDockWindowTitle(GridInspections, Translation.Txt("TORLATIX.App.WinCan.VX.LSForm", "Inspections", "LSForm - Grid Inspection"));
            SetDockWindowTitle(GridObservations, Translation.Txt("TORLATIX.App.WinCan.VX.LSForm", "Observations", "LSForm - Grid Observation"));
            SetDockWindowTitle(panelForOSD, Translation.Txt("TORLATIX.App.WinCan.VX.LSForm", "OSD", "LSForm - OSD"));
            SetDockWindowTitle(panelForVideo, Translation.Txt("TORLATIX.App.WinCan.VX.LSForm", "VideoPlayer", "LSForm - VideoPlayer"));
            SetDockWindowTitle(GridSECHIST, Translation.Txt("TORLATIX.App.WinCan.VX.LSForm", "History", "LSForm - History"));
            SetDockWindowTitle(GridSTAT, Translation.Txt("TORLATIX.App.WinCan.VX.LSForm", "Status", "LSForm - Status"));
            SetDockWindowTitle(tvwSectionLateralNetwork, Translation.Txt("TORLATIX.App.WinCan.VX.LSForm", "LateralNetworkOnInspection", "LSForm - Lateral Network On Inspection"));
        }

        /// <summary>
        /// Sets the lateral functions to list state: New, Edit and Delete are enabled; Save and
        /// Cancel are disabled.
        /// </summary>
        private void InitializeFunctionState()
        {
            Functions.SetState(NamedFunctions.LS_New, true);
            Functions.SetState(NamedFunctions.LS_Edit, true);
            Functions.SetState(NamedFunctions.LS_Delete, true);
            Functions.SetState(NamedFunctions.LS_Save, false);
            Functions.SetState(NamedFunctions.LS_Cancel, false);
        }

        /// <summary>
        /// Registers each grid with its entity type and binds it to the project. For most grids a
        /// parent entity type is also given: SECTION is the parent of documents, geo objects,
        /// history and inspections, and SECINSP is the parent of status rows and observations. Only
        /// the sections grid uses the new data source path and gets no parent type, since it is the
        /// root of the chain.
        /// </summary>
        private void InitializeGrids()
        {
            // Clearing first keeps the list free of duplicates if grids are initialized again.
            m_GridContainers.Clear();

            GridSections.UseNewGridDatasource = true;
            RegisterGridContainer(typeof(SECTION), GridSections);
            GridSections.Color = UISettings.Current.GeneralColors_Sections;
            GridSections.SetWCProject(m_WCProject);
            GridSections.SetDataSourceType(typeof(SECTION), "OBJ_Name", null, true);
            GridSections.ShowList();
            m_GridContainers.Add(GridSections);

            RegisterGridContainer(typeof(DOCU), GridDOCU);
            GridDOCU.SetWCProject(m_WCProject);
            GridDOCU.SetDataSourceType(typeof(DOCU), "DOC_CreationDate", typeof(SECTION), true);
            GridDOCU.ShowList();
            m_GridContainers.Add(GridDOCU);

            RegisterGridContainer(typeof(GEOOBJ), GridGEOOBJ);
            GridGEOOBJ.SetWCProject(m_WCProject);
            GridGEOOBJ.SetDataSourceType(typeof(GEOOBJ), "GEO_X", typeof(SECTION), true);
            GridGEOOBJ.ShowList();
            m_GridContainers.Add(GridGEOOBJ);

            RegisterGridContainer(typeof(SECHIST), GridSECHIST);
            GridSECHIST.SetWCProject(m_WCProject);
            GridSECHIST.SetDataSourceType(typeof(SECHIST), "H_CreationDate", typeof(SECTION), true);
            GridSECHIST.ShowList();
            m_GridContainers.Add(GridSECHIST);

            RegisterGridContainer(typeof(SECINSP), GridInspections);
            // The inspections grid shows its edit area above its list, unlike the other grids.
            GridInspections.ContainerGridMode = GridContainer.GridMode.EditAboveList;
            GridInspections.SetWCProject(m_WCProject);
            GridInspections.SetDataSourceType(typeof(SECINSP), "INS_EndDate", typeof(SECTION), true);
            GridInspections.ShowList();
            m_GridContainers.Add(GridInspections);

            RegisterGridContainer(typeof(SECSTAT), GridSTAT);
            GridSTAT.SetWCProject(m_WCProject);
            GridSTAT.SetDataSourceType(typeof(SECSTAT), "STA_SortOrder", typeof(SECINSP), true);
            GridSTAT.ShowList();
            m_GridContainers.Add(GridSTAT);

            RegisterGridContainer(typeof(SECOBS), GridObservations);
            GridObservations.Color = UISettings.Current.GeneralColors_Observations;
            GridObservations.SetWCProject(m_WCProject);
            GridObservations.SetDataSourceType(typeof(SECOBS), "OBS_Code", typeof(SECINSP), true);
            GridObservations.ShowList();
            // With row numbers switched on, the observation row selector is widened to 60 so the
            // numbers fit.
            if (UISettings.Current.GeneralSettings_GridShowRowNumbers)
            {
                this.GridObservations.GridList.DisplayLayout.Override.RowSelectorWidth = 60;
            }
            m_GridContainers.Add(GridObservations);

            // Only these four grids get record-change and function handlers. Selection changes in
            // the documents, geo object and history grids are not handled by this form.
            GridAddEventHandlers(GridSections);
            GridAddEventHandlers(GridInspections);
            GridAddEventHandlers(GridObservations);
            GridAddEventHandlers(GridSTAT);
        }


        /// <summary>
        /// Must stay in step with GridRemoveEventHandlers, which detaches exactly this set of
        /// handlers.
        /// </summary>
        private void GridAddEventHandlers(GridContainer grid)
        {
            grid.BeforeRecordChange += new GridContainer.RecordChangeHandler(Grid_BeforeRecordChange);
            grid.AfterRecordChange += new GridContainer.RecordChangeHandler(Grid_AfterRecordChange);
            grid.FunctionCall += new GridContainer.FunctionCallHandler(Grid_FunctionCall);
            grid.SwitchToEdit += new GridContainer.RecordChangeHandler(Grid_SwitchToEdit);
            grid.SwitchToList += new GridContainer.RecordChangeHandler(Grid_SwitchToList);
            grid.DoubleClickCell += Grid_DoubleClickCell;
            grid.RequestRefreshData += Grid_RequestRefreshData;
        }

        private void GridRemoveEventHandlers(GridContainer grid)
        {
            grid.BeforeRecordChange -= Grid_BeforeRecordChange;
            grid.AfterRecordChange -= Grid_AfterRecordChange;
            grid.FunctionCall -= Grid_FunctionCall;
            grid.SwitchToEdit -= Grid_SwitchToEdit;
            grid.SwitchToList -= Grid_SwitchToList;
            grid.DoubleClickCell -= Grid_DoubleClickCell;
            grid.RequestRefreshData -= Grid_RequestRefreshData;
        }

        /// <summary>
        /// The guard flag makes a second call return at once. Managed cleanup happens only when
        /// disposing is true. The base Dispose always runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed_LSForm)
            {
                return;
            }
            IsDisposed_LSForm = true;

            if (disposing)
            {
                // The viewport is non-null here only if 3D was never enabled; otherwise it belongs
                // to section3DControl.
                if (section3DViewport != null)
                {
                    section3DViewport.Dispose();
                }
                section3DControl.Dispose();

                var mediator = WCMediator.GetInstance();
                mediator.DistanceChanged -= this.DistanceChanged;
                mediator.SectionObservationClick -= this.ObservationSelect;

                GridRemoveEventHandlers(GridSections);
                GridRemoveEventHandlers(GridInspections);
                GridRemoveEventHandlers(GridObservations);
                GridRemoveEventHandlers(GridSTAT);

                // The edit and list grids inside each container are disposed before the container
                // itself. The list is then cleared so nothing keeps references to them.
                foreach (GridContainer g in m_GridContainers)
                {
                    g.GridEdit.Dispose();
                    g.GridList.Dispose();
                    g.Dispose();
                }
                m_GridContainers.Clear();

                // Removing a freshly created delegate works because delegates compare equal when
                // they have the same target and method.
                Messaging.ExecutionRequested -= new Messaging.ExecutionRequestedHandler(Messaging_ExecutionRequested);
                Messaging.NewMessage -= new Messaging.NewMessageHandler(Messaging_NewMessage);
                OSDGetDBData -= this.Form_OSDGetDBData;

                this.tvwSectionLateralNetwork.NodeMouseClick -=
                    new TreeNodeMouseClickEventHandler(this.tvwSectionLateralNetwork_NodeMouseClick);

                Load -= Form_Load;
                Shown -= Form_Shown;

                Super.ResetLastVideoContainerPanel();

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Chooses the query from the container's current data type. Sections return null because
        /// RefreshLSList loads them through SetDataSource2. Child types read the current parent
        /// from m_WCProject, load the entity collection if it is not loaded yet, drop soft-deleted
        /// rows and sort the rest. Any other type also returns null.
        /// </summary>
        private EntityObject[] QueryDataForGrid(GridContainer container)
        {
            EntityObject[] xret = null;

            Type type = container.CurrentDataType;
            if (type.Equals(typeof(SECTION)))
            {
                // nothing to do
            }
            else if (type.Equals(typeof(SECINSP)))
            {
                // A current section is required here; the cast result is used without a null
                // check.
                var section = (SECTION)m_WCProject.GetCurrentObject(typeof(SECTION), true);
                // The entity collection is loaded only once. Later queries filter whatever is
                // already in memory.
                if (!section.SECINSP.IsLoaded)
                { section.SECINSP.Load (); }

                // For a nullable column, Equals(null) is true when no value is set, so only
                // inspections without a deletion mark remain, newest start date first.
                xret = section.SECINSP.Where(item => item.INS_Deleted.Equals(null))
                    .OrderByDescending(item => item.INS_StartDate).ToArray();
            }
            else if (type.Equals(typeof(SECSTAT)))
            {
                // Status rows and observations both need a current inspection, and both are
                // ordered by their sort order field.
                var insp = (SECINSP)m_WCProject.GetCurrentObject(typeof(SECINSP), true);
                if (!insp.SECSTAT.IsLoaded)
                { insp.SECSTAT.Load(); }

                xret = insp.SECSTAT.Where(item => item.STA_Deleted.Equals(null))
                    .OrderBy(item => item.STA_SortOrder).ToArray();
            }
            else if (type.Equals(typeof(SECOBS)))
            {
                var insp = (SECINSP)m_WCProject.GetCurrentObject(typeof(SECINSP), true);
                if (!insp.SECOBS.IsLoaded)
                { insp.SECOBS.Load(); }

                xret = insp.SECOBS.Where(item => item.OBS_Deleted.Equals(null))
                    .OrderBy(item => item.OBS_SortOrder).ToArray();
            }
            else if (type.Equals(typeof(DOCU)))
            {
                // Documents, geo objects and history go through a shared helper that takes the
                // current SECTION and reads the matching collection from its Section wrapper.
                const Boolean defaultEntity = true;
                xret = this.getEntityObjects_not_null<SECTION, Section>(m_WCProject, sec => sec.DOCUMENTS(), defaultEntity);
            }
            else if (type.Equals(typeof(GEOOBJ)))
            {
                const Boolean defaultEntity = true;
                xret = this.getEntityObjects_not_null<SECTION, Section>(m_WCProject, sec => sec.GEOOBJS(), defaultEntity);
            }
            else if (type.Equals(typeof(SECHIST)))
            {
                const Boolean defaultEntity = true;
                xret = this.getEntityObjects_not_null<SECTION, Section>(m_WCProject, sec => sec.HISTORYS(), defaultEntity);
            }

            return xret;
        }

        /// <summary>
        /// The type argument is ignored; the container alone decides which query runs.
        /// </summary>
        private EntityObject[] Grid_RequestRefreshData(GridContainer container, Type type)
        {
            return QueryDataForGrid(container);
        }

        /// <summary>
        /// Setzt für einige Systemfunktionen die zugehörigen Buttons der symbolsiationsleisten der Grids
        /// Macht aber nur sinn, wenn die Parent-Form auch aktiv ist, denn sonst wird nur der <code>Functions.ButtonCollection</code>
        /// an das Projekt und die Entity-Klasse gekoppelt und bekommt beim Wechsel der Datenbank in <code>WCProject.SetCurrentObject</code>
        /// den Status all ungültig zugewiesen, ebenso die Funktionen
        /// </summary>
        private void InitializeControls()
        {
            GridSections.RegisterFunction(Functions.All[NamedFunctions.LS_New]);
            GridSections.RegisterFunction(Functions.All[NamedFunctions.LS_Edit]);
            GridSections.RegisterFunction(Functions.All[NamedFunctions.LS_Cut]);
            GridSections.RegisterFunction(Functions.All[NamedFunctions.LS_Copy]);
            GridSections.RegisterFunction(Functions.All[NamedFunctions.LS_Paste]);
            GridSections.RegisterFunction(Functions.All[NamedFunctions.LS_Delete]);
            GridSections.RegisterFunction(Functions.All[NamedFunctions.LS_Save]);
            GridSections.RegisterFunction(Functions.All[NamedFunctions.LS_Cancel]);

            GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_New]);
            GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_Edit]);
            GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_Delete]);
            GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_Save]);
            GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_Cancel]);

            AssignControlToFontTopic(GridSections.GridList, FontTopic.GridList);
            AssignControlToFontTopic(GridSections.GridEdit, FontTopic.GridEdit);
            AssignControlToFontTopic(GridDOCU.GridList, FontTopic.GridList);
            AssignControlToFontTopic(GridGEOOBJ.GridList, FontTopic.GridList);
            AssignControlToFontTopic(GridInspections.GridList, FontTopic.GridList);
            AssignControlToFontTopic(GridInspections.GridEdit, FontTopic.GridEdit);
            AssignControlToFontTopic(GridObservations.GridList, FontTopic.GridList);
            AssignControlToFontTopic(GridSTAT.GridList, FontTopic.GridList);
        }

        /// <summary>
        /// Gibt die Werte der Felder zurück die per SQL Vorgefunden wurden für die GPS Automatik
        /// </summary>
        private string Form_OSDGetDBData(WinCanCOMM.MaskTypes type)
        {
            SECTION section = (SECTION)CurrentMainObject;
            SECINSP insp = (SECINSP)CurrentInspection;
            SECOBS obs = (SECOBS)CurrentObservation;

            USRCOL[] col = (insp != null) ? m_WCProject.GetTemplate((Guid)insp.INS_Template_REF, null,false,"") : null;

            string sql = "";

            switch(type)
            {
                case WinCanCOMM.MaskTypes.AutoGPS:
                case WinCanCOMM.MaskTypes.AzimuthAndInclination:
                    //Do Nothing
                    break;

                case (WinCanCOMM.MaskTypes.AutoPrevAttributes):
                    if (obs != null)
                    {
                        sql += obs.OBS_Observation;
                    }
                    break;

                case WinCanCOMM.MaskTypes.TarpProjektNr:
                    sql += "select '' as Test";
                    break;

                case WinCanCOMM.MaskTypes.Strassenschaden:
                    sql += "SELECT P.INT112 as '111', P.INT110 as '110', P.INT113 as '113', p.INT114 as '114' FROM PIPE as P";
                    break;

                case WinCanCOMM.MaskTypes.VerzweigungNummern:
                    sql += "SELECT P.INT12 as '012', P.INT36 as '036', P.INT10 as '010', p.INT11 as '011' FROM PIPE as P";
                    break;
            }

            return sql;
        }

        /// <summary>
        /// Acts only when InspectionHasMissingLaterals, called with null, reports missing laterals.
        /// If confirmAutoAdd is set, the user must press OK first. The observation cache is reset
        /// before the laterals are created, and the observations grid is reloaded afterwards. With
        /// the defaults used by the message handler, the user is asked to confirm and the
        /// none-found message is suppressed.
        /// </summary>
        public void AutoLaterals(SECINSP insp, bool confirmAutoAdd = true, bool ignoreNoneMessage = true)
        {
            string msg = Translation.Msg("TORLATIX.App.WinCan.VX.LSForm", "insp_found","Möchten Sie die aufgefunden Lateralen anlegen ?");

            if (InspectionHasMissingLaterals(null))
            {
                if (!confirmAutoAdd || MessageBox.Show(msg, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    GridObservations.ResetCachedValues();
                    
                    m_WCProject.AutoCreateLateralsOnInspection(insp);

                    GridObservations.SetDataSource(QueryDataForGrid(GridObservations));
                }
            }
            else
            {
                if (!ignoreNoneMessage)
                {
                    string msg2 = Translation.Msg("TORLATIX.App.WinCan.VX.LSForm", "insp_none", "Keine Laterale gefunden!");
                    MessageBox.Show(msg2, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Verarbeitet Benachrichtigungen
        /// </summary>
        private void Messaging_NewMessage(object sender, Core.Messages message, params object[] args)
        {
            if (WCProject.CurrentProject != m_WCProject)
            { return; }
            if (Super.TheMainForm.ActiveMdiChild != this)
            { return; }

            System.Type type = null;

            switch (message)
            {
                // Remembering the running inspection makes Grid_BeforeRecordChange ask for
                // confirmation before the section or inspection changes.
                case Messages.MSG_SEC_SelectInspection:
                    m_CurrentInspectionInProgress = (SECINSP)CurrentInspection;
                    break;
                case Messages.MSG_SEC_EndInspection:
                case Messages.MSG_SEC_CancelInspection:
                    {
                        // args[0] is expected to be the finished or cancelled SECINSP. The
                        // in-progress marker is cleared only after auto-laterals have run.
                        AutoLaterals((TORLATIX.WinCan.Data.EF.SECINSP)args[0]);
                        m_CurrentInspectionInProgress = null;
                        break;
                    }
                // During automatic data acquisition, the sections grid and the pipe graphic are
                // disabled so the user cannot switch laterals.
                case Messages.MSG_SEC_DisableAutomaticDataAcquisition:
                    {
                        this.GridSections.Enabled = false;
                        this.visualPipeNetwork.Enabled = false;
                        break;
                    }
                case Messages.MSG_SEC_EnableAutomaticDataAcquisition:
                    {
                        this.GridSections.Enabled = true;
                        this.visualPipeNetwork.Enabled = true;
                        break;
                    }
                // ##################### Daten wurden in den Grids hinzugefügt ##################
                case Messages.MSG_DB_ObjectAdded:
                    {
                        // A new lateral becomes the current object in the form, the project, the
                        // grid and the 3D interaction. A new non-section object reloads its
                        // registered grid, if any. A new SECTION that is not a lateral changes
                        // nothing here.
                        type = args[0].GetType();
                        
                        if (type.Equals(typeof(SECTION)) && ((SECTION)args[0]).V_OBJ_IsLateral)
                        {
                            CurrentMainObject = (EntityObject)args[0];
                            m_WCProject.SetCurrentObject((EntityObject)args[0]);
                            GridSections.SetCurrentRecord(((SECTION)args[0]).OBJ_PK, false);
                            WinCan3DInteraction.ChangeObject((SECTION)args[0]);
                        }
                        else
                        {
                            if (type != typeof(SECTION))
                            {
                                GridContainer grid = GetGridContainer(type);
                                if (grid != null)
                                {
                                    grid.SetDataSource(QueryDataForGrid(grid));
                                }
                            }
                        }
                        break;
                    }
                // ##################### Daten wurden im Grid gelöscht ##################
                case Messages.MSG_DB_ObjectDeleted:
                    {
                        // The current object of the deleted type is reset first. For a lateral,
                        // the current inspection is reset as well, because it belonged to that
                        // lateral.
                        type = args[0].GetType();

                        m_WCProject.ResetCurrentObject(type);

                        if (type.Equals(typeof(SECTION)) && ((SECTION)args[0]).V_OBJ_IsLateral)
                        {
                            m_WCProject.ResetCurrentObject(typeof(SECINSP));

                            // Verzweigungsbaum ausblenden, wenn kein anderes Lateral mehr vorhanden ist
                            // und das zu löschende Lateral im aktuellen Baum entahlten ist
                            if (GridSections.GridList.Rows.Count == 1)
                            {
                                if (GridSections.CurrentObject == args[0])
                                {
                                    // Grids von all Daten reinigen
                                    this.ResetDataGrids();
                                    visualPipeNetwork.ResetGraphic();
                                }
                            }
                            CurrentMainObject = null;
                        }
                        else if (type == typeof(SECINSP))
                        {
                            GridInspections.SetDataSource(QueryDataForGrid(GridInspections));

                        }
                        else if (type.Equals(typeof(SECOBS)))
                        {
                            GridObservations.SetDataSource(QueryDataForGrid(GridObservations));
                            // A current section is required, since CurrentMainObject is cast and
                            // used without a null check.
                            ShowSection(((SECTION)CurrentMainObject).OBJ_PK);

                        }
                        else if (type.Equals(typeof(SECOBSMM)))
                        {
                            GridObservations.ResetCachedValues();
                        }
                        // This runs for every deleted type, so button states follow the new grid
                        // contents.
                        StateUpdateDataGrids();

                        break;
                    }
                // ##################### Daten wurden im Grid geändert ##################
                case Messages.MSG_DB_ObjectSaved:
                    {
                        // Only saved laterals are handled: they are reselected by key, pushed to
                        // the 3D interaction and redrawn in both graphics.
                        type = args[0].GetType();
                        if (type.Equals(typeof(SECTION)) && ((SECTION)args[0]).V_OBJ_IsLateral)
                        {
                            // muss gemacht werden, weil man sonst die Kennung eines Lateralen ändern könnte
                            // und das würde den Editier-Modus bei einem Editier-SelectRecord stören
                            GridSections.ResetCachedValues();
                            GridSections.SetCurrentRecord(((SECTION)args[0]).OBJ_PK, false);
                            WinCan3DInteraction.ChangeObject((SECTION)args[0]);
                            GraphAddSingleCurrentMainObject();

                            ShowSection(((SECTION)args[0]).OBJ_PK);
                        }
                        break;
                    }
                case Messages.MSG_SEC_RefreshAfterVxFiltering:
                    {
                        this.RefreshVxFilteredData();
                        break;
                    }
            }
        }

        /// <summary>
        /// Always returns true, so this form never blocks a requested execution.
        /// </summary>
        private bool Messaging_ExecutionRequested(object sender, ExecutionTopic topic)
        {
            bool xret = true;

            return xret;
        }

        /// <summary>
        /// The drawing direction comes from the current inspection through IsFromNodeStart and may
        /// be null. MQHandler is told about the section change by project key and section key
        /// before both graphics add the section.
        /// </summary>
        protected override void GraphAddSingleCurrentMainObject()
        {
            SECTION section = (SECTION)CurrentMainObject;

            bool? fromStart = m_WCProject.UserDatabase.Cast((SECINSP)this.GridInspections.CurrentObject).IsFromNodeStart();

            MQHandler.GetInstance().SectionChanged(m_WCProject.ThisProject.PRJ_PK.ToString(), section.OBJ_PK);

            visualPipeNetwork.AddSingleSection(section, fromStart);
            section3DControl.AddSingleSection(section, fromStart);
        }

        /// <summary>
        /// The observations currently listed are passed to both views, so the observations grid
        /// must be loaded before this is called, as Grid_AfterRecordChange does.
        /// </summary>
        protected override void ShowSection(Guid guid)
        {
            var observationsOnInspection = this.GridObservations.CurrentListObjects().ToList<object>();
            visualPipeNetwork.ShowSection(guid, observationsOnInspection);
            section3DControl.ShowSection(guid, observationsOnInspection);
        }

        //####################################################################
        // Form-Events
        //####################################################################

        private void Form_Shown(object sender, EventArgs e)
        {
            // Runs once the form is visible. It arranges the dock panes, applies the template,
            // loads the laterals and waits for every grid to finish loading. Only then does it
            // clear IsLoading and close the loading box opened in Form_Load.
            this.Refresh();

            // Groups the documents, geo object and status grids with the sections grid, and the 3D
            // panel with the pipe graphic, when the form is shown.
            DockManagerDockControl(GridDOCU, GridSections);
            DockManagerDockControl(GridGEOOBJ, GridSections);
            DockManagerDockControl(GridSTAT, GridSections);
            DockManagerDockControl(panelForSectionGraph3D, visualPipeNetwork);

            // The designer gives the tree view no pane. On the first show it is docked beside the
            // pipe graphic and its pane is closed at once, so it stays hidden until the user opens
            // it.
            if (dockManager.PaneFromControl(tvwSectionLateralNetwork) == null)
            {
                DockManagerDockControl(tvwSectionLateralNetwork, visualPipeNetwork);
                var pane = dockManager.PaneFromControl(tvwSectionLateralNetwork);
                pane.Close();
            }

            this.InitializeLanguage();

            // With no template yet, ChangeTemplate turns Guid.Empty into the project's default
            // template.
            if (CurrentTemplate == null)
            {
                ChangeTemplate(Guid.Empty, Guid.Empty);
            }
            // The empty default query takes the VX filter path in RefreshLSList.
            RefreshLSList();

            // Ende erst wenn alles im Grid geladen ist!
            bool ready = false;
            // Loops over every registered container, starting again whenever one still reports
            // IsLoadingData, and continues only when none does.
            while (!ready)
            {
                ready = true;
                foreach (GridContainer container in m_GridContainers)
                {
                    if (container.IsLoadingData)
                    {
                        ready = false;
                        break;
                    }
                }
            }

            this.ActivatePhotoVideoPanel();

            if (UISettings.Current.LiveVideo_Autostart)
            {
                Super.MainVideoContainer.ShowLiveVideo();
            }

            // While IsLoading is true, Grid_AfterRecordChange skips resetting the video, so
            // clearing it here re-enables that step.
            IsLoading = false;

            LoadingBoxGateway.Close(false);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The loading box shown here is closed at the end of Form_Shown. The pane keyed
        /// "panelForVideo" is the pane the designer gives to GridInspections, so the inspections
        /// grid starts closed.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            LoadingBoxGateway.Show(this,null);
            Cursor.Current = Cursors.AppStarting;
            dockManager.ControlPanes["panelForVideo"].Close();
        }

        /// <summary>
        /// Keeps the form maximized, brings the sections pane forward, drops every grid's cached
        /// values so they reread data, focuses the sections grid and hides the scan explorer.
        /// </summary>
        private void Form_Activated(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Maximized;
            }
            dockManager.ControlPanes["GridSections"].Activate();

            foreach (GridContainer c in m_GridContainers)
            {
                c.ResetCachedValues();
            }

            GridSections.Focus();
            ScanExInteraction.HideScanEx();
        }

        //####################################################################
        // Grid-Events
        //####################################################################

        private void Grid_BeforeRecordChange(object @record, out bool cancelBeforeRowChange)
        {
            // Runs before a grid's current record changes, and may cancel the change through the
            // out flag. A null record returns at once without cancelling.
            cancelBeforeRowChange = false;

            if (@record == null)
            {
                return;
            }

            Type type = @record.GetType();

            // While an acquisition is running, changing the section or the inspection needs a Yes
            // answer, which finishes the running inspection. No or Cancel vetoes the row change.
            if ((type == typeof(SECTION) || type == typeof(SECINSP)) && m_CurrentInspectionInProgress != null)
            {
                string msg = Translation.Msg("TORLATIX.App.WinCan.VX.LSForm", "msg3",
                    "Es läuft gerade eine Datenaufnahme! Möchten Sie die Datenaufnahme beenden ?");

                var answer = MessageBox.Show(msg, TORLATIX.WinCan.Common.Application.Title, 
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);

                if (answer == DialogResult.Yes)
                {
                    m_CurrentInspectionInProgress.FinishNew();
                    updateImagesInspectionCombo();
                }
                else
                {
                    cancelBeforeRowChange = true;
                    return;
                }
            }

            // When the section changes, the graphic and every section-dependent grid are emptied
            // first, so no rows from the old section stay visible while the new one loads.
            if (type.Equals(typeof(SECTION)))
            {
                Cursor.Current = Cursors.WaitCursor;
                visualPipeNetwork.ResetGraphic();
                GridInspections.SetDataSource(null);
                GridDOCU.SetDataSource(null);
                GridGEOOBJ.SetDataSource(null);
                GridSECHIST.SetDataSource(null);
            }
            else if (type.Equals(typeof(DOCU)))
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            else if (type.Equals(typeof(GEOOBJ)))
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            else if (type.Equals(typeof(SECINSP)))
            {
                // When the inspection changes, only its status rows, its observations and the
                // graphic are cleared.
                Cursor.Current = Cursors.WaitCursor;
                visualPipeNetwork.ResetGraphic();
                GridSTAT.SetDataSource(null);
                GridObservations.SetDataSource(null);
            }
            else if (type.Equals(typeof(SECSTAT)))
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            else if (type.Equals(typeof(SECOBS)))
            {
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        private void Grid_AfterRecordChange(object @record, out bool cancelBeforeRowChange)
        {
            // Runs after a record has become current and reloads what depends on it. It never
            // cancels.
            cancelBeforeRowChange = false;

            if (@record == null)
            {
                return;
            }

            Type type = @record.GetType();

            if (type.Equals(typeof(SECTION)))
            {
                Cursor.Current = Cursors.WaitCursor;
                // The current section is set before its children are queried, and the old
                // inspection and observation are reset so the child queries cannot pick them up.
                m_WCProject.SetCurrentObject((EntityObject)@record);
                m_WCProject.ResetCurrentObject(typeof(SECINSP));
                m_WCProject.ResetCurrentObject(typeof(SECOBS));
                CurrentMainObject = (EntityObject)@record;
                CurrentInspection = null;

                SECTION section = (SECTION)@record;
                UpdateInspectionCombo();

                GridInspections.SetDataSource(QueryDataForGrid(GridInspections));
                updateImagesInspectionCombo();

                GridDOCU.SetDataSource(QueryDataForGrid(GridDOCU));
                GridGEOOBJ.SetDataSource(QueryDataForGrid(GridGEOOBJ));
                GridSECHIST.SetDataSource(QueryDataForGrid(GridSECHIST));
                GraphAddSingleCurrentMainObject();
                ShowSection(section.OBJ_PK);
                WinCan3DInteraction.ChangeObject(section);

                // During the first load, IsLoading is true and the video is left alone. Later, any
                // playback mode other than None or LiveVideo is reset, and live video restarts if
                // autostart is enabled.
                if (!IsLoading)
                {
                    if (Super.MainVideoContainer != null && Super.MainVideoContainer.CurrentMode != VideoContainer.ContainerMode.None &&
                        Super.MainVideoContainer.CurrentMode != VideoContainer.ContainerMode.LiveVideo)
                    {
                        Super.MainVideoContainer.Reset();
                    }
                    if (UISettings.Current.LiveVideo_Autostart && Super.MainVideoContainer != null)
                    {
                        Super.MainVideoContainer.ShowLiveVideo();
                    }
                }

                // If the selection came from the map, SuppressMapObjectSelectMessage holds this
                // section's key, so no select message is sent back. The marker is then cleared, so
                // the next selection notifies the map again.
                if (Super.SuppressMapObjectSelectMessage != section.OBJ_PK)
                {
                    Super.SendMessageToMap_SelectSection(section.OBJ_Key);
                }
                Super.SuppressMapObjectSelectMessage = Guid.Empty;
                UpdateWindowText();
                Cursor.Current = Cursors.Default;
            }
            else if (type.Equals(typeof(SECINSP)))
            {
                Cursor.Current = Cursors.WaitCursor;

                // The inspection becomes current and any old observation is dropped. The template
                // and catalog follow the inspection before the observations and status grids are
                // reloaded and the section is redrawn.
                m_WCProject.SetCurrentObject((EntityObject)@record);
                m_WCProject.ResetCurrentObject(typeof(SECOBS));
                CurrentInspection = (EntityObject)@record;
                CurrentObservation = null;

                SECINSP insp = (SECINSP)@record;
                // INS_Template_REF must be set, because it is cast to Guid.
                ChangeTemplate((Guid)insp.INS_Template_REF, insp.INS_Catalog_REF);
                synchronizeSelectionOnInspectionCombo(@record);

                GridObservations.SetDataSource(QueryDataForGrid(GridObservations));
                GridSTAT.SetDataSource(QueryDataForGrid(GridSTAT));
                GraphAddSingleCurrentMainObject();
                ShowSection(insp.INS_Section_FK);

                // The OSD receives the project bar SQL only when an OSD panel with a COMM server
                // exists.
                if (Super.CurrentOSDPanel != null && Super.CurrentOSDPanel.COMMServer != null)
                {
                    Super.CurrentOSDPanel.COMMServer.ExecuteFunction(WinCanCOMM.Functions.SendSQLStatement, 1, 0, 0,
                        Super.OSDGetProjectbar(m_WCProject, "TB_GENERAL", CurrentMainObject, CurrentInspection));
                }
                if (UISettings.Current.LiveVideo_Autostart)
                {
                    Super.MainVideoContainer.ShowLiveVideo();
                }
                Cursor.Current = Cursors.Default;
            }
            else if (type.Equals(typeof(SECOBS)))
            {
                Cursor.Current = Cursors.WaitCursor;
                m_WCProject.SetCurrentObject((EntityObject)@record);
                CurrentObservation = (EntityObject)@record;

                SECOBS obs = (SECOBS)@record;
                if (UISettings.Current.Speech_Activate) Super.SpeechSpeak(obs.OBS_Observation);

                // Verweis auf den aktuellen Beobachtungszeitpunkt setzen
                if (obs.OBS_TimeCtr != null&& (m_WCProject.ThisProject.PRJ_Country != "PO"))
                {
                    Super.MainVideoContainer.SetPlaybackTimePosition(obs.OBS_TimeCtr,false);
                }

                // Observations without a distance leave the position displays unchanged. With a
                // distance of 12.5, for example, 12.5 is sent to the mediator, the pipe graphic,
                // the map and the 3D interaction.
                if (obs.OBS_Distance.HasValue)
                {
                    float clock = (obs.OBS_ClockPos1.HasValue) ? (float)obs.OBS_ClockPos1.Value : 0;
                    float distance = (float)((float)obs.OBS_Distance.Value);

                    WCMediator.GetInstance().OnDistanceChanged(this, distance, 0, "LSForm", obs.OBS_PK, m_WCProject);
                    visualPipeNetwork.SetCurrentDistance(distance);

                    Super.SendMessageToMap_SelectObsDistance(obs.OBS_PK, distance);

                    WinCan3DInteraction.SetObsPosition(obs);
                }
                Cursor.Current = Cursors.Default;
            }
            // Runs for every non-null record, whatever its type.
            StateUpdateDataGrids();
        }

        /// <summary>
        /// A non-null record is required, since its type is read first. The main form's functions
        /// come back only when no registered grid is still in edit mode.
        /// </summary>
        private void Grid_SwitchToList(object @record, out bool cancelBeforeRowChange)
        {
            Type type = @record.GetType();

            var gridEdits = m_GridContainers.Find(t => t.IsInEditMode);
            if (gridEdits == null)
            {
                Super.TheMainForm.EnableFunctions();
            }
            cancelBeforeRowChange = false;

            if (type.Equals(typeof(SECTION)))
            {
                // The pane keyed "panelForVideo" is the inspections grid pane. Closing it first
                // and then replaying the snapshot leaves it open only if it was visible before
                // editing began.
                dockManager.ControlPanes["panelForVideo"].Close();
                foreach (var pane in m_DockPanelStates)
                {
                    if (pane.Value)
                    {
                        pane.Key.Show();
                    }
                    else
                    {
                        pane.Key.Close();
                    }
                }

                // For a non-lateral section, the lateral list and, if open, the section form's
                // list are reloaded.
                if (!((SECTION)@record).V_OBJ_IsLateral)
                {
                    RefreshLSList();
                    if (m_WCProject.SectionForm != null)
                    {
                        ((SectionForm)m_WCProject.SectionForm).RefreshSECList();
                    }
                }

                synchronizeSelectionOnInspectionCombo(GridInspections.CurrentObject);
                updateImagesInspectionCombo();
            }
        }

        private void Grid_SwitchToEdit(object @record, out bool cancelBeforeRowChange)
        {
            // A non-null record is required. The main form's functions are disabled when any
            // registered grid is in edit mode.
            Type type = @record.GetType();

            var gridEdits = m_GridContainers.Find(t => t.IsInEditMode);
            if (gridEdits != null)
            {
                Super.TheMainForm.DisableFunctions();
            }
            cancelBeforeRowChange = false;

            if (type.Equals(typeof(SECTION)))
            {
                // The snapshot is cleared first because Dictionary.Add throws on a pane that is
                // already recorded.
                m_DockPanelStates.Clear();

                foreach (DockableControlPane pane in dockManager.ControlPanes)
                {
                    m_DockPanelStates.Add(pane, pane.IsVisible);
                    // Only the panes keyed "panelForVideo" (the inspections grid) and
                    // "GridSections" stay open while a section is edited; every other pane is
                    // closed.
                    switch (pane.Key)
                    {
                        case "panelForVideo":
                        case "GridSections":
                            pane.Show();
                            break;
                        default:
                            pane.Close();
                            break;
                    }
                }
                SECTION sec = (SECTION)@record;
                if (!sec.SECINSP.IsLoaded)
                {
                    sec.SECINSP.Load();
                }

                // A section being edited always gets at least one inspection. If none exists, one
                // is created and the inspections grid is reloaded.
                if (sec.SECINSP.Count < 1)
                {
                    var insp = (SECINSP)m_WCProject.NewObject(typeof(SECINSP), sec, true);
                    GridInspections.SetDataSource(QueryDataForGrid(GridInspections));
                }
                // When the edited section is the grid's new record, the current inspection is
                // marked as the inspections grid's new record too.
                if (GridSections.m_TheNewRecord == GridSections.CurrentObject)
                {
                    GridInspections.m_TheNewRecord = GridInspections.CurrentObject;
                }
                GridInspections.ShowEdit();
            }
        }

        /// <summary>
        /// Only LS_Paste has an action here. INSPECTION_Paste is matched but does nothing, and any
        /// other function is ignored.
        /// </summary>
        private void Grid_FunctionCall(object sender, Functions.FunctionCallEventArgs e)
        {
            if (e.Function == null)
            {
                return;
            }

            switch ((NamedFunctions)e.Function.Id)
            {
                case NamedFunctions.LS_Paste:
                    // jetzt sollte ein Datensatz eingefügt werden
                    // der Datensatz steht im ClipboardLikeObject zur verfügung
                    PasteSection((ClipboardLikeObject)e.Record);
                    break;
                case NamedFunctions.INSPECTION_Paste:
                    // jetzt sollte ein Datensatz eingefügt werden
                    break;
            }
        }

        private void Grid_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
        }

        /// <summary>
        /// Pastes only SECTION content that carries a reference to its source project. Other types
        /// trigger a notification. SECTION content without content or without that reference is
        /// ignored silently.
        /// </summary>
        private void PasteSection(ClipboardLikeObject clipObject)
        {
            // erlaubt sind nur SECTION
            if (clipObject.ContentType.Equals(typeof(SECTION)))
            {

                // Content sollte immer vorhanden sein
                if (clipObject.Content != null)
                {
                    // Der Links zurück zum WCProject für die History
                    if (clipObject.References.ContainsKey(typeof(WCProject)))
                    {

                        WCProject tempProject = (WCProject)clipObject.References[typeof(WCProject)];
                        Section section = tempProject.UserDatabase.Cast((SECTION)clipObject.Content);
                        // A fresh section is created in this project. Its first history entry gets
                        // a memo saying the section was copied from the clipboard.
                        Section sectionNew = m_WCProject.UserDatabase.Cast((SECTION)m_WCProject.NewObject(typeof(SECTION), null, false));

                        sectionNew.HISTORYS().First().H_Memo += "Aus Zwischenablage kopiert";

                        // Reflection walks every public property of SECTION. Names are upper-cased
                        // so the cases below match regardless of letter case.
                        var properties = from p in typeof(SECTION).GetProperties()
                                         select p;

                        foreach (System.Reflection.PropertyInfo info in properties)
                        {
                            switch (info.Name.ToUpper())
                            {
                                // The key, identity, sort and audit fields are not copied, so the
                                // new section keeps the values NewObject gave it.
                                case "OBJ_PK":
                                    break;
                                case "OBJ_KEY":
                                case "OBJ_NAME":
                                case "OBJ_SORTORDER":
                                case "OBJ_CREATEDBY":
                                case "OBJ_CREATIONDATE":
                                case "OBJ_MODIFIEDBY":
                                case "OBJ_MODIFICATIONDATE":
                                case "OBJ_DELETED":
                                    break;
                                case "OBJ_FROMNODE_REF":
                                case "OBJ_TONODE_REF":
                                    // Besondere Fälle mit NODE-FK
                                    Guid? nodeRef = (Guid?)info.GetValue(section.Data, null);
                                    // A node reference is copied only if a node with that key
                                    // exists in this project's database; otherwise the new section
                                    // keeps its own value.
                                    if (nodeRef != null)
                                    {
                                        NODE node = m_WCProject.UserDatabase.Entity.NODE.Where(t => t.OBJ_PK.Equals((Guid)nodeRef)).FirstOrDefault();
                                        // es hat Sinn den Node zu verschieben, aber nur wenn er in der LS/Laterale vorhanden ist
                                        if (node != null)
                                        {
                                            info.SetValue(sectionNew.Data, info.GetValue(section.Data, null), null);
                                        }
                                    }
                                    break;
                                default:
                                    // Every other property starting with OBJ_ is copied as is;
                                    // properties without that prefix are left untouched.
                                    if (info.Name.StartsWith("OBJ_"))
                                    {
                                        info.SetValue(sectionNew.Data, info.GetValue(section.Data, null), null);
                                    }
                                    break;
                            }
                        }

                        // Sende Message für das SectionForm, wenn es vorhanden ist, um das RefreshDataGrid zu bearbeiten
                        Messaging.SpreadMessage(this, Core.Messages.MSG_DB_ObjectPasted,
                            new object[] { sectionNew.Data, typeof(SECTION) });

                        // im Cut-Fall die Daten löschen
                        if (clipObject.Cut)
                        {
                            // For a cut, the source section is deleted in its own project after
                            // the pasted message has been spread.
                            tempProject.UserDatabase.Delete(section, 1, null);
                        }
                    }
                }
            }
            else
            {
                ProgressNotification.ProgressSimple(this, Core.TORLATIXUtils.NotificationLevel.ApplicationLevel,
                    "NOTIFY_CLIPBOARD_TYPE_NOT_ALLOWED", new string[] { clipObject.ContentType.ToString() });
            }
        }

        /// <summary>
        /// Ignores events from other projects. It then passes the pipe graphic's current section
        /// and the observations grid to the shared base handler.
        /// </summary>
        private void DistanceChanged(object sender, WCEventArgs e)
        {
            if (e.wcProject != m_WCProject)
            {
                return;
            }
            DistanceChanged(e, visualPipeNetwork.GetCurrentSection(), GridObservations);
        }

        /// <summary>
        /// The same project filter applies, then the base handler selects the observation in the
        /// grid and the pipe graphic.
        /// </summary>
        private void ObservationSelect(object sender, WCEventArgs e)
        {
            if (e.wcProject != m_WCProject)
            {
                return;
            }
            ObservationSelect(e, GridObservations, visualPipeNetwork);
        }

        /// <summary>
        /// The base refresh runs first. The current inspection is reset before the lateral list is
        /// reloaded, and the graphic is cleared when the filter leaves no rows. The finally block
        /// closes the loading box even if the reload throws.
        /// </summary>
        public override void RefreshVxFilteredData()
        {
            base.RefreshVxFilteredData();

            try
            {
                LoadingBoxGateway.Show(this,null);
                m_WCProject.ResetCurrentObject(typeof(SECINSP));
                RefreshLSList();
                if (GridSections.GridList.Rows.Count == 0)
                {
                    visualPipeNetwork.ResetGraphic();
                }
            }
            finally
            {
                LoadingBoxGateway.Close(false);
            }
        }

        public void RefreshLSList(string specQuery = "")
        {
            // GridContainer.NOQUERY ("___RESET___") is a sentinel. It only clears the group query on the sections grid and
            // does not reload or reset the other grids.
            if (specQuery.Equals(GridContainer.NOQUERY))
            {
                // Only the group query is dropped; the current rows and the other grids stay as
                // they are.
                this.GridSections.ResetGroupQuery();
            }
            else
            {
                // The dependent grids and the current section are reset before the new query, so
                // no child rows stay from a section that may no longer be listed.
                ResetDataGrids();

                try
                {
                    m_WCProject.ResetCurrentObject(typeof(SECTION));

                    // By default the list holds only laterals: sections that are not deleted and
                    // that have a parent section reference. They are sorted by sort order.
                    string join = "it.OBJ_Deleted IS NULL AND it.OBJ_Section_REF IS NOT NULL";
                    string conditions = "it.OBJ_SortOrder";
                    string addConditions = "";

                    if (specQuery == "")
                    {
                        VXFilter filter = VXFilter.Instance;
                        // An active VX filter adds its joins and appends its section conditions
                        // with "and".
                        if (filter.IsFilerActive)
                        {
                            addConditions = filter.SectionJoins;
                            if (filter.SectionConditions != "")
                            {
                                join = join + " and " + filter.SectionConditions;
                            }
                        }
                    }
                    else
                    {
                        // Sort
                        if (specQuery.ToUpper().IndexOf("ORDER BY") >= 0)
                        {
                            conditions = specQuery.Substring(specQuery.ToUpper().IndexOf("ORDER BY") + 9).Trim();
                            specQuery = specQuery.Substring(0, specQuery.ToUpper().IndexOf("ORDER BY")).Trim();
                        }

                        // Where
                        if (specQuery.ToUpper().IndexOf("WHERE") >= 0)
                        {
                            // A given WHERE clause replaces the default conditions instead of
                            // extending them, so the deleted and lateral conditions apply only if
                            // the caller includes them.
                            join = specQuery.Substring(specQuery.ToUpper().IndexOf("WHERE") + 6).Trim();
                            specQuery = specQuery.Substring(0, specQuery.ToUpper().IndexOf("WHERE")).Trim();
                        }

                        // tricky, if I want to filter on the Observation-Conditions ...
                        if (specQuery.ToUpper().Contains("OBSERVATION"))
                        {
                            // The remaining text is prefixed with "and OBSERVATION.", and each
                            // parenthesis and comma is replaced by that same prefix.
                            addConditions = ("and OBSERVATION." + specQuery)
                                .Replace("(", "and OBSERVATION.").Replace(",", "and OBSERVATION.").Replace(")", "and OBSERVATION.")
                                .Trim(); 
                        }

                        // Sorting the user set on the grid is dropped so the query's own order is
                        // shown.
                        this.GridSections.GridList.DisplayLayout.Bands[0].ResetSortedColumns();
                    }

                    this.GridSections.SetDataSource2(join, conditions, addConditions);
                }
                catch (TORLATIXGeneralException geEx)
                {
                    ProgressNotification.ProgressException(this, geEx);
                }
                catch (NullReferenceException)
                {
                }
                catch (Exception ex)
                {
                    TORLATIXGeneralException gEx = GenerateError("err_ls_abstraction", Translation.Msg("TORLATIX.App.WinCan.VX.LSForm", "error_access_ls", "Beim Zugriff auf die Tabelle der Sanierungsschäden ist ein Fehler ausgetreten!"), ex, new object[0]);
                    ProgressNotification.ProgressException(this, gEx);
                }
                StateUpdateDataGrids();
            }
        }

        /// <summary>
        /// Applies a grouped query to the sections grid without resetting the other grids.
        /// </summary>
        public void RefreshLSList(DataSet dsQuery)
        {
            this.GridSections.ApplyGroupQuery(dsQuery);
        }

        /// <summary>
        /// The catalog is switched first. An empty template key means the project's default
        /// template, and the same template as now only refreshes the title. A template that is not
        /// found falls back to the first one used by a live inspection of a plain SECTION, then to
        /// the first template that is not deleted. The result goes to every grid and to the project
        /// as the lateral template.
        /// </summary>
        public void ChangeTemplate(Guid template, Guid? catalog)
        {
            ChangeCatalog(catalog);
            SYSTPL[] templates;

            try
            {
                if (template.Equals(Guid.Empty))
                {
                    template = (Guid)m_WCProject.ThisProject.PRJ_DefTemplate_REF;
                }
                // so sollte ich auf jeden Fall nicht zum gleichen Template gestiert sein
                if (CurrentTemplate != null && CurrentTemplate.TPL_PK.Equals(template))
                {
                    UpdateWindowText();
                    return;
                }

                templates = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.SYSTPLS(
                    string.Format("TPL_PK = '{0}'", template), "", 0, 0);
            }
            catch
            {
                // If the filtered lookup throws, all templates are loaded unfiltered and the first
                // is used below.
                templates = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.SYSTPLS("", "", 0, 0);
            }

            if (templates.Length < 1)
            {
                // Try to find a section with this template ...
                var match = from SECINSP t in m_WCProject.UserDatabase.Entity.SECINSP
                            join SECTION s in m_WCProject.UserDatabase.Entity.SECTION on t.INS_Section_FK equals s.OBJ_PK
                            where t.INS_Deleted == null && s.OBJ_Type == "TORLATIX.WinCan.Data.EF.SECTION" && t.INS_Template_REF != null
                            select t.INS_Template_REF;
                Guid? templateRef = match.FirstOrDefault();
                if (templateRef == null)
                {
                    templateRef = (from SYSTPL t in TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Entity.SYSTPL
                                   where t.TPL_Deleted == null
                                   select t.TPL_PK).FirstOrDefault();
                }
                templates = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.SYSTPLS(
                    string.Format("TPL_PK = '{0}'", templateRef), "", 0, 0);
            }
            // At least one template must be found by now, because First() throws on an empty
            // array.
            this.CurrentTemplate = templates.First();

            foreach (GridContainer grid in m_GridContainers)
            {
                grid.ChangeTemplate(CurrentTemplate, true);
            }

            m_WCProject.CurrentTemplateLateral = CurrentTemplate;

            UpdateWindowText();
        }

        /// <summary>
        /// The catalog is cleared for a null or empty key, or when the key is not among the loaded
        /// catalogs.
        /// </summary>
        private void ChangeCatalog(Guid? catalog)
        {
            if ((catalog == null) || (catalog == Guid.Empty))
            {
                this.CurrentCatalog = null;
            }
            else
            {
                if (CatalogHelper.LoadedCatalogs.ContainsKey((Guid)catalog))
                {
                    this.CurrentCatalog = CatalogHelper.GetCatalogHelper((Guid)catalog);
                }
                else
                {
                    this.CurrentCatalog = null;
                }
            }
        }


        /// <summary>
        /// Fills the tree view of all laterals in the network of the currently-selected inspection.
        /// </summary>
        private void UpdateSectionLateralNetworkView()
        {
            TreeNode newNode;
            SECTION secMainLine = null;
            tvwSectionLateralNetwork.Nodes.Clear();

            // If no inspection is currently selected, abort
            if (CurrentInspection == null)
            {
                return;
            }
            // 1. Get the "main" lateral for this section network
            secMainLine = (SECTION)CurrentMainObject;
            // The root is the parent of the current lateral when that parent can be found;
            // otherwise the current lateral itself is the root.
            if (secMainLine.OBJ_Section_REF != null)
            {
                secMainLine = m_WCProject.UserDatabase.Entity.SECTION.Where(
                    sec => sec.OBJ_PK == (Guid)secMainLine.OBJ_Section_REF).FirstOrDefault();
                if (secMainLine == null)
                {
                    secMainLine = (SECTION)CurrentMainObject;
                }
            }
            // Create root node in the treeview:
            newNode = new TreeNode(secMainLine.OBJ_Key);
            newNode.Tag = secMainLine;
            tvwSectionLateralNetwork.Nodes.Add(newNode);
            // The current lateral is highlighted in AliceBlue, whether it is the root or a child.
            if (secMainLine == CurrentMainObject)
            {
                newNode.BackColor = Color.AliceBlue;
            }
            // 2. Recursively add any sub-laterals (i.e. laterals that branch off other laterals).
            UpdateSectionLateralNetworkView_AddLaterals(newNode);
            // Done - all laterals are in place
            newNode.ExpandAll();
        }

        /// <summary>
        /// Recursively adds child-laterals (i.e. laterals that branch off another lateral) to the lateral-network treeview
        /// </summary>
        /// <param name="rootNode">
        /// The root node of the tree. New child-laterals will be added as leaves in the subtree starting with this node.
        /// </param>
        private void UpdateSectionLateralNetworkView_AddLaterals(TreeNode rootNode)
        {
            TreeNode newNode;
            List<SECTION> sections;
            SECTION sec;

            // Each level runs one query for non-deleted sections whose parent reference is this
            // node's section. They are added in sort order, depth first.
            sec = (SECTION)rootNode.Tag;
            sections = m_WCProject.UserDatabase.Entity.SECTION.Where(
                s => s.OBJ_Deleted == null &&
                (s.OBJ_Section_REF != null && s.OBJ_Section_REF == sec.OBJ_PK)).OrderBy(s => s.OBJ_SortOrder).ToList();

            foreach (SECTION childLateral in sections)
            {
                newNode = new TreeNode(childLateral.OBJ_Key);
                newNode.Tag = childLateral;
                rootNode.Nodes.Add(newNode);
                if (childLateral == CurrentMainObject)
                {
                    newNode.BackColor = Color.AliceBlue;
                }

                UpdateSectionLateralNetworkView_AddLaterals(newNode);
            }
        }

        private void tvwSectionLateralNetwork_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Clicks on nodes without a section tag are ignored. Otherwise the node is selected
            // and the project is asked to select its section.
            if (e.Node != null && e.Node.Tag != null)
            {
                tvwSectionLateralNetwork.SelectedNode = e.Node;
                m_WCProject.CallSelectObjectForAny(e.Node.Tag);
            }
        }

        /// <summary>
        /// Polls until the grid's current object equals obj or the deadline passes. With the
        /// default of 3, that is three seconds from now. DoEvents keeps the UI processing messages
        /// meanwhile. Returns false on timeout.
        /// </summary>
        private bool WaitForActivationOfObject(GridContainer grid, EntityObject obj, int seconds = 3)
        {
            bool ret = false;
            DateTime bis = DateTime.Now.AddSeconds(seconds);

            while (bis > DateTime.Now)
            {
                if (grid.CurrentObject != null && grid.CurrentObject.Equals(obj))
                {
                    ret = true;
                    break;
                }
                System.Windows.Forms.Application.DoEvents();
            }
            return ret;
        }

        public void EditLS(SECTION ls)
        {
            // Edit mode starts only if the lateral could be selected in the sections grid.
            if ( SelectObject(ls, GridSections, true) )
            {
                GridSections.ExecuteEdit();
            }
        }

        /// <summary>
        /// Returns a new list of the rows the sections grid currently shows.
        /// </summary>
        public List<EntityObject> CurrentLaterals()
        {
            return GridSections.CurrentListObjects().ToList();
        }

        /// <summary>
        /// Returns the keys of the rows the sections grid currently lists.
        /// </summary>
        public IEnumerable<Guid> CurrentLateralIds()
        {
            return GridSections.CurrentListObjectIds();
        }
    }
};
