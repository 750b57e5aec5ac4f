/*
 * Loads the child grids of the section form from the current section or inspection, and keeps
 * those grids and the 2D and 3D pipe graphics in step with messages about inserted, deleted,
 * changed and copied records. Load is staged: Form_Load shows the loading box, Form_Shown starts a
 * 5 ms timer, and each tick runs one step (0, 1, 2) until all grid containers stop loading, then
 * closes the box. The handlers share a few fields. m_MapTransferInProgress and
 * m_MapTransferFirstNewSection track a section copy. m_CurrentInspectionInProgress holds an
 * inspection copy that Grid_BeforeRecordChange guards. m_TimerInitialLoadingData_Step is the load
 * step.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.Objects.DataClasses;
using TORLATIX.WinCan;
using TORLATIX.App.WinCan.VX.PIPEGRAPH;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.WebIntegration;
using TORLATIX.WinCan.WebIntegration.UI;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCanCOMM_V4;

namespace TORLATIX.App.WinCan.VX
{
    public partial class SectionForm : FormBase
    {
        #region Private methods

        /// <summary>
        /// Chooses the query by the container's CurrentDataType. A SECTION container and any type
        /// with no branch here both get null.
        /// </summary>
        private EntityObject[] QueryDataForGrid(GridContainer container)
        {
            // Stays null unless a branch below assigns it, so callers passing the result to
            // SetDataSource must accept null.
            EntityObject[] ret = null;
            Type container_type = container.CurrentDataType;

            // SECTION
            if (container_type.Equals(typeof(SECTION)))
            {
            }
            // SECINSP
            else if (container_type.Equals(typeof(SECINSP)))
            {
                SECTION sec = ((SECTION)m_WCProject.GetCurrentObject(typeof(SECTION), false));
                // The related collection is loaded from the store only while IsLoaded is false, so
                // later refreshes reuse the collection already in memory.
                if (sec.SECINSP.IsLoaded == false)
                {
                    sec.SECINSP.Load();
                }
                // Keeps only inspections whose V_OBJ_WAKey1 matches the current section's key,
                // newest first by INS_StartTime. For example, start times 09:00 and 14:00 list
                // 14:00 first.
                ret = sec.SECINSP.Where(i => i.V_OBJ_WAKey1 == sec.OBJ_PK).OrderByDescending(i => i.INS_StartTime).ToArray();
            }
            // SECSTAT
            else if (container_type.Equals(typeof(SECSTAT)))
            {
                SECINSP insp = ((SECINSP)m_WCProject.GetCurrentObject(typeof(SECINSP), false));
                if (insp.SECSTAT.IsLoaded == false)
                {
                    insp.SECSTAT.Load();
                }
                // Stations of the current inspection, filtered by its key and sorted ascending by
                // STA_Meter_1. For example, 30.0, 0.0 and 12.5 list as 0.0, 12.5, 30.0.
                ret = insp.SECSTAT.Where(i => i.V_OBJ_WAKey1 == insp.OBJ_PK).OrderBy(i => i.STA_Meter_1).ToArray();
            }
            // SECOBS
            else if (container_type.Equals(typeof(SECOBS)))
            {
                SECINSP insp = ((SECINSP)m_WCProject.GetCurrentObject(typeof(SECINSP), false));
                if (insp.SECOBS.IsLoaded == false)
                {
                    insp.SECOBS.Load();
                }
                // Observations of the current inspection, filtered the same way and sorted
                // ascending by OBS_Meter_1, so the grid follows the pipe's meter order.
                ret = insp.SECOBS.Where(i => i.V_OBJ_WAKey1 == insp.OBJ_PK).OrderBy(i => i.OBS_Meter_1).ToArray();
            }
            // DOCU
            else if (container_type.Equals(typeof(DOCU)))
            {
                // Documents, structures and revisions all come through getEntityObjects_not_null,
                // which takes a selector on the business Section wrapper instead of querying the
                // EF collections directly.
                ret = getEntityObjects_not_null<SECTION, TORLATIX.WinCan.Business.Section>(m_WCProject, o => o.Documents, false);
            }
            // GEOOBJ
            else if (container_type.Equals(typeof(GEOOBJ)))
            {
                ret = getEntityObjects_not_null<SECTION, TORLATIX.WinCan.Business.Section>(m_WCProject, o => o.Structures, false);
            }
            // SECHIST
            else if (container_type.Equals(typeof(SECHIST)))
            {
                ret = getEntityObjects_not_null<SECTION, TORLATIX.WinCan.Business.Section>(m_WCProject, o => o.Revisions, false);
            }

            return ret;
        }

        /// <summary>
        /// The type argument is ignored; the container's own CurrentDataType alone decides the
        /// query.
        /// </summary>
        private EntityObject[] Grid_RequestRefreshData(GridContainer container, Type type)
        {
            EntityObject[] retVal = QueryDataForGrid(container);
            return retVal;
        }

        /// <summary>
        /// Initializes the user interface (setting default properties) that cannot be configured from inside the Designer.
        /// </summary>
        private void InitializeControls()
        {
            // Register functions
            GridSections.RegisterFunction(Functions.All[NamedFunctions.SECTION_New]);
            GridSections.RegisterFunction(Functions.All[NamedFunctions.SECTION_Edit]);
            GridSections.RegisterFunction(Functions.All[NamedFunctions.SECTION_Cut]);
            GridSections.RegisterFunction(Functions.All[NamedFunctions.SECTION_Copy]);
            GridSections.RegisterFunction(Functions.All[NamedFunctions.SECTION_Paste]);
            GridSections.RegisterFunction(Functions.All[NamedFunctions.SECTION_Delete]);
            GridSections.RegisterFunction(Functions.All[NamedFunctions.SECTION_Save]);
            GridSections.RegisterFunction(Functions.All[NamedFunctions.SECTION_Cancel]);
            // The inspection grid gets New, Edit, Delete, Save and Cancel, but not the Cut, Copy
            // and Paste functions the section grid has.
            GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_New]);
            GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_Edit]);
            GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_Delete]);
            GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_Save]);
            GridInspections.RegisterFunction(Functions.All[NamedFunctions.INSPECTION_Cancel]);
            // List views are bound to the GridList font topic and edit views to GridEdit. Only the
            // section and inspection grids have their edit parts bound here.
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
        /// Contributes OSD overlay texts based on current data.
        /// </summary>
        private string Form_OSDGetDBData(WinCanCOMM.MaskTypes type)
        {
            // Current data context
            TORLATIX.WinCan.Data.EF.SECTION sec = (SECTION)CurrentMainObject;
            // Both casts yield null when no inspection or observation is current. The switch below
            // checks only obs against null.
            TORLATIX.WinCan.Data.EF.SECINSP insp = (SECINSP)CurrentInspection;
            TORLATIX.WinCan.Data.EF.SECOBS obs = (SECOBS)CurrentObservation;
            USRCOL[] colsMask = (insp != null) ? m_WCProject.GetTemplate(insp.INS_Template_REF.Value) : null;
            // Starts empty, so GeneralData, Agreement and any mask type not listed produce an
            // empty string.
            string result = "";

            switch (type)
            {
                // General data mask
                case WinCanCOMM.MaskTypes.GeneralData:
                case WinCanCOMM.MaskTypes.Agreement:
                    break;
                // Observation entry mask
                case WinCanCOMM.MaskTypes.ObservationEntry:
                    // With no current observation the observation mask also returns an empty
                    // string.
                    if (obs != null)
                    {
                        result += obs.OBS_Observation;
                    }
                    break;
                case WinCanCOMM.MaskTypes.MaintenanceDone:
                    // The three maintenance masks return fixed literal names rather than data from
                    // the current records.
                    result += "MaintenanceDone";
                    break;
                case WinCanCOMM.MaskTypes.MaintenancePerformed:
                    result += "MaintenancePerformed";
                    break;
                case WinCanCOMM.MaskTypes.MaintenanceRequested:
                    result += "MaintenanceRequested";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Auto generates laterals.
        /// </summary>
        public void AutoLaterals(SECINSP insp, bool confirmAutoAdd = true, bool ignoreNoneMessage = true)
        {
            // The confirmation text is fetched before the check, even when no dialog will be
            // shown.
            string msg1 = TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.SectionForm", "AutoLaterals_Confirm", "AutoLaterals_Confirm");
            // ConfirmARB-Batchlauf if necessary
            if (this.InspectionHasMissingLaterals() == true)
            {
                // Short-circuit: with confirmAutoAdd false the dialog is skipped and creation runs
                // at once. Otherwise only OK proceeds, and Cancel leaves the inspection unchanged.
                if ((confirmAutoAdd == false) || 
                    (MessageBox.Show(msg1, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK))
                {
                    // Cached values are reset before the project creates laterals. The observation
                    // grid is then rebound from a fresh query, so it shows whatever the project
                    // call added.
                    this.GridObservations.ResetCachedValues();
                    this.m_WCProject.AutoCreateLateralsOnInspection(insp);
                    this.GridObservations.SetDataSource(QueryDataForGrid(this.GridObservations));
                }
            }
            else
            {
                // ignoreNoneMessage defaults to true, so the "none" notice appears only when a
                // caller passes false.
                if (ignoreNoneMessage == false)
                {
                    string msg2 = TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.SectionForm", "AutoLaterals_None", "AutoLaterals_None");
                    MessageBox.Show(msg2, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        #endregion

        #region Event handling methods

        ///<summary>Message handler.</summary>
        private void Messaging_NewMessage(object sender, TORLATIX.Core.Messages message, params object[] args)
        {
            // Only handle messages from current project-instance
            if (TORLATIX.WinCan.WCProject.CurrentProject != m_WCProject)
            {
                // Messages raised for another open project are dropped.
                return;
            }
            // Only handle messages, if the Sectionform ist activate
            if (Super.TheMainForm.ActiveMdiChild != this)
            {
                // Only the active MDI child reacts, so an inactive section form neither refreshes
                // nor prompts.
                return;
            }
            Type type = null;
            GridContainer gc;

            switch (message)
            {
                // While this flag is set, SECTION_InsertSingleFinished only records the inserted
                // section and leaves the grids and graphics alone.
                case TORLATIX.Core.Messages.SECTION_BeforeCopy:
                    m_MapTransferInProgress = true;
                    break;
                case TORLATIX.Core.Messages.SECTION_AfterCopy:
                    // Clearing the flag here lets later inserts refresh the UI again. The section
                    // recorded during the copy is then made current.
                    m_MapTransferInProgress = false;

                    // Set the new created sections as active
                    if (m_MapTransferFirstNewSection != null)
                    {
                        // The same section is made current in the form, the project and the
                        // section grid, in that order, and then the 3D view is switched to it.
                        this.CurrentMainObject = m_MapTransferFirstNewSection;
                        this.m_WCProject.SetCurrentObject(this.m_MapTransferFirstNewSection);
                        this.GridSections.SetCurrentRecord(m_MapTransferFirstNewSection.OBJ_PK, false);
                        // Refresh op 3D-viszualisation
                        WinCan3DInteraction.ChangeObject(m_MapTransferFirstNewSection);
                    }
                    break;
                // args[0] must be the inserted entity; its runtime type picks the branch.
                case TORLATIX.Core.Messages.SECTION_InsertSingleFinished:
                    // Get type
                    type = args[0].GetType();

                    // Currently transfering virtual sections?
                    if (m_MapTransferInProgress)
                    {
                        // Every SECTION insert during a transfer overwrites the field, so after
                        // SECTION_AfterCopy it holds the last section inserted.
                        if (type == typeof(SECTION))
                        {
                            m_MapTransferFirstNewSection = (SECTION)args[0];
                        }
                    }
                    else
                    {
                        // A lateral section matches neither this branch nor the next one, so
                        // inserting a lateral changes nothing here.
                        if (type.Equals(typeof(SECTION)) && ((SECTION)args[0]).V_OBJ_IsLateral == false)
                        {
                            // Refresh main data context and Refresh inspection-window data source
                            this.CurrentMainObject = (SECTION)args[0];
                            this.m_WCProject.SetCurrentObject((EntityObject)args[0]);
                            this.GridSections.SetCurrentRecord(((SECTION)args[0]).OBJ_PK, false);
                            // Refresh op 3D-viszualisation
                            WinCan3DInteraction.ChangeObject((SECTION)args[0]);
                        }
                        else if (type != typeof(SECTION))
                        {
                            // Any other entity type rebinds the grid container registered for that
                            // type, if one exists. QueryDataForGrid then selects the rows by the
                            // container's data type.
                            gc = GetGridContainer(type);
                            if (gc != null)
                            {
                                gc.SetDataSource(QueryDataForGrid(gc));
                            }
                        }
                    }
                    break;
                case TORLATIX.Core.Messages.SECTION_DeleteSingleFinished:
                    // Get type
                    type = args[0].GetType();

                    // The project's current object of the deleted type is cleared first, before
                    // any grid is requeried.
                    this.m_WCProject.ResetCurrentObject(type);

                    // SECTION
                    if (type.Equals(typeof(SECTION)) && ((SECTION)args[0]).V_OBJ_IsLateral == false)
                    {
                        // Der Cache der Inspections kann auch zurückgesetzt werden
                        this.m_WCProject.ResetCurrentObject(typeof(SECINSP));

                        // When the grid had exactly one row and that row was the deleted section
                        // (compared by reference), all data grids and the pipe graphic are
                        // cleared.
                        int tmpi = this.GridSections.GridList.Rows.Count;
                        if (tmpi == 1)
                        {
                            if (this.GridSections.CurrentObject == args[0])
                            {
                                this.ResetDataGrids();
                                this.visualPipeNetwork.ResetGraphic();
                            }
                        }

                        // After every non-lateral section delete, the form has no current main
                        // object.
                        CurrentMainObject = null;
                    }
                    // SECINSP
                    else if (type == typeof(SECINSP))
                    {
                        // A deleted inspection is reflected by requerying the inspection grid from
                        // the current section.
                        this.GridInspections.SetDataSource(QueryDataForGrid(this.GridInspections));
                    }
                    // SECOBS
                    else if (type.Equals(typeof(SECOBS)))
                    {
                        this.GridObservations.SetDataSource(QueryDataForGrid(this.GridObservations));
                        // Aktualisiere den Validierungswerte der Häufigkeit nach einen löschen einer Beobachtung
                        var insp = (SECINSP)CurrentInspection;
                        // The validation is taken from the current inspection's catalog and
                        // template references, and the whole inspection is revalidated. This
                        // refreshes frequency results after one observation is gone.
                        var validation = DataValidation.GetValidation(m_WCProject, insp.INS_Catalog_REF.Value, insp.INS_Template_REF.Value);
                        this.GridObservations.SetCurrentDataValidationResult(validation.ValidateInspection(insp));

                        // The graphic is redrawn from the current main object's key, with the
                        // observation list that was just requeried.
                        this.ShowSection(((SECTION)this.CurrentMainObject).OBJ_PK);
                    }
                    else if (type.Equals(typeof(SECOBSMM)))
                    {
                        // For SECOBSMM only the observation grid's cached values are reset; no
                        // requery is done.
                        this.GridObservations.ResetCachedValues();
                    }
                    // Runs after every delete message, including lateral sections and types with
                    // no branch above.
                    StateUpdateDataGrids();
                    break;
                // Only non-lateral section changes are handled. Changes to any other type are
                // ignored here.
                case TORLATIX.Core.Messages.SECTION_ChangeSingleFinished:
                    // Get type
                    type = args[0].GetType();

                    // SECTION
                    if (type.Equals(typeof(SECTION)) && ((SECTION)args[0]).V_OBJ_IsLateral == false)
                    {
                        // Refresh data in Section-Window
                        this.GridSections.ResetCachedValues();
                        // Cache reset, grid selection, 3D change, 2D redraw and ShowSection run in
                        // this order for the changed section.
                        this.GridSections.SetCurrentRecord(((SECTION)args[0]).OBJ_PK, false);
                        // Refresh 3D-viszualisation
                        WinCan3DInteraction.ChangeObject((SECTION)args[0]);
                        this.GraphAddSingleCurrentMainObject();
                        this.ShowSection(((SECTION)args[0]).OBJ_PK);
                    }
                    break;
                case TORLATIX.Core.Messages.SECINSP_BeforeCopy:
                    // The inspection being copied is kept so that Grid_BeforeRecordChange can ask
                    // the user before leaving it.
                    this.m_CurrentInspectionInProgress = (TORLATIX.WinCan.Data.EF.SECINSP)CurrentInspection;
                    break;
                case TORLATIX.Core.Messages.SECINSP_InsertSingleFinished:
                case TORLATIX.Core.Messages.SECINSP_AfterCopy:
                    // Lateral creation runs with the default arguments: a confirmation dialog, and
                    // no notice when nothing is missing.
                    if (TORLATIX.WinCan.UISettings.Current.GeneralSettings_DontAutoCreateLaterals == false) 
                    {
                        AutoLaterals((SECINSP)args[0]);
                    }
                    // Cleared whether or not laterals were created, which ends the leave-record
                    // guard for that inspection.
                    this.m_CurrentInspectionInProgress = null;
                    break;
                case TORLATIX.Core.Messages.SECTION_FilterChanged:
                    this.RefreshVxFilteredData();
                    break;
                case TORLATIX.Core.Messages.MapTransferInProgress:
                    // switch off buttons
                    this.GridSections.Enabled = false;
                    this.visualPipeNetwork.Enabled = false;
                    break;
                case TORLATIX.Core.Messages.MapTransferFinished:
                    // switch on buttons
                    this.GridSections.Enabled = true;
                    this.visualPipeNetwork.Enabled = true;
                    break;
                default:
                    break;
            }
        }

        ///<summary>Message handler.</summary>
        private bool Messaging_ExecutionRequested(object sender, TORLATIX.Core.ExecutionTopic topic)
        {
            // Always returns true, whatever the topic.
            bool canceled=true;
            return canceled;
        }

        ///<summary>Adds graphic of associated section object.</summary>
        protected override void GraphAddSingleCurrentMainObject()
        {
            SECTION sec = (SECTION)CurrentMainObject;
            // The direction flag is nullable and comes from the inspection selected in the grid.
            // The same value is passed to both the 2D and the 3D view.
            bool? isFromNodeStart = m_WCProject.UserDatabase.Cast((SECINSP)GridInspections.CurrentObject).IsFromNodeStart();
            // The message-queue handler is told about the change, with the project key as a
            // string, before either view is redrawn.
            MQHandler.GetInstance().SectionChanged(m_WCProject.ThisProject.PRJ_PK.ToString(), sec.OBJ_PK);
            // Update Graph in 2D and 3D
            this.visualPipeNetwork.AddSingleSection(sec, isFromNodeStart);
            this.section3DControl.AddSingleSection(sec, isFromNodeStart);
        }

        ///<summary>Shows associated graphic of presented sec object.</summary>
        protected override void ShowSection(Guid guid)
        {
            // Both views get the observation grid's current list objects, so what they show
            // follows the grid's current list.
            var seclist = GridObservations.CurrentListObjects().ToList<object>();
            this.visualPipeNetwork.ShowSection(guid, seclist);
            this.section3DControl.ShowSection(guid, seclist);
        }

        ///<summary>Event handler.</summary>
        private void Form_Shown(object sender, System.EventArgs e)
        {
            // The form is painted before the timer starts, so it appears before the slower loading
            // steps run.
            this.Refresh();

            // A 5 ms timer splits the load into separate ticks, which lets Shown return first. The
            // timer is created disabled, its step is reset to 0, and it is enabled only at the
            // end.
            this.m_TimerInitialLoadingData = new Timer();
            this.m_TimerInitialLoadingData.Enabled = false;
            this.m_TimerInitialLoadingData.Interval = 5;
            this.m_TimerInitialLoadingData.Tick += new EventHandler(TimerInitialLoadingData_Tick);
            this.m_TimerInitialLoadingData_Step = 0;
            this.m_TimerInitialLoadingData.Enabled = true;

            Cursor.Current = Cursors.Default;
        }

        ///<summary>Event handler.</summary>
        private void Form_Load(object sender, System.EventArgs e)
        {
            // The loading box opened here is closed only when step 2 finds every grid container
            // done.
            TORLATIX.WinCan.SplashScreen.LoadingBoxGateway.Show(this);
            
            Cursor.Current = Cursors.AppStarting;

            // Closes the Map docking pane if the layout contains one.
            if (this.dockManager.ControlPanes.Exists(TORLATIX.WinCan.Common.DockingWindows.Map.ToString())) this.dockManager.ControlPanes[TORLATIX.WinCan.Common.DockingWindows.Map.ToString()].Close();
        }

        ///<summary>Event handler.</summary>
        private void TimerInitialLoadingData_Tick(object sender, System.EventArgs e)
        {
            bool containersFinished = false;
            // Disable timer
            this.m_TimerInitialLoadingData.Enabled = false;

            // Step 0 docks DOCU, GEOOBJ and STAT next to the section grid and the 3D panel next to
            // the pipe network.
            if (m_TimerInitialLoadingData_Step == 0)
            {
                DockManagerDockControl(this.GridDOCU, this.GridSections);
                DockManagerDockControl(this.GridGEOOBJ, this.GridSections);
                DockManagerDockControl(this.GridSTAT, this.GridSections);
                DockManagerDockControl(this.panelForSectionGraph3D, this.visualPipeNetwork);
                // When it is not docked yet, the lateral network tree is docked and its pane
                // closed at once, so it exists in the layout but starts hidden.
                if (this.dockManager.PaneFromControl(this.tvwSectionLateralNetwork) == null)
                {
                    DockManagerDockControl(this.tvwSectionLateralNetwork, this.visualPipeNetwork);
                    var pane = this.dockManager.PaneFromControl(this.tvwSectionLateralNetwork);
                    pane.Close();
                }

                InitializeLanguage();

                // The step is advanced before ChangeTemplate, and with no current template empty
                // Guids are passed to ChangeTemplate.
                m_TimerInitialLoadingData_Step = 1;

                if (CurrentTemplate == null)
                {
                    ChangeTemplate(Guid.Empty, Guid.Empty);
                }
                // Enable timer
                this.m_TimerInitialLoadingData.Enabled = true;
            }
            else if (m_TimerInitialLoadingData_Step == 1)
            {
                // Step 1 sets the step to 2 before RefreshSECList with an empty string, so the
                // next tick polls the containers.
                m_TimerInitialLoadingData_Step = 2;

                this.RefreshSECList(String.Empty);

                // Enable timer
                this.m_TimerInitialLoadingData.Enabled = true;
            }
            else if (m_TimerInitialLoadingData_Step == 2)
            {
                // Step 2 polls every 5 ms. Finishing waits until no container in m_GridContainers
                // reports IsLoadingData; one busy container re-enables the timer.
                containersFinished = true;
                foreach (GridContainer item in m_GridContainers)
                {
                    if (item.IsLoadingData == true)
                    {
                        containersFinished = false;
                        break;
                    }
                }
                if (containersFinished == true)
                {
                    ActivatePhotoVideoPanel();
                    // Wenn LiveVideo automatisch ist, dann hier einschalten
                    if (TORLATIX.WinCan.UISettings.Current.LiveVideo_Autostart == true)
                    {
                        Super.MainVideoContainer.ShowLiveVideo();
                    }
                    // Finish laod preparation
                    this.m_TimerInitialLoadingData.Tick -= new EventHandler(TimerInitialLoadingData_Tick);
                    this.m_TimerInitialLoadingData.Dispose();
                    this.m_TimerInitialLoadingData = null;
                    IsLoading = false;
                    TORLATIX.WinCan.SplashScreen.LoadingBoxGateway.Close();
                }
                else
                {
                    // Enable timer
                    this.m_TimerInitialLoadingData.Enabled = true;
                }
            }
        }

        ///<summary>Called by outside before a record is changed.</summary>
        private void Grid_BeforeRecordChange(object record, out bool cancelBeforeRowChange)
        {
            // The default is to allow the change. A map transfer or a null record returns early
            // and allows it.
            cancelBeforeRowChange = false;
            if (m_MapTransferInProgress)
            {
                return;
            }
            if (record == null)
            {
                return;
            }
            Type type = record.GetType();

            // The guard applies only to section or inspection rows, and only while an inspection
            // copy is pending.
            if ((type==typeof(SECTION) || type==typeof(SECINSP)) && this.m_CurrentInspectionInProgress!=null)
            {
                string inspectionInView = TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.SectionForm", "Access for this function is denied for", "Sichern - Inspektion sichern; Abbruch - zurück zur Inspektion; Verwerfen - Inspektion verwerfen");
                // Yes finishes the pending inspection and refreshes the images combo, then the
                // change goes ahead. No or Cancel (Cancel is the default button) blocks the
                // change.
                if (MessageBox.Show(inspectionInView, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3) == DialogResult.Yes)
                {
                    this.m_CurrentInspectionInProgress.FinishNew();
                    updateImagesInspectionCombo();
                }
                else
                {
                    cancelBeforeRowChange = true;
                    return;
                }
            }

            // Leaving a section clears the pipe graphic and every dependent grid, so no rows from
            // the old section remain shown.
            if (type.Equals(typeof(SECTION)))
            {
                // Set cursor to wait
                Cursor.Current = Cursors.WaitCursor;
                this.visualPipeNetwork.ResetGraphic();
                // Clear caches
                this.GridInspections.SetDataSource(null);
                this.GridObservations.SetDataSource(null);
                this.GridDOCU.SetDataSource(null);
                this.GridGEOOBJ.SetDataSource(null);
                this.GridSECHIST.SetDataSource(null);
            }
            // DOCU
            else if (type.Equals(typeof(DOCU)))
            {
                // Set cursor to wait
                Cursor.Current = Cursors.WaitCursor;
            }
            // GEOOBJ
            else if (type.Equals(typeof(GEOOBJ)))
            {
                // Set cursor to wait
                Cursor.Current = Cursors.WaitCursor;
            }
            // SECINSP
            else if (type.Equals(typeof(SECINSP)))
            {
                // Set cursor to wait
                Cursor.Current = Cursors.WaitCursor;

                // Clear distinct user cross selection
                this.visualPipeNetwork.ResetGraphic();
                // Clear caches
                this.GridSTAT.SetDataSource(null);
                // Leaving an inspection clears only its station and observation grids. The other
                // record types below just show the wait cursor.
                this.GridObservations.SetDataSource(null);
            }
            // SECSTAT
            else if (type.Equals(typeof(SECSTAT)))
            {
                // Set cursor to wait
                Cursor.Current = Cursors.WaitCursor;
            }
            // SECOBS
            else if (type.Equals(typeof(SECOBS)))
            {
                // Set cursor to wait
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        #endregion
    }
}
