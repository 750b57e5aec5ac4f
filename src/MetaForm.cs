/*
 * Runs a maximized window that lists PARTICIPANT, OPERATOR and EQUIPMENT records from the
 * project's meta database in three docked grids. The constructors reset the form state and then
 * call Initialize, which builds the designer layout, registers the grids and subscribes to global
 * messages and form events. After the form is shown, a short timer loads data in three ticks: it
 * translates titles and picks a template, fills the grids, and then waits until no grid is still
 * loading. Global DatabaseChanged and RecordRequery messages re-query only the grid whose entity
 * type matches the message argument. ChangeTemplate pushes the chosen template to every grid in
 * m_GridContainers and to the project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan;

namespace TORLATIX.App.WinCan.VX
{
    public partial class MetaForm : FormBase
    {
        /// <summary>
        /// Project that supplies the meta database, the default template and display values; it is
        /// null when the parameterless constructor is used.
        /// </summary>
        private TORLATIX.WinCan.WCProject m_WCProject;
        /// <summary>
        /// Every grid registered by InitializeGrids, in registration order; ChangeTemplate,
        /// Form_Activated and the loading timer all walk this list.
        /// </summary>
        private List<GridContainer> m_GridContainers;

        private System.Data.Objects.ObjectResult<System.Data.Objects.DataClasses.EntityObject> m_CurrentMainObjects;

        private bool m_OSDPanelVisibleBeforeEdit;
        private bool m_VisualPipeNetwork_DistanceChangeInProgress;
       
        /// <summary>
        /// Timer that drives the staged loading after Form_Shown; it is null before the form is
        /// shown and again once loading has finished.
        /// </summary>
        private Timer m_TimerInitialLoadingData;
        /// <summary>
        /// Next stage for the loading timer: 0 for language and template, 1 for filling the grids,
        /// 2 for profile and waiting on the grids.
        /// </summary>
        private int m_TimerInitialLoadingData_Step;

        private Dictionary<Infragistics.Win.UltraWinDock.DockableControlPane, bool> m_DockPanelStates;
        private bool m_SyncSaveCancelMainInspectionInProgress;


        public MetaForm()
            : base()
        {
            m_WCProject = null;
            m_GridContainers = new List<GridContainer>();
            m_CurrentMainObjects = null;
            m_OSDPanelVisibleBeforeEdit = false;
            m_VisualPipeNetwork_DistanceChangeInProgress = false;

            m_TimerInitialLoadingData = null;
            m_TimerInitialLoadingData_Step = 0;

            m_DockPanelStates = new Dictionary<Infragistics.Win.UltraWinDock.DockableControlPane, bool>();

            m_SyncSaveCancelMainInspectionInProgress = false;

            Initialize();
        }
        /// <summary>
        /// The fields are reset to the same defaults as in the parameterless constructor, and the
        /// project is stored before Initialize, because Initialize hands m_WCProject to the base
        /// form and to each grid.
        /// </summary>
        public MetaForm(TORLATIX.WinCan.WCProject project)
            : base()
        {
            m_WCProject = null;
            m_GridContainers = new List<GridContainer>();
            m_CurrentMainObjects = null;
            m_OSDPanelVisibleBeforeEdit = false;
            m_VisualPipeNetwork_DistanceChangeInProgress = false;

            m_TimerInitialLoadingData = null;
            m_TimerInitialLoadingData_Step = 0;

            m_DockPanelStates = new Dictionary<Infragistics.Win.UltraWinDock.DockableControlPane, bool>();

            m_SyncSaveCancelMainInspectionInProgress = false;

            m_WCProject = project;
            Initialize();
        }
        /// <summary>
        /// The designer layout is always built, but the runtime wiring is skipped when DesignMode
        /// is true. InstancingForm and DockManager are set first, so the base-class helpers used by
        /// the later steps can reach this form and its dock manager.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                InstancingForm = this;

                SetWCProject(m_WCProject, "MetaForm");
                DockManager = dockManager;

                InitializeLanguage();
                InitializeEventHandlers();
                InitializeGrids();
                InitializeControls();
            }
        }
        private void InitializeEventHandlers()
        {
            TORLATIX.Core.Messaging.ExecutionRequested += new TORLATIX.Core.Messaging.ExecutionRequestedHandler(Messaging_ExecutionRequested);
            TORLATIX.Core.Messaging.NewMessage += new TORLATIX.Core.Messaging.NewMessageHandler(Messaging_NewMessage);

            this.Load += new EventHandler(Form_Load);
            this.Shown += new EventHandler(Form_Shown);
            this.Activated += new EventHandler(Form_Activated);

            this.OSDGetDBData += new FormBase.GetDBDataEvent(Form_OSDGetDBData);
        }
        /// <summary>
        /// Each title is looked up under the form's translation key, with the designer caption as
        /// the fallback. The method runs once during Initialize and again in the first tick of the
        /// loading timer.
        /// </summary>
        private void InitializeLanguage()
        {
            SetDockWindowTitle(GridPARTICIPANT, TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.MetaForm", "GridPARTICIPANT", "LIST"));
            SetDockWindowTitle(GridOPERATOR, TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.MetaForm", "GridOPERATOR", "LIST OPERATOR"));
            SetDockWindowTitle(GridEQUIPMENT, TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.MetaForm", "GridEQUIPMENT", "List"));
        }

        private void InitializeFunctionState()
        {

        }

        /// <summary>
        /// For each grid, the steps are to register it for its entity type, attach the project, set
        /// the data source type and switch it to list view. Event handlers are attached only after
        /// all three grids are set up, so no handler fires during setup.
        /// </summary>
        private void InitializeGrids()
        {
            m_GridContainers.Clear();

            RegisterGridContainer(typeof(TORLATIX.WinCan.Data.EF.PARTICIPANT), this.GridPARTICIPANT);
            GridPARTICIPANT.SetWCProject(m_WCProject);
            GridPARTICIPANT.SetDataSourceType(typeof(TORLATIX.WinCan.Data.EF.PARTICIPANT), "", null, false);
            GridPARTICIPANT.ShowList();
            m_GridContainers.Add(GridPARTICIPANT);

            RegisterGridContainer(typeof(TORLATIX.WinCan.Data.EF.OPERATOR), this.GridOPERATOR);
            GridOPERATOR.SetWCProject(m_WCProject);
            GridOPERATOR.SetDataSourceType(typeof(TORLATIX.WinCan.Data.EF.OPERATOR), "", null, false);
            GridOPERATOR.ShowList();
            m_GridContainers.Add(GridOPERATOR);

            RegisterGridContainer(typeof(TORLATIX.WinCan.Data.EF.EQUIPMENT), this.GridEQUIPMENT);
            GridEQUIPMENT.SetWCProject(m_WCProject);
            GridEQUIPMENT.SetDataSourceType(typeof(TORLATIX.WinCan.Data.EF.EQUIPMENT), "", null, false);
            GridEQUIPMENT.ShowList();
            m_GridContainers.Add(GridEQUIPMENT);

            GridAddEventHandlers(GridPARTICIPANT);
            GridAddEventHandlers(GridOPERATOR);
            GridAddEventHandlers(GridEQUIPMENT);
        }
        private void GridAddEventHandlers(GridContainer grid)
        {
            grid.BeforeRecordChange += new GridContainer.RecordChangeHandler(Grid_BeforeRecordChange);
            grid.AfterRecordChange += new GridContainer.RecordChangeHandler(Grid_AfterRecordChange);
            grid.FunctionCall += new GridContainer.FunctionCallHandler(Grid_FunctionCall);
            grid.SwitchToEdit += new GridContainer.RecordChangeHandler(Grid_SwitchToEdit);
            grid.SwitchToList += new GridContainer.RecordChangeHandler(Grid_SwitchToList);
            grid.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(Grid_DoubleClickCell);
            grid.RequestRefreshData += new GridContainer.RequestRefreshDataHandler(Grid_RequestRefreshData);
        }

        /// <summary>
        /// Chooses the query by the grid's CurrentDataType. Rows whose deleted marker is set are
        /// left out, and the rest are sorted by their sort-order column and loaded at once by
        /// ToArray. A type other than the three known ones returns null.
        /// </summary>
        private System.Data.Objects.DataClasses.EntityObject[] QueryDataForGrid(GridContainer container)
        {
            System.Data.Objects.DataClasses.EntityObject[] result = null;

            Type type = container.CurrentDataType;

            if (type.Equals(typeof(TORLATIX.WinCan.Data.EF.PARTICIPANT)))
            {
                result = m_WCProject.UserDatabase.MetaDatabase.Entity.PARTICIPANT.Where(a => a.P_Deleted == null).OrderBy(a => a.P_SortOrder).ToArray();
            }
            else if (type.Equals(typeof(TORLATIX.WinCan.Data.EF.OPERATOR)))
            {
                result = m_WCProject.UserDatabase.MetaDatabase.Entity.OPERATOR.Where(a => a.OP_Deleted == null).OrderBy(a => a.OP_SortOrder).ToArray();
            }
            else if (type.Equals(typeof(TORLATIX.WinCan.Data.EF.EQUIPMENT)))
            {
                result = m_WCProject.UserDatabase.MetaDatabase.Entity.EQUIPMENT.Where(a => a.EQ_Deleted == null).OrderBy(a => a.EQ_SortOrder).ToArray();
            }
            
            return result;
        }

        /// <summary>
        /// Grids call this when they need fresh data, so a refresh requested by a grid uses the
        /// same query as RefreshMetaList and Messaging_NewMessage.
        /// </summary>
        private System.Data.Objects.DataClasses.EntityObject[] Grid_RequestRefreshData(GridContainer container, Type type)
        {
            return QueryDataForGrid(container);
        }


        /// <summary>
        /// Registers the list and edit grid of each container under the matching font topic of the
        /// base form, so later font changes from the base form reach all six grids.
        /// </summary>
        private void InitializeControls()
        {
            AssignControlToFontTopic(GridPARTICIPANT.GridList, FormBase.FontTopic.GridList);
            AssignControlToFontTopic(GridPARTICIPANT.GridEdit, FormBase.FontTopic.GridEdit);

            AssignControlToFontTopic(GridOPERATOR.GridList, FormBase.FontTopic.GridList);
            AssignControlToFontTopic(GridOPERATOR.GridEdit, FormBase.FontTopic.GridEdit);

            AssignControlToFontTopic(GridEQUIPMENT.GridList, FormBase.FontTopic.GridList);
            AssignControlToFontTopic(GridEQUIPMENT.GridEdit, FormBase.FontTopic.GridEdit);
        }

        /// <summary>
        /// Builds the text for the overlay mask type that is asked for. The current main object,
        /// inspection and observation are cast to SECTION, SECINSP and SECOBS, so any other object
        /// type makes the cast throw. The template columns are only fetched when an inspection is
        /// current; otherwise null is passed on to GetDisplayValue.
        /// </summary>
        private string Form_OSDGetDBData(TORLATIX.WinCanCOMM_V4.WinCanCOMM.MaskTypes type)
        {
            string result = "";

            TORLATIX.WinCan.Data.EF.SECTION CurrentSection = (TORLATIX.WinCan.Data.EF.SECTION)CurrentMainObject;
            TORLATIX.WinCan.Data.EF.SECINSP currentInspection = (TORLATIX.WinCan.Data.EF.SECINSP)CurrentInspection;
            TORLATIX.WinCan.Data.EF.SECOBS currentObservation = (TORLATIX.WinCan.Data.EF.SECOBS)CurrentObservation;
            TORLATIX.WinCan.WCProject WCProject = m_WCProject;

            TORLATIX.WinCan.Data.EF.USRCOL[] cols = (currentInspection != null) ? WCProject.GetTemplate(currentInspection.INS_Template_REF.Value, null, false, "") : null;

            result = "";

            switch (type)
            {
                case TORLATIX.WinCanCOMM_V4.WinCanCOMM.MaskTypes.SectionMask:
                    // Worked example: if the eight display values were A, B, U, S, 300, 200 and W
                    // in order, the result would be "A - B U S 300x200 W\r". The literal "x" sits
                    // between the MLGRLN and MLGRHT values, and the three empty slots add nothing.
                    result += string.Format("{0} - {1} {2} {3} {4}{5}{6} {7}{8}{9}{10}{11}", new object[] {
                        m_WCProject.GetDisplayValue("MLSTNMB", cols, CurrentSection, "", false),
                        m_WCProject.GetDisplayValue("MLSTNMA", cols, CurrentSection, "", false),
                        m_WCProject.GetDisplayValue("MLUSE", cols, CurrentSection, "", false),
                        m_WCProject.GetDisplayValue("MLSHAPE", cols, CurrentSection, "", false),
                        m_WCProject.GetDisplayValue("MLGRLN", cols, CurrentSection, "", false),
                        "x",
                        m_WCProject.GetDisplayValue("MLGRHT", cols, CurrentSection, "", false),
                        m_WCProject.GetDisplayValue("MLGRWD", cols, CurrentSection, "", false),
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        "\r" });
                    break;
                case TORLATIX.WinCanCOMM_V4.WinCanCOMM.MaskTypes.InspectionMask:
                    // Builds label and value pairs joined with ": " and split by carriage returns.
                    // The labels are literal strings, not translations. The MLINO value is
                    // requested with ", " and MLPTGEYR with "\r" as the fourth argument of
                    // GetDisplayValue.
                    result += string.Format("{0}: {1}{2}{3}\r{4}: {5}\r{6}: {7}{8}{9}\r{10}: {11}{12}{13}\r{14}: {15}\r{16}: {17}\r{18}: {19}\r{20}: {21}\r{22}: {23}\r{24}: {25}\r{26}: {27}\r{28}: {29}\r{30}: {31}", new object[] {
                        "MLAccessType",
                        m_WCProject.GetDisplayValue("MLRHSTA", cols, CurrentSection, "", false),
                        "",
                        "",
                        "MLinspecNMB",
                        m_WCProject.GetDisplayValue("MLINO", cols, currentInspection, ", ", false),
                        "MLPipeSEW",
                        m_WCProject.GetDisplayValue("MLSTNMB", cols, CurrentSection, "", false),
                        "",
                        "",
                        "MLPipeSEX",
                        m_WCProject.GetDisplayValue("MLSTNMA", cols, CurrentSection, "", false),
                        "",
                        "",
                        "MLinspecNME",
                        m_WCProject.GetDisplayValue("MLRHDIR", cols, currentInspection, "", false),
                        "MLinspecPST",
                        m_WCProject.GetDisplayValue("OBSFROM", cols, currentInspection, "", false),
                        "MLinspecRes",
                        m_WCProject.GetDisplayValue("OBSTO", cols, currentInspection, "", false),
                        "MLLigTan",
                        m_WCProject.GetDisplayValue("MLGRHT", cols, CurrentSection, "", false),
                        "MLCodeMat",
                        m_WCProject.GetDisplayValue("MLMCLGA", cols, CurrentSection, "", false),
                        "MLErlOF",
                        m_WCProject.GetDisplayValue("MLPTGEYR", cols, CurrentSection, "\r", false),
                        "MLPipeSEH",
                        m_WCProject.GetDisplayValue("MLUSE", cols, CurrentSection, "", false),
                        "MLPipeQuerType",
                        m_WCProject.GetDisplayValue("MLSHAPE", cols, CurrentSection, "", false),
                        "MLVerLine",
                        m_WCProject.GetDisplayValue("MLGRLN", cols, CurrentSection, "", false) });
                    break;
                case TORLATIX.WinCanCOMM_V4.WinCanCOMM.MaskTypes.ObservationMask:
                    // With no current observation, this mask returns an empty string.
                    if (currentObservation != null)
                    {
                        result += currentObservation.OBS_Observation;
                    }
                    break;
                case TORLATIX.WinCanCOMM_V4.WinCanCOMM.MaskTypes.SewerConditionMask:
                    result += "<USERDB>";
                    break;
                case TORLATIX.WinCanCOMM_V4.WinCanCOMM.MaskTypes.NodeActionMask:
                    result += "<USERDB>";
                    break;
                case TORLATIX.WinCanCOMM_V4.WinCanCOMM.MaskTypes.VdsMask:
                    result += "<USERDB>";
                    break;
            }

            return result;
        }
        /// <summary>
        /// Only DatabaseChanged and RecordRequery are handled. For those, args[0] must be a
        /// non-null entity, because its runtime type picks the one grid that is re-queried; any
        /// other type changes nothing.
        /// </summary>
        private void Messaging_NewMessage(object sender, TORLATIX.Core.Messages message, params object[] args)
        {
            Type type = null;

            switch (message)
            {
                case TORLATIX.Core.Messages.DatabaseChanged:
                case TORLATIX.Core.Messages.RecordRequery:

                    type = args[0].GetType();

                    if (type.Equals(typeof(TORLATIX.WinCan.Data.EF.PARTICIPANT)))
                    {
                        GridPARTICIPANT.SetDataSource(QueryDataForGrid(GridPARTICIPANT));
                    }
                    else if (type.Equals(typeof(TORLATIX.WinCan.Data.EF.OPERATOR)))
                    {
                        GridOPERATOR.SetDataSource(QueryDataForGrid(GridOPERATOR));
                    }
                    else if (type.Equals(typeof(TORLATIX.WinCan.Data.EF.EQUIPMENT)))
                    {
                        GridEQUIPMENT.SetDataSource(QueryDataForGrid(GridEQUIPMENT));
                    }

                    break;
            }
        }
        /// <summary>
        /// Always returns true, so no execution topic is ever blocked by this form.
        /// </summary>
        private bool Messaging_ExecutionRequested(object sender, TORLATIX.Core.ExecutionTopic topic)
        {
            bool execute = true;

            return execute;
        }

        /// <summary>
        /// Refresh paints the form before loading starts. The timer begins at stage 0 and is
        /// enabled only after its handler is attached. Restoring the default cursor here undoes the
        /// AppStarting cursor set in Form_Load.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            m_TimerInitialLoadingData = new Timer();
            m_TimerInitialLoadingData.Enabled = false;
            m_TimerInitialLoadingData.Interval = 5;
            m_TimerInitialLoadingData.Tick += new EventHandler(TimerInitialLoadingData_Tick);
            m_TimerInitialLoadingData_Step = 0;
            m_TimerInitialLoadingData.Enabled = true;
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        private void Form_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.AppStarting;
        }
        /// <summary>
        /// Each activation maximizes the window, brings the pane keyed "KeyDockableControlPane" to
        /// the front (in the designer layout that pane holds GridPARTICIPANT), clears every grid's
        /// cached values and focuses the participant grid.
        /// </summary>
        private void Form_Activated(object sender, EventArgs e)
        {
            if (WindowState != System.Windows.Forms.FormWindowState.Maximized)
            {
                WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
            dockManager.ControlPanes["KeyDockableControlPane"].Activate();
            foreach (GridContainer item in m_GridContainers)
            {
                item.ResetCachedValues();
            }
            GridPARTICIPANT.Focus();

            ScanExInteraction.HideScanEx();

        }

        /// <summary>
        /// The timer is turned off on entry and turned back on only when another stage must run, so
        /// a slow stage never overlaps the next tick. Stages 0 and 1 each move the step forward,
        /// and stage 2 repeats until no registered grid reports IsLoadingData.
        /// </summary>
        private void TimerInitialLoadingData_Tick(object sender, EventArgs e)
        {
            bool loadingFinished = false;

            m_TimerInitialLoadingData.Enabled = false;

            if (m_TimerInitialLoadingData_Step == 0)
            {
                InitializeLanguage();

                m_TimerInitialLoadingData_Step = 1;

                // Guid.Empty makes ChangeTemplate fall back to the project's default template.
                if (CurrentTemplate == null)
                {
                    ChangeTemplate(Guid.Empty);
                }
                m_TimerInitialLoadingData.Enabled = true;
            }
            else if (m_TimerInitialLoadingData_Step == 1)
            {
                m_TimerInitialLoadingData_Step = 2;

                RefreshMetaList();

                m_TimerInitialLoadingData.Enabled = true;
            }
            else if (m_TimerInitialLoadingData_Step == 2)
            {
                SetProfile();

                loadingFinished = true;
                foreach (GridContainer item in m_GridContainers)
                {
                    if (item.IsLoadingData)
                    {
                        loadingFinished = false;
                        break;
                    }
                }
                if (loadingFinished)
                {
                    // The handler is detached and the timer disposed before the field is cleared,
                    // so no further tick can arrive. IsLoading is cleared only here, after every
                    // grid has finished loading.
                    m_TimerInitialLoadingData.Tick -= TimerInitialLoadingData_Tick;
                    m_TimerInitialLoadingData.Dispose();
                    m_TimerInitialLoadingData = null;

                    IsLoading = false;
                }
                else
                {
                    m_TimerInitialLoadingData.Enabled = true;
                }
            }
        }
        /// <summary>
        /// The first loop sets found to false when ctrl already has a pane, so a control is never
        /// docked twice. Otherwise ctrl gets a new pane that is added to the dock area of the pane
        /// holding asTabInCtrl, and that area is switched to tabbed display. Nothing is added if no
        /// pane holds asTabInCtrl.
        /// </summary>
        private void DockManagerDockControl(Control ctrl, Control asTabInCtrl)
        {
            bool found = true;

            // nachsehen, ob das Control bereits im Dock angedockt
            foreach (Infragistics.Win.UltraWinDock.DockableControlPane panel in dockManager.ControlPanes)
            {
                if (panel.Control.Equals(ctrl))
                {
                    found = false;
                    break;
                }
            }
            if (found)
            {
                // andocken aber nicht als eigenständiges Child sondern als Tab des bereits angedockten Childs
                foreach (Infragistics.Win.UltraWinDock.DockableControlPane panel in dockManager.ControlPanes)
                {
                    if (panel.Control.Equals(asTabInCtrl))
                    {
                        // erstelle ein Dockable Child anhand des zu andockenden Forms
                        Infragistics.Win.UltraWinDock.DockableControlPane pnl = new Infragistics.Win.UltraWinDock.DockableControlPane(ctrl);

                        dockManager.ControlPanes.Add(pnl);

                        panel.DockAreaPane.Panes.Add(pnl);
                        panel.DockAreaPane.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
                        break;
                    }
                }
            }
        }

        #region Grid event handlers

        /// <summary>
        /// The record change is never cancelled; a null record returns at once.
        /// </summary>
        private void Grid_BeforeRecordChange(object record, out bool cancelBeforeRowChange)
        {
            cancelBeforeRowChange = false;

            if (record == null)
            {
                return;
            }

            Type type = record.GetType();
        }

        private void Grid_AfterRecordChange(object record, out bool cancelBeforeRowChange)
        {
            cancelBeforeRowChange = false;

            if (record == null)
            {
                return;
            }

            Type type = record.GetType();
        }

        private void Grid_SwitchToList(object record, out bool cancelBeforeRowChange)
        {
            cancelBeforeRowChange = false;
        }

        private void Grid_SwitchToEdit(object record, out bool cancelBeforeRowChange)
        {
            cancelBeforeRowChange = false;
        }

        /// <summary>
        /// A call with no function returns at once; otherwise nothing further is done.
        /// </summary>
        private void Grid_FunctionCall(object sender, Functions.FunctionCallEventArgs e)
        {
            if (e.Function == null)
            {
                return;
            }
        }


        #endregion

        #region Media event handlers

    
        private void Grid_DoubleClickCell(object sender, Infragistics.Win.UltraWinGrid.DoubleClickCellEventArgs e)
        {
        }

        #endregion


        #region DataManagement

        /// <summary>
        /// Re-queries all three grids; the specQuery argument is not read.
        /// </summary>
        public void RefreshMetaList(string specQuery = "")
        {
            GridPARTICIPANT.SetDataSource(QueryDataForGrid(GridPARTICIPANT));
            GridOPERATOR.SetDataSource(QueryDataForGrid(GridOPERATOR));
            GridEQUIPMENT.SetDataSource(QueryDataForGrid(GridEQUIPMENT));
        }

        /// <summary>
        /// Applies the grouped query in the DataSet to the participant grid only.
        /// </summary>
        public void RefreshMetaList(System.Data.DataSet dsQuery)
        {
            GridPARTICIPANT.ApplyGroupQuery(dsQuery);
        }

        #endregion

        /// <summary>
        /// A Guid.Empty argument is replaced by the project's default template, and asking for the
        /// current template again returns without any change. The SYSTPLS filter is a text
        /// expression with the Guid placed inside quotes. If any step in the try block throws, the
        /// catch runs an unfiltered query instead.
        /// </summary>
        public void ChangeTemplate(Guid template)
        {
            TORLATIX.WinCan.Data.EF.SYSTPL[] getTpl;

            try
            {
                if (template.Equals(Guid.Empty))
                {
                    template = m_WCProject.ThisProject.PRJ_DefTemplate_REF.Value;
                }

                if (CurrentTemplate != null)
                {
                    if (CurrentTemplate.TPL_PK.Equals(template))
                    {
                        return;
                    }
                }

                getTpl = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.SYSTPLS(string.Format("TPL_PK.Equals(Guid.Parse(\"{0}\"))", template), "", 0, 0);
            }
            catch
            {
                getTpl = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.SYSTPLS("", "", 0, 0);
            }

            // First throws if the query returned no templates. The title is built from the key of
            // the static current project, not from m_WCProject.
            CurrentTemplate = getTpl.First();
            this.Text = String.Format("WinCanVX - {0} || {1}", TORLATIX.WinCan.WCProject.CurrentProject.ThisProject.PRJ_Key, CurrentTemplateName);

            // Every registered grid gets the new template before the project's
            // CurrentTemplateSection is updated.
            foreach (GridContainer container in m_GridContainers)
            {
                container.ChangeTemplate(CurrentTemplate, true);
            }
            m_WCProject.CurrentTemplateSection = CurrentTemplate;
        }

        /// <summary>
        /// Polls until the grid's CurrentObject equals obj or until the given number of seconds has
        /// passed. It calls Application.DoEvents on each pass, so pending window messages run
        /// inside the loop. It returns true only when a match was seen in time.
        /// </summary>
        private bool WaitForActivationOfObject(GridContainer grid, System.Data.Objects.DataClasses.EntityObject obj, int seconds = 3)
        {
            bool result = false;
            System.DateTime now = System.DateTime.Now.AddSeconds(seconds);
            while (now > System.DateTime.Now)
            {
                if (grid.CurrentObject != null && grid.CurrentObject.Equals(obj))
                {
                    result = true;
                    break;
                }
                System.Windows.Forms.Application.DoEvents();
            }

            return result;
        }

        /// <summary>
        /// Returns the participant grid's current list objects as a new list.
        /// </summary>
        public List<System.Data.Objects.DataClasses.EntityObject> CurrentSections()
        {
            return GridPARTICIPANT.CurrentListObjects().ToList();
        }
    }
}
