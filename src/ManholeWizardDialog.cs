/*
 * A WinForms dialog that edits one manhole record (NODE), its inspection (NODINSP), its parts
 * (NODPART) and its in-/outlets (NODENTRY) in GridContainer grids beside a 3D preview. A caller
 * fills AllManholeParts once through FillAllManholeParts, creates the dialog, sets CurrentPreset
 * when the manhole is new, and then calls EditNode. EditNode builds one tabbed edit grid per part
 * and per entry, binds the list and header grids, and draws the manhole. Grid events come back
 * through Grid_AfterRecordChange and Grid_FunctionCall, which keep the tabs, the project's current
 * object and the 3D view in step. OK runs checkSaveAndClose and then saves the header, the
 * inspection, the parts and the entries in that order; Cancel and Escape close without saving.
 */
using TORLATIX.App.WinCan.VX.PIPEGRAPH;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.DrawGraph;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ColumnStyle = System.Windows.Forms.ColumnStyle;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Dialog form whose working state lives in the instance fields below, apart from the part-name
    /// table AllManholeParts, which is static and shared by every instance.
    /// </summary>
    public class ManholeWizardDialog : Form, IGridContainerUser
    {
        #region members
        /// <summary>
        /// Project captured from WCProject.CurrentProject at construction; it serves current-object
        /// lookups, the 3D setup and change notification.
        /// </summary>
        private WCProject m_WCProject;

        /// <summary>
        /// Template passed to EditNode and applied through ChangeTemplate to every grid, including
        /// the per-part and per-entry containers created there.
        /// </summary>
        private SYSTPL m_Template;
        /// <summary>
        /// Manhole record being edited; EditNode sets it, and Grid_FunctionCall and
        /// GraphAddSingleCurrentMainObject dereference it, so EditNode must run before either of
        /// them.
        /// </summary>
        private NODE m_EditNODE;
        /// <summary>
        /// Inspection record that EditNode binds to the right-hand header grid.
        /// </summary>
        private NODINSP m_EditNODINSP;

        private NodeForm m_NodeForm;
        /// <summary>
        /// Type-to-grid lookup filled by RegisterGridContainer; it holds the NODPART and NODENTRY
        /// list grids, which ShowManhole reads back for the 3D view.
        /// </summary>
        private Dictionary<Type, GridContainer> m_GridContainers;
        /// <summary>
        /// Maps a part tab key (the part's NOP_Type) to that part's NOP_PK, so selecting a part tab
        /// can move the part list grid to the matching record.
        /// </summary>
        private Dictionary<string, Guid> m_ManholePartKeys;

        /// <summary>
        /// Header grid for the NODE record, in the left panel of the first summary tab.
        /// </summary>
        private GridContainer m_GridNODE;
        /// <summary>
        /// Header grid for the NODINSP record; checkSaveAndClose reads its first edit row, and
        /// GraphAddSingleCurrentMainObject reads the JOB of its current object.
        /// </summary>
        private GridContainer m_GridNODINSP;
        /// <summary>
        /// List of all parts of the manhole, shown beside the tab control that holds one edit grid
        /// per part.
        /// </summary>
        private GridContainer m_GridNODPARTS;
        /// <summary>
        /// List of all in-/outlets, shown beside the tab control that holds one edit grid per
        /// entry.
        /// </summary>
        private GridContainer m_GridNODENTRIES;

        /// <summary>
        /// One edit grid per in-/outlet, each on its own tab keyed by the entry's NOE_PK; on OK
        /// each is validated and saved in turn.
        /// </summary>
        private List<GridContainer> m_InOutlets;
        /// <summary>
        /// One edit grid per manhole part, each on its own tab keyed by NOP_Type.
        /// </summary>
        private List<GridContainer> m_Parts;

        //3D
        private Manhole3DControl manhole3DControl;
        /// <summary>
        /// Viewport hosted in panelPreviewSummary and handed to manhole3DControl; it is zoomed to
        /// fit on Shown and disposed in Dispose.
        /// </summary>
        WCViewportLayout manhole3DViewport;

        /// <summary>
        /// Table mapping a part code to its display name, shared by all dialog instances; EditNode
        /// reads it to title the part tabs, and a code missing from it leaves the tab text null.
        /// </summary>
        public static Dictionary<string, string> AllManholeParts = new Dictionary<string, string>();

        #endregion

        #region manhole parts
        /// <summary>
        /// Fills the shared part-name table with the eight codes PT1 to PT8 and their translated
        /// names. Dictionary.Add throws ArgumentException on a repeated key, so this can run only
        /// once unless the table is cleared first.
        /// </summary>
        public static void FillAllManholeParts()
        {
            AllManholeParts.Add("PT2", Translation.Txt("TORLATIX.App.WinCan.VX.ManholeWizardDialog", "ManholeWizardDialog.PartPT2", "Part 2", new object[0]));
            AllManholeParts.Add("PT4", Translation.Txt("TORLATIX.App.WinCan.VX.ManholeWizardDialog", "ManholeWizardDialog.PartPT4", "Part 4", new object[0]));
            AllManholeParts.Add("PT3", Translation.Txt("TORLATIX.App.WinCan.VX.ManholeWizardDialog", "ManholeWizardDialog.PartPT3", "Part 3", new object[0]));
            AllManholeParts.Add("PT7", Translation.Txt("TORLATIX.App.WinCan.VX.ManholeWizardDialog", "ManholeWizardDialog.PartPT7", "Part 7", new object[0]));
            AllManholeParts.Add("PT8", Translation.Txt("TORLATIX.App.WinCan.VX.ManholeWizardDialog", "ManholeWizardDialog.PartPT8", "Part 8", new object[0]));
            AllManholeParts.Add("PT6", Translation.Txt("TORLATIX.App.WinCan.VX.ManholeWizardDialog", "ManholeWizardDialog.PartPT6", "Part 6", new object[0]));
            AllManholeParts.Add("PT5", Translation.Txt("TORLATIX.App.WinCan.VX.ManholeWizardDialog", "ManholeWizardDialog.PartPT5", "Part 5", new object[0]));
            AllManholeParts.Add("PT1", Translation.Txt("TORLATIX.App.WinCan.VX.ManholeWizardDialog", "ManholeWizardDialog.PartPT1", "Part 1", new object[0]));
        }
        #endregion

        #region constructor: ManholeWizardDialog()
        public ManholeWizardDialog()
        {
            // Must be set before Initialize runs, because the 3D control and every grid container
            // created there receive this project.
            m_WCProject = WCProject.CurrentProject;

            m_Template = null;
            m_EditNODE = null;
            m_EditNODINSP = null;

            m_NodeForm = null;
            m_GridContainers = null;
            m_ManholePartKeys = null;
            m_GridNODE = null;
            m_GridNODINSP = null;
            m_GridNODPARTS = null;
            m_GridNODENTRIES = null;
            m_InOutlets = null;
            m_Parts = null;
            manhole3DControl = null;

            components = null;

            Initialize();
        }
        #endregion

        #region Member functions
        /// <summary>
        /// Funktionen, die dem Fenster zugehörig sind.
        /// </summary>
        #region initialize
        private void Initialize()
        {
            InitializeComponent();

            // In the designer only the control tree is built; the grids, the 3D view and the
            // handlers are created at run time only.
            if (!DesignMode)
            {
                // Clears the designer's OK and Cancel captions, so the buttons show only the
                // images loaded from the resources.
                cmdOk.Text = "";
                cmdCancel.Text = "";

                // The designer creates cmdOk disabled; enabling it here lets OK be clicked at any
                // time.
                cmdOk.Enabled = true;
                cmdCancel.Enabled = true;

                AcceptButton = null;

                Icon = Super.TheMainForm.Icon;

                // The designer gives both buttons a DialogResult, which closes a modally shown
                // form on click. Setting None instead lets cmdOk_Click validate first and set
                // DialogResult itself.
                cmdOk.DialogResult = DialogResult.None;
                cmdCancel.DialogResult = DialogResult.None;

                //3D
                manhole3DControl = new Manhole3DControl(this);
                // The 3D control gets the same project that the grids use.
                manhole3DControl.m_WCProject = m_WCProject;

                // The viewport is unlocked before PanelFor3D.CreateViewportLayout places it in
                // panelPreviewSummary; the layout returned by that call replaces the local one and
                // is what the 3D control draws into.
                manhole3DViewport = new WCViewportLayout();
                manhole3DViewport.Unlock("EYESHOT-LICENSE-KEY-PLACEHOLDER");
                manhole3DViewport = PanelFor3D.CreateViewportLayout(manhole3DViewport, panelPreviewSummary);

                manhole3DControl.SetViewportLayout(manhole3DViewport);

                // These collections must exist before InitializeGrids runs, because
                // RegisterGridContainer adds to m_GridContainers and later code iterates m_Parts
                // and m_InOutlets.
                m_InOutlets = new List<GridContainer>();
                m_Parts = new List<GridContainer>();

                m_GridContainers = new Dictionary<Type, GridContainer>();
                m_ManholePartKeys = new Dictionary<string, Guid>();

                m_NodeForm = (NodeForm)(object)WCProject.CurrentProject.NodeForm;

                // Texts come first, then the grids; the tab-change handler is attached last, once
                // the part list grid it moves exists.
                InitializeLanguage();

                InitializeGrids();

                InitializeEventHandlers();
            }
        }
        #endregion

        #region initialize language
        private void InitializeLanguage()
        {
            // The window title is the translated pattern with the application version filled in at
            // {0}.
            Text = String.Format(Translation.Txt("TORLATIX.App.WinCan.VX.ManholeWizardDialog", "ManholeWizardDialog.Formtitle", "Manhole wizard - {0}", new object[0]), TORLATIX.WinCan.Common.Application.Version);

            tabPageHeaderData.Tab.Text = Translation.Txt("TORLATIX.App.WinCan.VX.ManholeWizardDialog", "ManholeWizardDialog.tabPageHeaderData", "Header data", new object[0]);
            tabPagePartsInOutlets.Tab.Text = Translation.Txt("TORLATIX.App.WinCan.VX.ManholeWizardDialog", "ManholeWizardDialog.tabPagePartsInOutlets", "Parts and in-/outlets", new object[0]);
            groupBoxManholePartsPIO.Text = Translation.Txt("TORLATIX.App.WinCan.VX.ManholeWizardDialog", "ManholeWizardDialog.groupBoxManholePartsPIO", "Manhole parts", new object[0]);
            groupBoxInOutletsPIO.Text = Translation.Txt("TORLATIX.App.WinCan.VX.ManholeWizardDialog", "ManholeWizardDialog.groupBoxInOutletsPIO", "In-/outlets", new object[0]);
        }
        #endregion

        #region initialize event handlers
        private void InitializeEventHandlers()
        {
            // Dispose removes exactly these handlers again.
            cmdOk.Click += cmdOk_Click;
            cmdCancel.Click += cmdCancel_Click;
            // Form-level key handling works because InitializeComponent sets KeyPreview, so keys
            // reach the form before they reach the focused grid.
            KeyDown += ManholeWizardDialog_KeyDown;

            // Selecting a part tab moves the part list grid to that part (see
            // ManholePartSelectionChanged).
            tabControlManholeParts2PIO.SelectedTabChanged += ManholePartSelectionChanged;
        }
        #endregion

        #region initialize grids
        private void InitializeGrids()
        {
            // Left header panel shows the single NODE record, with WIZARD_NODE_EDIT as its edit
            // view.
            m_GridNODE = AddNewGridContainer(panelHeaderData1, true);
            m_GridNODE.ContainerGridMode = GridContainer.GridMode.SwitchListEdit;
            // NODE is the only grid here given null as the third argument of SetDataSourceType;
            // the other three pass typeof(NODE).
            m_GridNODE.SetDataSourceType(typeof(NODE), "WIZARD_NODE_LIST", null, false);
            m_GridNODE.ProgViewEditName = "WIZARD_NODE_EDIT";
            m_GridNODE.ProgViewListName = "WIZARD_NODE_LIST";
            m_GridNODE.BlinkingHeadersEnabled = true;

            // Right header panel shows the NODINSP record; its list view and edit view use the
            // same name.
            m_GridNODINSP = AddNewGridContainer(panelHeaderData2, true);
            m_GridNODINSP.ContainerGridMode = GridContainer.GridMode.SwitchListEdit;
            m_GridNODINSP.SetDataSourceType(typeof(NODINSP), "NODE_INSP_LIST", typeof(NODE), false);
            m_GridNODINSP.ProgViewEditName = "WIZARD_NODE_INSP_LIST";
            m_GridNODINSP.ProgViewListName = "WIZARD_NODE_INSP_LIST";
            m_GridNODINSP.BlinkingHeadersEnabled = true;

            // Part list grid, registered under typeof(NODPART) so that ShowManhole can find it
            // through GetGridContainer.
            m_GridNODPARTS = AddNewGridContainer(panelManholeParts1PIO, true);
            m_GridNODPARTS.ContainerGridMode = GridContainer.GridMode.SwitchListEdit;
            m_GridNODPARTS.SetDataSourceType(typeof(NODPART), "NODE_PART_LIST", typeof(NODE), false);
            m_GridNODPARTS.ProgViewEditName = "WIZARD_NODE_PART_LIST";
            m_GridNODPARTS.ProgViewListName = "WIZARD_NODE_PART_LIST";
            m_GridNODPARTS.WizardMode = true;
            // RegisterGridContainer uses Dictionary.Add, so each type can be registered only once;
            // a second NODPART registration would throw.
            RegisterGridContainer(typeof(NODPART), m_GridNODPARTS);

            // In-/outlet list grid, registered under typeof(NODENTRY) in the same way as the part
            // list.
            m_GridNODENTRIES = AddNewGridContainer(panelInOutlets1PIO, true);
            m_GridNODENTRIES.ContainerGridMode = GridContainer.GridMode.SwitchListEdit;
            m_GridNODENTRIES.SetDataSourceType(typeof(NODENTRY), "WIZARD_NODE_ENTRY_LIST", typeof(NODE), false);
            m_GridNODENTRIES.ProgViewEditName = "WIZARD_NODE_ENTRY_LIST";
            m_GridNODENTRIES.ProgViewListName = "WIZARD_NODE_ENTRY_LIST";
            m_GridNODENTRIES.WizardMode = true;
            RegisterGridContainer(typeof(NODENTRY), m_GridNODENTRIES);
        }
        #endregion

        #region dispose()
        /// <summary>
        /// Guard that lets the cleanup below run at most once, even when Dispose is called
        /// repeatedly.
        /// </summary>
        private bool IsDisposed_ManholeWizardDialog = false;

        protected override void Dispose(bool disposing)
        {
            if (this.IsDisposed_ManholeWizardDialog)
                return;

            this.IsDisposed_ManholeWizardDialog = true;

            // Managed cleanup runs only when disposing is true; base.Dispose runs in both cases.
            if (disposing)
            {
                // Detaches the handlers attached in InitializeEventHandlers.
                cmdOk.Click -= cmdOk_Click;
                cmdCancel.Click -= cmdCancel_Click;
                KeyDown -= ManholeWizardDialog_KeyDown;

                tabControlManholeParts2PIO.SelectedTabChanged -= ManholePartSelectionChanged;

                //3D
                if (manhole3DViewport != null) manhole3DViewport.Dispose();
                // The viewport is null-checked, but manhole3DControl is disposed unconditionally,
                // so Initialize must have created it.
                manhole3DControl.Dispose();

                // Unhooks the four grid handlers from every per-entry and per-part container
                // before the lists are emptied.
                foreach (GridContainer grid in m_InOutlets)
                {
                    GridContainer _with4 = grid;
                    this.GridRemoveEventHandlers(_with4);
                }
                m_InOutlets.Clear();

                foreach (GridContainer grid in m_Parts)
                {
                    GridContainer _with5 = grid;
                    this.GridRemoveEventHandlers(_with5);
                }
                m_Parts.Clear();

                // Clearing the lookups drops the references to the registered list grids and to
                // the part keys.
                m_GridContainers.Clear();
                m_ManholePartKeys.Clear();

                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Event handling functions
        /// <summary>
        /// Funktionen, werden beim Klick auf den Abbrctbutton ausgeführt.
        /// </summary>
        private void cmdCancel_Click(System.Object sender, System.EventArgs e)
        {
            // Closes without calling ExecuteSave on any grid.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Funktionen, werden beim Klick auf den OKbutton ausgeführt.
        /// </summary>
        private void cmdOk_Click(System.Object sender, System.EventArgs e)
        {
            // Nothing is saved unless checkSaveAndClose passes; if it fails, the dialog stays
            // open.
            if (checkSaveAndClose())
            {
                GridContainer grid;

                //setze CanAdjustRecords auf true, da sonst eine Ausnahme 
                //geworfen wird, wenn Schachtteile/Anschlüsse ohne neuen 
                //Schachtsatz gespeichert werden
                m_GridNODE.ExecuteSave(true, true);

                // After the NODE save, the inspection grid is saved, then every part grid and
                // every in-/outlet grid in turn, each with false as the second argument, unlike
                // the NODE save.
                m_GridNODINSP.ExecuteSave(true, false);

                foreach (GridContainer _grid in m_Parts)
                {
                    grid = _grid;
                    grid.ExecuteSave(true, false);
                }

                foreach (GridContainer _grid in m_InOutlets)
                {
                    grid = _grid;
                    grid.ExecuteSave(true, false);
                }

                foreach (GridContainer _grid in m_InOutlets)
                {
                    grid = _grid;
                    grid.ExecuteSave(true, false);
                }

                // DialogResult is set only here, after all the saves, because Initialize cleared
                // the buttons' own DialogResult.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Returns whether the dialog may save and close. The configuration flag
        /// DONT_CHECK_WIZARD_ENTRIES skips every check. Otherwise the inspection's INS_KTYP1 value
        /// picks one of two paths: for the six listed codes a required-field check decides alone,
        /// and for any other value each grid's own record validation runs in turn.
        /// </summary>
        private bool checkSaveAndClose()
        {
            bool ret = false;
            if (TORLATIX.WinCan.Common.Application.Configuration.GetFirstCommonBool("DONT_CHECK_WIZARD_ENTRIES", false))
            {
                return true;
            }
            else
            {
                // Reads the first row of the inspection edit grid, so EditNode must have bound a
                // record there. The value is upper-cased, so the comparison ignores case, and a
                // null value matches none of the codes and falls through to the grid validation
                // below.
                string strBS = Convert.ToString(m_GridNODINSP.GridEdit.Rows[0].Cells["INS_KTYP1"].Value).ToUpper();
                if (strBS == "VU" || strBS == "VL" || strBS == "OF" || strBS == "UK" || strBS == "GU" || strBS == "EB")
                {
                    /* Bei Vollstaendiger Schachtuntersuchung muessen einige Felder ausgefuellt werden */
                    ret = true;
                    // Any NODE cell that is null or DBNull and whose key
                    // WizardExtensions.ContainsUpper matches against the listed names makes the
                    // check fail; cells that hold a value are skipped at once.
                    foreach (UltraGridCell c in m_GridNODE.GridEdit.Rows[0].Cells)
                    {
                        if (c.Value != null && c.Value != DBNull.Value) continue;
                        string fieldName = c.Column.Key.ToUpper();
                        if (WizardExtensions.ContainsUpper(fieldName, "NOD_PK", "OBJ_INTNO", "OBJ_EXTNO", "OBJ_X", "OBJ_Y"))
                        {
                            ret = false;
                            break;
                        }
                    }
                    // Same check on the inspection row, with its own list of required names; the
                    // first empty match stops the loop.
                    foreach (UltraGridCell c in m_GridNODINSP.GridEdit.Rows[0].Cells)
                    {
                        if (c.Value != null && c.Value != DBNull.Value) continue;
                        string fieldName = c.Column.Key.ToUpper();
                        if (WizardExtensions.ContainsUpper(fieldName, "INS_SUBO1", "INS_SMELL", "INS_DatEdit", "INS_NameEdit"))
                        {
                            ret = false;
                            break;
                        }
                    }
                    // One message covers both grids and does not name the empty field.
                    if (!ret)
                    {
                        MessageBox.Show(Translation.Txt("TORLATIX.App.WinCan.VX.ManholeWizardDialog", "ManholeWizardDialog.messageInvalidData01", "ManholeWizardDialog.messageInvalidData01", new object[0]), TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    // For these codes the method returns here, so ValidateGridContainerEntries is
                    // never run on any grid in this path.
                    return ret;
                }
            }

            //Prüfung Schachtsatz
            int tabIndx = 0;
            // Second path: the header grids are checked with tab index 0 (header data), and the
            // first failure ends the method, leaving that tab selected and its headers blinking.
            if (!ValidateGridContainerEntries(m_GridNODE, tabIndx)) return false;

            tabIndx = 0;
            if (!ValidateGridContainerEntries(m_GridNODINSP, tabIndx)) return false;

            //Prüfung Datenzeilen der Teile, Anschlüsse
            foreach (GridContainer _grid in m_Parts)
            {
                // Parts and in-/outlets sit on summary tab 1, so a failure there switches to that
                // tab and to the failing item's own tab.
                tabIndx = 1;
                if (!ValidateGridContainerEntries(_grid, tabIndx)) return false;
            }

            foreach (GridContainer _grid in m_InOutlets)
            {
                tabIndx = 1;
                if (!ValidateGridContainerEntries(_grid, tabIndx)) return false;
            }

            return true;
        }

        /// <summary>
        /// Ctrl+1 and Ctrl+2, on the main row or the numeric keypad, select the header tab and the
        /// parts tab; plain Escape acts like Cancel. Any extra modifier, for example Ctrl+Shift+1,
        /// matches none of the branches.
        /// </summary>
        private void ManholeWizardDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && !e.Alt && !e.Shift && (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1))
            {
                tabControlSummary.SelectedTab = tabControlSummary.Tabs[0];
            }
            else if (e.Control && !e.Alt && !e.Shift && (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2))
            {
                tabControlSummary.SelectedTab = tabControlSummary.Tabs[1];
            }
            else if (!e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.Escape)
            {
                cmdCancel_Click(cmdCancel, new EventArgs());
            }
        }

        /// <summary>
        /// Shows a wait cursor while a grid changes record; it never cancels the change.
        /// </summary>
        private void Grid_BeforeRecordChange(object record, out bool cancelBeforeRowChange)
        {
            cancelBeforeRowChange = false;

            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// After a grid moves to a record, shows that record in the tabs and in the 3D view; a null
        /// record is ignored.
        /// </summary>
        private void Grid_AfterRecordChange(object record, out bool cancelBeforeRowChange)
        {
            cancelBeforeRowChange = false;

            if (record == null) return;

            ShowGridContainer(record);
        }

        /// <summary>
        /// Brings a part or an in-/outlet into view. If showOnManhole3D is set, it makes the record
        /// the project's current object and highlights it in 3D by primary key; then it selects the
        /// record's tab. Part tabs are found by NOP_Type and entry tabs by NOE_PK as text, the keys
        /// EditNode gave them. Records of any other type do nothing.
        /// </summary>
        private void ShowGridContainer(object record, bool showOnManhole3D = true)
        {
            Type type = record.GetType();
            if (type.Equals(typeof(NODPART)))
            {
                NODPART nodPart = (NODPART)record;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                if (showOnManhole3D)
                {
                    m_WCProject.SetCurrentObject((EntityObject)record, false);
                    manhole3DControl.SelectEntity(nodPart.NOP_PK);
                }

                // A part without a type, or whose type has no tab, leaves the selected part tab
                // unchanged.
                if (nodPart.NOP_Type != null)
                    if (tabControlManholeParts2PIO.Tabs.Exists(nodPart.NOP_Type))
                        tabControlManholeParts2PIO.SelectedTab = tabControlManholeParts2PIO.Tabs[nodPart.NOP_Type];

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            else if (type.Equals(typeof(NODENTRY)))
            {
                NODENTRY nodEntry = (NODENTRY)record;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                if (showOnManhole3D)
                {
                    m_WCProject.SetCurrentObject((EntityObject)record, false);
                    manhole3DControl.SelectEntity(nodEntry.NOE_PK);
                }

                if (tabControlInOutlets2PIO.Tabs.Exists(nodEntry.NOE_PK.ToString()))
                    tabControlInOutlets2PIO.SelectedTab = tabControlInOutlets2PIO.Tabs[nodEntry.NOE_PK.ToString()];

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Runs after a grid function and does nothing when no function is set or ShouldUpdate is
        /// false. Otherwise it refreshes the list grid for the sender's data type and rebuilds the
        /// 3D manhole from m_EditNODE, so EditNode must have run.
        /// </summary>
        private void Grid_FunctionCall(object sender, Functions.FunctionCallEventArgs e)
        {
            if (e.Function == null) return;
            if (!e.ShouldUpdate) return;

            GridContainer container = (GridContainer)sender;
            System.Type type = container.CurrentDataType;
            if (type.Equals(typeof(NODENTRY)))
            {
                m_GridNODENTRIES.RefreshData();
            }
            else if (type.Equals(typeof(NODPART)))
            {
                m_GridNODPARTS.RefreshData();
            }

            GraphAddSingleCurrentMainObject();
            ShowManhole(m_EditNODE.OBJ_PK);
        }

        /// <summary>
        /// Looks up the tab key to find a NOP_PK; tabs with no entry in m_ManholePartKeys leave the
        /// part list unchanged.
        /// </summary>
        private void ManholePartSelectionChanged(object sender, SelectedTabChangedEventArgs e)
        {
            Guid guid;
            if (m_ManholePartKeys.TryGetValue(e.Tab.Key, out guid))
                m_GridNODPARTS.SetCurrentRecord(guid, false);
        }

        /// <summary>
        /// Loads a manhole into the dialog. For an existing manhole (isNew false), a tab and an
        /// edit grid are built for each stored part and in-/outlet; for a new one they are created
        /// from CurrentPreset, which must be set first. Then the header grids are bound to node and
        /// nodInsp, the list grids to all child rows, and the 3D view is drawn. Child rows come
        /// from the project's current NODE (see QueryDataForGrid), not from the node argument.
        /// </summary>
        public void EditNode(NODE node, NODINSP nodInsp, SYSTPL template, bool isNew = false)
        {
            m_Template = template;
            m_EditNODE = node;
            m_EditNODINSP = nodInsp;

            // Layout is suspended while the tabs and grids are added, and resumed before the 3D
            // drawing at the end.
            this.SuspendLayout();

            // The template is applied to the four fixed grids here; the per-item grids get it in
            // CreatePartContainer and CreateEntryContainer.
            m_GridNODE.ChangeTemplate(template);
            m_GridNODENTRIES.ChangeTemplate(template);
            m_GridNODINSP.ChangeTemplate(template);
            m_GridNODPARTS.ChangeTemplate(template);

            if (!isNew)
            {
                m_ManholePartKeys.Clear();
                m_Parts.Clear();

                // Only parts whose NOP_Deleted is null are returned.
                EntityObject[] dataReocrds = QueryDataForGrid(m_GridNODPARTS);
                for (int i = 0; i < dataReocrds.Length; i++)
                {
                    NODPART nodPart = (NODPART)dataReocrds[i];
                    // Part tabs are keyed by NOP_Type, so a part without a type gets no tab.
                    if (nodPart.NOP_Type == null) continue;
                    string partKey = nodPart.NOP_Type;
                    string partName;
                    // partName stays null when the code is missing from AllManholeParts, which
                    // gives a tab with no text.
                    AllManholeParts.TryGetValue(partKey, out partName);
                    Panel thepanel = new Panel();
                    GridContainer grid = CreatePartContainer(template, partKey, thepanel);
                    // Each part grid is bound to its single record.
                    grid.SetDataSource(nodPart);
                    m_Parts.Add(grid);
                    UltraTab newTab = new UltraTab();
                    UltraTabPageControl newTabPage = new UltraTabPageControl();
                    newTabPage.Controls.Add(thepanel);
                    thepanel.Dock = DockStyle.Fill;
                    tabControlManholeParts2PIO.Tabs.Add(newTab);
                    newTab.Key = partKey;
                    newTab.TabPage = newTabPage;
                    newTab.Text = partName;
                    tabControlManholeParts2PIO.Controls.Add(newTabPage);
                    // Dictionary.Add throws ArgumentException if two parts share a NOP_Type, so
                    // each part code can occur at most once per manhole.
                    m_ManholePartKeys.Add(nodPart.NOP_Type, nodPart.NOP_PK);
                }
            }
            else
            {
                m_ManholePartKeys.Clear();
                m_Parts.Clear();

                // New manhole: one part is created for each code the preset lists; for example, a
                // preset listing PT1 and PT3 gives two tabs keyed PT1 and PT3.
                List<string> allParts = CurrentPreset.GetAllParts();
                for (int i = 0; i < allParts.Count; i++)
                {
                    string partKey = allParts[i];
                    string partName;
                    AllManholeParts.TryGetValue(partKey, out partName);

                    Panel thepanel = new Panel();
                    GridContainer grid = CreatePartContainer(template, partKey, thepanel);
                    // The grid is bound to the current node's part rows before ExecuteNew. The new
                    // record in m_TheNewRecord then gets the part code and replaces that binding
                    // as the grid's single record.
                    grid.SetDataSource(QueryDataForGrid(grid));
                    grid.ExecuteNew();
                    ((NODPART)grid.m_TheNewRecord).NOP_Type = partKey;
                    grid.SetDataSource(grid.m_TheNewRecord);
                    m_Parts.Add(grid);
                    UltraTab newTab = new UltraTab();
                    UltraTabPageControl newTabPage = new UltraTabPageControl();
                    newTabPage.Controls.Add(thepanel);
                    thepanel.Dock = DockStyle.Fill;
                    tabControlManholeParts2PIO.Tabs.Add(newTab);
                    newTab.Key = partKey;
                    newTab.TabPage = newTabPage;
                    newTab.Text = partName;
                    tabControlManholeParts2PIO.Controls.Add(newTabPage);
                    // The key map stores the new record's NOP_PK, which selecting the tab uses
                    // later.
                    m_ManholePartKeys.Add(partKey, ((NODPART)grid.m_TheNewRecord).NOP_PK);
                }

                // Defaults for a new manhole. OBJ_DepthToInvert must be set before the entry
                // loops, which derive each entry's NOE_Drop from it (7 - 1 = 6).
                m_EditNODE.OBJ_DepthToInvert = 7M;
                m_EditNODE.OBJ_Size1 = 3M;
            }

            if (!isNew)
            {
                m_InOutlets.Clear();

                EntityObject[] dataReocrds = QueryDataForGrid(m_GridNODENTRIES);
                // Each stored, non-deleted entry gets a tab whose key and text are its NOE_PK as a
                // string.
                if (dataReocrds.Length > 0)
                {
                    for (int i = 0; i < dataReocrds.Length; i++)
                    {
                        Panel thepanel = new Panel();
                        GridContainer grid = CreateEntryContainer(template, thepanel);
                        grid.SetDataSource(dataReocrds[i]);
                        m_InOutlets.Add(grid);
                        UltraTab newTab = new UltraTab();
                        UltraTabPageControl newTabPage = new UltraTabPageControl();
                        newTabPage.Controls.Add(thepanel);
                        thepanel.Dock = DockStyle.Fill;
                        tabControlInOutlets2PIO.Tabs.Add(newTab);
                        newTab.Key = ((NODENTRY)dataReocrds[i]).NOE_PK.ToString();
                        newTab.TabPage = newTabPage;
                        newTab.Text = newTab.Key;
                        tabControlInOutlets2PIO.Controls.Add(newTabPage);
                    }
                }
            }
            else
            {
                m_InOutlets.Clear();

                // New manhole: the entries are spread around a 12-position clock. With n = inlets
                // + outlets, the first maxInd entries step by ceil(12/n) and the rest by
                // floor(12/n). Example n = 8: the steps are 2 and 1, maxInd = 4, and the positions
                // are 0, 2, 4, 6, 8, 9, 10, 11.
                int num_of_inout = CurrentPreset.NumberOfInlets + CurrentPreset.NumberOfOutlets;
                if (num_of_inout > 0)
                {
                    // dExact is 12/n for any positive n; for example, n = 5 gives 2.4, so the two
                    // steps are 3 and 2.
                    double dExact = (double)(12 / (double)num_of_inout > 0 ? 12 / (double)num_of_inout : 1);
                    int angle_up_to_11 = (int)Math.Ceiling(dExact);
                    int angle_from_12 = (int)Math.Floor(dExact);
                    // maxInd is 12 - n while n < 12. From n = 12 on it becomes n + 1, above every
                    // index, so every entry steps by ceil(12/n); for example, n = 14 gives
                    // ceil(0.857) = 1 and positions 0 to 13.
                    int maxInd_using_12_divide_by_inout = 12 - num_of_inout > 0 ? 12 - num_of_inout : num_of_inout + 1;

                    // Inlets take indices 0 to inlets - 1 and the type code ZUL.
                    for (int i = 0; i < CurrentPreset.NumberOfInlets; i++)
                    {
                        Panel thepanel = new Panel();
                        GridContainer grid = CreateEntryContainer(template, thepanel);
                        grid.SetDataSource(QueryDataForGrid(grid));
                        grid.ExecuteNew();
                        ((NODENTRY)grid.m_TheNewRecord).NOE_Type = "ZUL";
                        ((NODENTRY)grid.m_TheNewRecord).NOE_Drop = m_EditNODE.OBJ_DepthToInvert - 1M;
                        // Example n = 5 (maxInd 7): every index is below 7, so the positions are
                        // 0, 3, 6, 9, 12.
                        if (i < maxInd_using_12_divide_by_inout)
                            ((NODENTRY)grid.m_TheNewRecord).NOE_ClockPosition = i * angle_up_to_11;
                        else
                        {
                            ((NODENTRY)grid.m_TheNewRecord).NOE_ClockPosition = maxInd_using_12_divide_by_inout * angle_up_to_11 + (i - maxInd_using_12_divide_by_inout) * angle_from_12;
                        }
                        // From index 12 on, the drop is lowered by a further 1, giving 7 - 1 - 1 =
                        // 5 for a new manhole.
                        if (i > 11)
                            ((NODENTRY)grid.m_TheNewRecord).NOE_Drop = ((NODENTRY)grid.m_TheNewRecord).NOE_Drop - 1M;
                        grid.SetDataSource(grid.m_TheNewRecord);
                        m_InOutlets.Add(grid);
                        UltraTab newTab = new UltraTab();
                        UltraTabPageControl newTabPage = new UltraTabPageControl();
                        newTabPage.Controls.Add(thepanel);
                        thepanel.Dock = DockStyle.Fill;
                        tabControlInOutlets2PIO.Tabs.Add(newTab);
                        newTab.Key = ((NODENTRY)grid.m_TheNewRecord).NOE_PK.ToString();
                        newTab.TabPage = newTabPage;
                        newTab.Text = newTab.Key;
                        tabControlInOutlets2PIO.Controls.Add(newTabPage);
                    }

                    // Outlets continue the same index sequence after the inlets, so clock
                    // positions keep advancing across both groups; they get the type code AUS.
                    for (int i = CurrentPreset.NumberOfInlets; i < num_of_inout; i++)
                    {
                        Panel thepanel = new Panel();
                        GridContainer grid = CreateEntryContainer(template, thepanel);
                        grid.SetDataSource(QueryDataForGrid(grid));
                        grid.ExecuteNew();
                        ((NODENTRY)grid.m_TheNewRecord).NOE_Type = "AUS";
                        ((NODENTRY)grid.m_TheNewRecord).NOE_Drop = m_EditNODE.OBJ_DepthToInvert - 1M;
                        if (i < maxInd_using_12_divide_by_inout)
                            ((NODENTRY)grid.m_TheNewRecord).NOE_ClockPosition = i * angle_up_to_11;
                        else
                        {
                            ((NODENTRY)grid.m_TheNewRecord).NOE_ClockPosition = maxInd_using_12_divide_by_inout * angle_up_to_11 + (i - maxInd_using_12_divide_by_inout) * angle_from_12;
                        }
                        if (i > 11)
                            ((NODENTRY)grid.m_TheNewRecord).NOE_Drop = ((NODENTRY)grid.m_TheNewRecord).NOE_Drop - 1M;
                        grid.SetDataSource(grid.m_TheNewRecord);
                        m_InOutlets.Add(grid);
                        UltraTab newTab = new UltraTab();
                        UltraTabPageControl newTabPage = new UltraTabPageControl();
                        newTabPage.Controls.Add(thepanel);
                        thepanel.Dock = DockStyle.Fill;
                        tabControlInOutlets2PIO.Tabs.Add(newTab);
                        newTab.Key = ((NODENTRY)grid.m_TheNewRecord).NOE_PK.ToString();
                        newTab.TabPage = newTabPage;
                        newTab.Text = newTab.Key;
                        tabControlInOutlets2PIO.Controls.Add(newTabPage);
                    }
                }
            }

            // The header grids are bound after all tabs exist, and each shows one record.
            m_GridNODE.SetDataSource(m_EditNODE);
            m_GridNODINSP.SetDataSource(m_EditNODINSP);

            // The list grids show every non-deleted part and entry of the current node and are
            // switched to list-only mode.
            m_GridNODENTRIES.SetDataSource(QueryDataForGrid(m_GridNODENTRIES));
            m_GridNODENTRIES.ListOnly = true;
            m_GridNODPARTS.SetDataSource(QueryDataForGrid(m_GridNODPARTS));
            m_GridNODPARTS.ListOnly = true;

            if (tabControlManholeParts2PIO.Tabs.Count > 0) tabControlManholeParts2PIO.SelectedTab = tabControlManholeParts2PIO.Tabs[0];
            if (tabControlInOutlets2PIO.Tabs.Count > 0) tabControlInOutlets2PIO.SelectedTab = tabControlInOutlets2PIO.Tabs[0];

            this.ResumeLayout();
            this.Refresh();

            // 3D drawing comes last: AddSingleManhole with the node, then ShowManhole with the
            // part and entry lists.
            GraphAddSingleCurrentMainObject();
            ShowManhole(m_EditNODE.OBJ_PK);
        }

        /// <summary>
        /// Preset read only when EditNode creates a new manhole: it supplies the part codes and the
        /// inlet and outlet counts.
        /// </summary>
        public LOGIC.ManholePreset CurrentPreset { get; set; }

        /// <summary>
        /// Handler for a grid's refresh request. The type argument is not used; the grid's own
        /// CurrentDataType decides the query.
        /// </summary>
        private EntityObject[] Grid_RequestRefreshData(GridContainer container, Type type)
        {
            return QueryDataForGrid(container);
        }

        /// <summary>
        /// Returns the non-deleted child rows for a grid's data type. NODINSP, NODBLDG, NODPART and
        /// NODENTRY rows come from the project's current NODE; NODSTAT and NODOBS rows come from
        /// its current NODINSP, ordered by sort order. Each collection is loaded when it is not yet
        /// loaded. NODE and any other type return null.
        /// </summary>
        private EntityObject[] QueryDataForGrid(GridContainer container)
        {
            EntityObject[] theReturn = null;

            Type type = container.CurrentDataType;
            if (type.Equals(typeof(NODE)))
            {
            }
            else
            {
                NODE nod;
                EntityObject[] data;

                if (type.Equals(typeof(NODINSP)))
                {
                    nod = (NODE)m_WCProject.GetCurrentObject(typeof(NODE), false);
                    if (!nod.NODINSP.IsLoaded) nod.NODINSP.Load();
                    // A row is included only when its Deleted field is null; rows with a deletion
                    // value are left out.
                    data = nod.NODINSP.Where(item => item.INS_Deleted.Equals(null)).ToArray<EntityObject>();
                    theReturn = data;
                }
                else if (type.Equals(typeof(NODBLDG)))
                {
                    nod = (NODE)m_WCProject.GetCurrentObject(typeof(NODE), false);
                    if (!nod.NODBLDG.IsLoaded) nod.NODBLDG.Load();
                    data = nod.NODBLDG.Where(item => item.NOB_Deleted.Equals(null)).ToArray<EntityObject>();
                    theReturn = data;
                }
                else if (type.Equals(typeof(NODPART)))
                {
                    nod = (NODE)m_WCProject.GetCurrentObject(typeof(NODE), false);
                    if (!nod.NODPART.IsLoaded) nod.NODPART.Load();
                    data = nod.NODPART.Where(item => item.NOP_Deleted.Equals(null)).ToArray<EntityObject>();
                    theReturn = data;
                }
                else if (type.Equals(typeof(NODENTRY)))
                {
                    nod = (NODE)m_WCProject.GetCurrentObject(typeof(NODE), false);
                    if (!nod.NODENTRY.IsLoaded) nod.NODENTRY.Load();
                    data = nod.NODENTRY.Where(item => item.NOE_Deleted.Equals(null)).ToArray<EntityObject>();
                    theReturn = data;
                }
                else
                {
                    NODINSP nodInsp;
                    if (type.Equals(typeof(NODSTAT)))
                    {
                        nodInsp = (NODINSP)m_WCProject.GetCurrentObject(typeof(NODINSP), false);
                        if (!nodInsp.NODSTAT.IsLoaded) nodInsp.NODSTAT.Load();
                        data = nodInsp.NODSTAT.Where(item => item.STA_Deleted.Equals(null)).OrderBy(item => item.STA_SortOrder).ToArray<EntityObject>();
                        theReturn = data;
                    }
                    else if (type.Equals(typeof(NODOBS)))
                    {
                        nodInsp = (NODINSP)m_WCProject.GetCurrentObject(typeof(NODINSP), false);
                        if (!nodInsp.NODOBS.IsLoaded) nodInsp.NODOBS.Load();
                        data = nodInsp.NODOBS.Where(item => item.OBS_Deleted.Equals(null)).OrderBy(item => item.OBS_SortOrder).ToArray<EntityObject>();
                        theReturn = data;
                    }
                }
            }
            return theReturn;
        }

        /// <summary>
        /// Adds a grid for a data type; Dictionary.Add throws on a type that is already registered.
        /// </summary>
        public void RegisterGridContainer(Type type, GridContainer grid)
        {
            m_GridContainers.Add(type, grid);
        }

        /// <summary>
        /// Returns the grid registered for a type, or null when none is registered.
        /// </summary>
        public GridContainer GetGridContainer(Type dataType)
        {
            GridContainer grid;
            if (m_GridContainers.TryGetValue(dataType, out grid))
            {
                return grid;
            }

            return null;
        }

        /// <summary>
        /// Validates a grid's edit record. On failure it switches the summary tab to tabIndx. For
        /// tab 1 it also shows the failing part or entry in its tab and, for an entry, moves the
        /// entry list to it; then it blinks the grid's headers. A null grid counts as invalid.
        /// </summary>
        private bool ValidateGridContainerEntries(GridContainer cont, int tabIndx)
        {
            if (cont != null)
            {
                bool ret = cont.ValidateEditRecord(null, false);
                if (!ret)
                {
                    tabControlSummary.SelectedTab = tabControlSummary.Tabs[tabIndx];
                    if (tabIndx == 1)
                    {
                        ShowGridContainer(cont.CurrentObject);
                        if (cont.CurrentDataType.Equals(typeof(NODENTRY)))
                        {
                            m_GridNODENTRIES.SetCurrentRecord(((NODENTRY)cont.CurrentObject).NOE_PK, false);
                        }
                    }

                    cont.StartBlinkHeaders();
                }

                return ret;
            }

            return false;
        }

        #endregion

        #region Additional methods
        /// <summary>
        /// Funktionen, die nicht unmittelbar von den Eventhandlern aufgerufen werden.
        /// </summary>
        /// <param name="intoContainer"></param>
        /// <param name="dockStyleFill"></param>
        /// <returns></returns>
        private GridContainer AddNewGridContainer(Control intoContainer, bool dockStyleFill = false)
        {
            // Every grid is created edit-only, added at child index 0 of its host, docked and
            // hooked to the four grid handlers. With Fill docking it takes the whole host;
            // otherwise it is a 200-pixel strip at the top.
            GridContainer newcontainer = new GridContainer();
            newcontainer.VerticalScroll.Visible = false;
            newcontainer.EditOnly = true;
            newcontainer.ListOnly = false;
            intoContainer.Controls.Add(newcontainer);
            // Child index 0 puts the grid at the front of the z-order, which WinForms docks last,
            // so a Fill-docked grid takes whatever space its docked siblings leave.
            intoContainer.Controls.SetChildIndex(newcontainer, 0);

            if (dockStyleFill)
            {
                newcontainer.Dock = DockStyle.Fill;
            }
            else
            {
                newcontainer.Dock = DockStyle.Top;
                newcontainer.Height = 200;
            }
            newcontainer.Visible = true;
            // Each grid gets the dialog's project before its handlers are attached.
            newcontainer.SetWCProject(m_WCProject);

            GridAddEventHandlers(newcontainer);

            return newcontainer;
        }

        /// <summary>
        /// Builds the edit grid for one part. Its edit view name ends in the part code in lower
        /// case; for example, PT3 gives WIZARD_NODE_PART_EDIT_pt3.
        /// </summary>
        private GridContainer CreatePartContainer(SYSTPL template, string partKey, Panel newpanel)
        {
            GridContainer Part_grid = AddNewGridContainer(newpanel, true);
            Part_grid.ContainerGridMode = GridContainer.GridMode.SwitchListEdit;
            Part_grid.SetDataSourceType(typeof(NODPART), "NODE_PART_LIST", typeof(NODE), false);
            Part_grid.ProgViewEditName = "WIZARD_NODE_PART_EDIT_" + partKey.ToLower();
            Part_grid.ProgViewListName = "WIZARD_NODE_PART_LIST";
            Part_grid.ChangeTemplate(template);
            // Hides the first column of the edit grid's band when the grid already has a row and
            // that band has columns.
            if (Part_grid.GridEdit.Rows.Count > 0)
                if (Part_grid.GridEdit.Rows[0].Band.Columns.Count > 0)
                    Part_grid.GridEdit.Rows[0].Band.Columns[0].Hidden = true;
            Part_grid.BlinkingHeadersEnabled = true;

            return Part_grid;
        }

        /// <summary>
        /// Builds the edit grid for one in-/outlet; all entries share the edit view
        /// WIZARD_NODE_ENTRY_EDIT.
        /// </summary>
        private GridContainer CreateEntryContainer(SYSTPL template, Panel newpanel)
        {
            GridContainer Entry_grid = AddNewGridContainer(newpanel, true);
            Entry_grid.ContainerGridMode = GridContainer.GridMode.SwitchListEdit;
            Entry_grid.SetDataSourceType(typeof(NODENTRY), "WIZARD_NODE_ENTRY_LIST", typeof(NODE), false);
            Entry_grid.ProgViewEditName = "WIZARD_NODE_ENTRY_EDIT";
            Entry_grid.ProgViewListName = "WIZARD_NODE_ENTRY_LIST";
            Entry_grid.EditOnly = true;
            Entry_grid.ChangeTemplate(template);
            Entry_grid.BlinkingHeadersEnabled = true;

            return Entry_grid;
        }

        /// <summary>
        /// AddNewGridContainer attaches these to every grid; Dispose removes them from the per-part
        /// and per-entry grids.
        /// </summary>
        private void GridAddEventHandlers(GridContainer grid)
        {
            grid.BeforeRecordChange += Grid_BeforeRecordChange;
            grid.AfterRecordChange += Grid_AfterRecordChange;
            grid.FunctionCall += Grid_FunctionCall;
            grid.RequestRefreshData += Grid_RequestRefreshData;
        }

        private void GridRemoveEventHandlers(GridContainer grid)
        {
            grid.BeforeRecordChange -= Grid_BeforeRecordChange;
            grid.AfterRecordChange -= Grid_AfterRecordChange;
            grid.FunctionCall -= Grid_FunctionCall;
            grid.RequestRefreshData -= Grid_RequestRefreshData;
        }

        /// <summary>
        /// Passes the list grids' current rows to the 3D control: parts as the third argument and
        /// all in-/outlets, inlets and outlets alike, as the fourth, while the inlet list stays
        /// empty.
        /// </summary>
        private void ShowManhole(Guid guid)
        {
            List<Object> manholeObjectForInlets = new List<object>();
            // GetGridContainer finds these grids because InitializeGrids registered them; for an
            // unregistered type it returns null.
            List<Object> manholeObjectForParts = GetGridContainer(typeof(NODPART)).CurrentListObjects().ToList<object>();
            List<Object> manholeObjectForOutlets = GetGridContainer(typeof(NODENTRY)).CurrentListObjects().ToList<object>();

            manhole3DControl.ShowManhole(guid, manholeObjectForInlets, manholeObjectForParts, manholeObjectForOutlets);
        }

        /// <summary>
        /// Announces the node change through MQHandler with the project key as text and the node
        /// key, reads the zero-point settings from the inspection's JOB, and adds the node to the
        /// 3D control. The inspection grid must have a current NODINSP with a JOB.
        /// </summary>
        private void GraphAddSingleCurrentMainObject()
        {
            NODE theManhole = m_EditNODE;
            MQHandler.GetInstance().NodeChanged(m_WCProject.ThisProject.PRJ_PK.ToString(), theManhole.OBJ_PK);
            JOB theJob = ((NODINSP)m_GridNODINSP.CurrentObject).JOB;
            bool zeroPointInletsBottom = ManholeDraw.ZeroPointBottom_Default(theJob.JOB_NodeEntryZeroPoint);
            bool zeroPointObservations = ManholeDraw.ZeroPointBottom_Default(theJob.JOB_NodeObsZeroPoint);

            manhole3DControl.AddSingleManhole(theManhole, zeroPointInletsBottom, zeroPointObservations);
        }
        #endregion

        #region form events

        /// <summary>
        /// Fits the 3D view to its content once the form is first shown.
        /// </summary>
        private void ManholeWizardDialog_Shown(object sender, EventArgs e)
        {
            if (manhole3DViewport != null) manhole3DViewport.ZoomFit();
        }

        #endregion

        #region designer
        private IContainer components;
        private Panel panelManholeWizard;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panelOkCancel;
        private ButtonCancel cmdCancel;
        private ButtonOK cmdOk;
        private Panel panelTopMain;
        private TableLayoutPanel layoutPanelSummary;
        private UltraGroupBox groupBoxPreviewSummary;
        /// <summary>
        /// Host panel for the 3D viewport created in Initialize.
        /// </summary>
        private Panel panelPreviewSummary;
        private Panel panelTabsSummary;
        /// <summary>
        /// Summary tabs: index 0 holds the header data, index 1 the parts and in-/outlets; Ctrl+1,
        /// Ctrl+2 and the validation select them by index.
        /// </summary>
        private UltraTabControl tabControlSummary;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage6;
        private UltraTabPageControl tabPageHeaderData;
        private Panel panelHeaderData;
        private TableLayoutPanel layoutPanelHeaderData;
        /// <summary>
        /// Left and right header panels, which host m_GridNODE and m_GridNODINSP.
        /// </summary>
        private Panel panelHeaderData1;
        private Panel panelHeaderData2;
        private UltraTabPageControl tabPagePartsInOutlets;
        private Panel panelPartsInOutlets;
        private TableLayoutPanel layoutPanelPartsInOutlets;
        private Panel panelManholePartsPIO;
        private GroupBox groupBoxManholePartsPIO;
        private TableLayoutPanel layoutPanelManholePartsPIO;
        /// <summary>
        /// The left panel holds the part list grid; the right panel holds the per-part tab control.
        /// </summary>
        private Panel panelManholeParts1PIO;
        private Panel panelManholeParts2PIO;
        private UltraTabControl tabControlManholeParts2PIO;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage7;
        private Panel panelInOutletsPIO;
        private GroupBox groupBoxInOutletsPIO;
        private TableLayoutPanel layoutPanelInOutletsPIO;
        /// <summary>
        /// The left panel holds the in-/outlet list grid; the right panel holds the per-entry tab
        /// control.
        /// </summary>
        private Panel panelInOutlets1PIO;
        private Panel panelInOutlets2PIO;
        private UltraTabPageControl ultraTabPageControl6;
        private UltraTabControl tabControlInOutlets2PIO;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;

        /// <summary>
        /// Builds the fixed control tree: the summary tab control gets two tabs keyed tabHeaderData
        /// and tabPartsInOutlets, KeyPreview is turned on, and Shown is wired to
        /// ManholeWizardDialog_Shown. Initialize overrides the button DialogResult values and the
        /// disabled OK button set here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ManholeWizardDialog));
            UltraTab ultraTabHeaderData = new UltraTab();
            UltraTab ultraTabPartsInOutlets = new UltraTab();
            this.tabPageHeaderData = new UltraTabPageControl();
            this.panelHeaderData = new Panel();
            this.layoutPanelHeaderData = new TableLayoutPanel();
            this.panelHeaderData1 = new Panel();
            this.panelHeaderData2 = new Panel();
            this.tabPagePartsInOutlets = new UltraTabPageControl();
            this.panelPartsInOutlets = new Panel();
            this.layoutPanelPartsInOutlets = new TableLayoutPanel();
            this.panelManholePartsPIO = new Panel();
            this.groupBoxManholePartsPIO = new GroupBox();
            this.layoutPanelManholePartsPIO = new TableLayoutPanel();
            this.panelManholeParts1PIO = new Panel();
            this.panelManholeParts2PIO = new Panel();
            this.tabControlManholeParts2PIO = new UltraTabControl();
            this.ultraTabSharedControlsPage7 = new UltraTabSharedControlsPage();
            this.panelInOutletsPIO = new Panel();
            this.groupBoxInOutletsPIO = new GroupBox();
            this.layoutPanelInOutletsPIO = new TableLayoutPanel();
            this.panelInOutlets1PIO = new Panel();
            this.panelInOutlets2PIO = new Panel();
            this.panelManholeWizard = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panelOkCancel = new Panel();
            this.cmdCancel = new ButtonCancel();
            this.cmdOk = new ButtonOK();
            this.panelTopMain = new Panel();
            this.layoutPanelSummary = new TableLayoutPanel();
            this.groupBoxPreviewSummary = new UltraGroupBox();
            this.panelPreviewSummary = new Panel();
            this.panelTabsSummary = new Panel();
            this.tabControlSummary = new UltraTabControl();
            this.ultraTabSharedControlsPage6 = new UltraTabSharedControlsPage();
            this.ultraTabPageControl6 = new UltraTabPageControl();
            this.tabControlInOutlets2PIO = new UltraTabControl();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.tabPageHeaderData.SuspendLayout();
            this.panelHeaderData.SuspendLayout();
            this.layoutPanelHeaderData.SuspendLayout();
            this.tabPagePartsInOutlets.SuspendLayout();
            this.panelPartsInOutlets.SuspendLayout();
            this.layoutPanelPartsInOutlets.SuspendLayout();
            this.panelManholePartsPIO.SuspendLayout();
            this.groupBoxManholePartsPIO.SuspendLayout();
            this.layoutPanelManholePartsPIO.SuspendLayout();
            this.panelManholeParts2PIO.SuspendLayout();
            ((ISupportInitialize)this.tabControlManholeParts2PIO).BeginInit();
            this.tabControlManholeParts2PIO.SuspendLayout();
            this.panelInOutletsPIO.SuspendLayout();
            this.groupBoxInOutletsPIO.SuspendLayout();
            this.layoutPanelInOutletsPIO.SuspendLayout();
            this.panelInOutlets2PIO.SuspendLayout();
            this.panelManholeWizard.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelOkCancel.SuspendLayout();
            this.panelTopMain.SuspendLayout();
            this.layoutPanelSummary.SuspendLayout();
            ((ISupportInitialize)this.groupBoxPreviewSummary).BeginInit();
            this.groupBoxPreviewSummary.SuspendLayout();
            this.panelTabsSummary.SuspendLayout();
            ((ISupportInitialize)this.tabControlSummary).BeginInit();
            this.tabControlSummary.SuspendLayout();
            ((ISupportInitialize)this.tabControlInOutlets2PIO).BeginInit();
            this.tabControlInOutlets2PIO.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageHeaderData
            // 
            this.tabPageHeaderData.Controls.Add(this.panelHeaderData);
            this.tabPageHeaderData.Location = new Point(-10000, -10000);
            this.tabPageHeaderData.Name = "tabPageHeaderData";
            this.tabPageHeaderData.Size = new Size(658, 552);
            // 
            // panelHeaderData
            // 
            this.panelHeaderData.Controls.Add(this.layoutPanelHeaderData);
            this.panelHeaderData.Dock = DockStyle.Fill;
            this.panelHeaderData.Location = new Point(0, 0);
            this.panelHeaderData.Name = "panelHeaderData";
            this.panelHeaderData.Size = new Size(658, 552);
            this.panelHeaderData.TabIndex = 0;
            // 
            // layoutPanelHeaderData
            // 
            this.layoutPanelHeaderData.BackColor = SystemColors.Window;
            this.layoutPanelHeaderData.ColumnCount = 2;
            this.layoutPanelHeaderData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layoutPanelHeaderData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layoutPanelHeaderData.Controls.Add(this.panelHeaderData1, 0, 0);
            this.layoutPanelHeaderData.Controls.Add(this.panelHeaderData2, 1, 0);
            this.layoutPanelHeaderData.Dock = DockStyle.Fill;
            this.layoutPanelHeaderData.Location = new Point(0, 0);
            this.layoutPanelHeaderData.Name = "layoutPanelHeaderData";
            this.layoutPanelHeaderData.RowCount = 1;
            this.layoutPanelHeaderData.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.layoutPanelHeaderData.Size = new Size(658, 552);
            this.layoutPanelHeaderData.TabIndex = 0;
            // 
            // panelHeaderData1
            // 
            this.panelHeaderData1.Dock = DockStyle.Fill;
            this.panelHeaderData1.Location = new Point(3, 3);
            this.panelHeaderData1.Name = "panelHeaderData1";
            this.panelHeaderData1.Size = new Size(323, 546);
            this.panelHeaderData1.TabIndex = 0;
            // 
            // panelHeaderData2
            // 
            this.panelHeaderData2.Dock = DockStyle.Fill;
            this.panelHeaderData2.Location = new Point(332, 3);
            this.panelHeaderData2.Name = "panelHeaderData2";
            this.panelHeaderData2.Size = new Size(323, 546);
            this.panelHeaderData2.TabIndex = 1;
            // 
            // tabPagePartsInOutlets
            // 
            this.tabPagePartsInOutlets.Controls.Add(this.panelPartsInOutlets);
            this.tabPagePartsInOutlets.Location = new Point(1, 24);
            this.tabPagePartsInOutlets.Name = "tabPagePartsInOutlets";
            this.tabPagePartsInOutlets.Size = new Size(658, 552);
            // 
            // panelPartsInOutlets
            // 
            this.panelPartsInOutlets.Controls.Add(this.layoutPanelPartsInOutlets);
            this.panelPartsInOutlets.Dock = DockStyle.Fill;
            this.panelPartsInOutlets.Location = new Point(0, 0);
            this.panelPartsInOutlets.Name = "panelPartsInOutlets";
            this.panelPartsInOutlets.Size = new Size(658, 552);
            this.panelPartsInOutlets.TabIndex = 0;
            // 
            // layoutPanelPartsInOutlets
            // 
            this.layoutPanelPartsInOutlets.BackColor = SystemColors.Window;
            this.layoutPanelPartsInOutlets.ColumnCount = 1;
            this.layoutPanelPartsInOutlets.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layoutPanelPartsInOutlets.Controls.Add(this.panelManholePartsPIO, 0, 0);
            this.layoutPanelPartsInOutlets.Controls.Add(this.panelInOutletsPIO, 0, 1);
            this.layoutPanelPartsInOutlets.Dock = DockStyle.Fill;
            this.layoutPanelPartsInOutlets.Location = new Point(0, 0);
            this.layoutPanelPartsInOutlets.Name = "layoutPanelPartsInOutlets";
            this.layoutPanelPartsInOutlets.RowCount = 2;
            this.layoutPanelPartsInOutlets.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            this.layoutPanelPartsInOutlets.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            this.layoutPanelPartsInOutlets.Size = new Size(658, 552);
            this.layoutPanelPartsInOutlets.TabIndex = 0;
            // 
            // panelManholePartsPIO
            // 
            this.panelManholePartsPIO.Controls.Add(this.groupBoxManholePartsPIO);
            this.panelManholePartsPIO.Dock = DockStyle.Fill;
            this.panelManholePartsPIO.Location = new Point(3, 3);
            this.panelManholePartsPIO.Name = "panelManholePartsPIO";
            this.panelManholePartsPIO.Size = new Size(652, 325);
            this.panelManholePartsPIO.TabIndex = 0;
            // 
            // groupBoxManholePartsPIO
            // 
            this.groupBoxManholePartsPIO.Controls.Add(this.layoutPanelManholePartsPIO);
            this.groupBoxManholePartsPIO.Dock = DockStyle.Fill;
            this.groupBoxManholePartsPIO.Location = new Point(0, 0);
            this.groupBoxManholePartsPIO.Name = "groupBoxManholePartsPIO";
            this.groupBoxManholePartsPIO.Size = new Size(652, 325);
            this.groupBoxManholePartsPIO.TabIndex = 0;
            this.groupBoxManholePartsPIO.TabStop = false;
            this.groupBoxManholePartsPIO.Text = "Manhole parts";
            // 
            // layoutPanelManholePartsPIO
            // 
            this.layoutPanelManholePartsPIO.ColumnCount = 2;
            this.layoutPanelManholePartsPIO.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layoutPanelManholePartsPIO.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layoutPanelManholePartsPIO.Controls.Add(this.panelManholeParts1PIO, 0, 0);
            this.layoutPanelManholePartsPIO.Controls.Add(this.panelManholeParts2PIO, 1, 0);
            this.layoutPanelManholePartsPIO.Dock = DockStyle.Fill;
            this.layoutPanelManholePartsPIO.Location = new Point(3, 18);
            this.layoutPanelManholePartsPIO.Name = "layoutPanelManholePartsPIO";
            this.layoutPanelManholePartsPIO.RowCount = 1;
            this.layoutPanelManholePartsPIO.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.layoutPanelManholePartsPIO.Size = new Size(646, 304);
            this.layoutPanelManholePartsPIO.TabIndex = 0;
            // 
            // panelManholeParts1PIO
            // 
            this.panelManholeParts1PIO.Dock = DockStyle.Fill;
            this.panelManholeParts1PIO.Location = new Point(3, 3);
            this.panelManholeParts1PIO.Name = "panelManholeParts1PIO";
            this.panelManholeParts1PIO.Size = new Size(317, 298);
            this.panelManholeParts1PIO.TabIndex = 0;
            // 
            // panelManholeParts2PIO
            // 
            this.panelManholeParts2PIO.Controls.Add(this.tabControlManholeParts2PIO);
            this.panelManholeParts2PIO.Dock = DockStyle.Fill;
            this.panelManholeParts2PIO.Location = new Point(326, 3);
            this.panelManholeParts2PIO.Name = "panelManholeParts2PIO";
            this.panelManholeParts2PIO.Size = new Size(317, 298);
            this.panelManholeParts2PIO.TabIndex = 1;
            // 
            // tabControlManholeParts2PIO
            // 
            this.tabControlManholeParts2PIO.Controls.Add(this.ultraTabSharedControlsPage7);
            this.tabControlManholeParts2PIO.Dock = DockStyle.Fill;
            this.tabControlManholeParts2PIO.Location = new Point(0, 0);
            this.tabControlManholeParts2PIO.Name = "tabControlManholeParts2PIO";
            this.tabControlManholeParts2PIO.SharedControlsPage = this.ultraTabSharedControlsPage7;
            this.tabControlManholeParts2PIO.Size = new Size(317, 298);
            this.tabControlManholeParts2PIO.Style = UltraTabControlStyle.Office2003;
            this.tabControlManholeParts2PIO.TabIndex = 0;
            // 
            // ultraTabSharedControlsPage7
            // 
            this.ultraTabSharedControlsPage7.Location = new Point(0, 0);
            this.ultraTabSharedControlsPage7.Name = "ultraTabSharedControlsPage7";
            this.ultraTabSharedControlsPage7.Size = new Size(317, 298);
            // 
            // panelInOutletsPIO
            // 
            this.panelInOutletsPIO.Controls.Add(this.groupBoxInOutletsPIO);
            this.panelInOutletsPIO.Dock = DockStyle.Fill;
            this.panelInOutletsPIO.Location = new Point(3, 334);
            this.panelInOutletsPIO.Name = "panelInOutletsPIO";
            this.panelInOutletsPIO.Size = new Size(652, 215);
            this.panelInOutletsPIO.TabIndex = 1;
            // 
            // groupBoxInOutletsPIO
            // 
            this.groupBoxInOutletsPIO.Controls.Add(this.layoutPanelInOutletsPIO);
            this.groupBoxInOutletsPIO.Dock = DockStyle.Fill;
            this.groupBoxInOutletsPIO.Location = new Point(0, 0);
            this.groupBoxInOutletsPIO.Name = "groupBoxInOutletsPIO";
            this.groupBoxInOutletsPIO.Size = new Size(652, 215);
            this.groupBoxInOutletsPIO.TabIndex = 0;
            this.groupBoxInOutletsPIO.TabStop = false;
            this.groupBoxInOutletsPIO.Text = "In-/outlets";
            // 
            // layoutPanelInOutletsPIO
            // 
            this.layoutPanelInOutletsPIO.ColumnCount = 2;
            this.layoutPanelInOutletsPIO.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layoutPanelInOutletsPIO.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layoutPanelInOutletsPIO.Controls.Add(this.panelInOutlets1PIO, 0, 0);
            this.layoutPanelInOutletsPIO.Controls.Add(this.panelInOutlets2PIO, 1, 0);
            this.layoutPanelInOutletsPIO.Dock = DockStyle.Fill;
            this.layoutPanelInOutletsPIO.Location = new Point(3, 18);
            this.layoutPanelInOutletsPIO.Name = "layoutPanelInOutletsPIO";
            this.layoutPanelInOutletsPIO.RowCount = 1;
            this.layoutPanelInOutletsPIO.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.layoutPanelInOutletsPIO.Size = new Size(646, 194);
            this.layoutPanelInOutletsPIO.TabIndex = 0;
            // 
            // panelInOutlets1PIO
            // 
            this.panelInOutlets1PIO.Dock = DockStyle.Fill;
            this.panelInOutlets1PIO.Location = new Point(3, 3);
            this.panelInOutlets1PIO.Name = "panelInOutlets1PIO";
            this.panelInOutlets1PIO.Size = new Size(317, 188);
            this.panelInOutlets1PIO.TabIndex = 0;
            // 
            // panelInOutlets2PIO
            // 
            this.panelInOutlets2PIO.Controls.Add(this.tabControlInOutlets2PIO);
            this.panelInOutlets2PIO.Dock = DockStyle.Fill;
            this.panelInOutlets2PIO.Location = new Point(326, 3);
            this.panelInOutlets2PIO.Name = "panelInOutlets2PIO";
            this.panelInOutlets2PIO.Size = new Size(317, 188);
            this.panelInOutlets2PIO.TabIndex = 1;
            // 
            // panelManholeWizard
            // 
            this.panelManholeWizard.Controls.Add(this.tableLayoutPanel1);
            this.panelManholeWizard.Dock = DockStyle.Fill;
            this.panelManholeWizard.Location = new Point(0, 0);
            this.panelManholeWizard.Name = "panelManholeWizard";
            this.panelManholeWizard.Size = new Size(959, 655);
            this.panelManholeWizard.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panelOkCancel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelTopMain, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
            this.tableLayoutPanel1.Size = new Size(959, 655);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panelOkCancel
            // 
            this.panelOkCancel.Controls.Add(this.cmdCancel);
            this.panelOkCancel.Controls.Add(this.cmdOk);
            this.panelOkCancel.Dock = DockStyle.Right;
            this.panelOkCancel.Location = new Point(710, 595);
            this.panelOkCancel.Margin = new Padding(4);
            this.panelOkCancel.Name = "panelOkCancel";
            this.panelOkCancel.Size = new Size(245, 56);
            this.panelOkCancel.TabIndex = 9;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Image = (System.Drawing.Image)resources.GetObject("cmdCancel.Image");
            this.cmdCancel.Location = new Point(131, 12);
            this.cmdCancel.Margin = new Padding(3, 2, 3, 2);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(104, 44);
            this.cmdCancel.TabIndex = 9;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = DialogResult.OK;
            this.cmdOk.Enabled = false;
            this.cmdOk.Image = (System.Drawing.Image)resources.GetObject("cmdOk.Image");
            this.cmdOk.Location = new Point(27, 12);
            this.cmdOk.Margin = new Padding(3, 2, 3, 2);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(100, 44);
            this.cmdOk.TabIndex = 8;
            this.cmdOk.Text = "OK";
            this.cmdOk.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdOk.UseVisualStyleBackColor = true;
            // 
            // panelTopMain
            // 
            this.panelTopMain.Controls.Add(this.layoutPanelSummary);
            this.panelTopMain.Dock = DockStyle.Fill;
            this.panelTopMain.Location = new Point(3, 3);
            this.panelTopMain.Name = "panelTopMain";
            this.panelTopMain.Size = new Size(953, 585);
            this.panelTopMain.TabIndex = 10;
            // 
            // layoutPanelSummary
            // 
            this.layoutPanelSummary.ColumnCount = 2;
            this.layoutPanelSummary.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.layoutPanelSummary.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
            this.layoutPanelSummary.Controls.Add(this.groupBoxPreviewSummary, 0, 0);
            this.layoutPanelSummary.Controls.Add(this.panelTabsSummary, 1, 0);
            this.layoutPanelSummary.Dock = DockStyle.Fill;
            this.layoutPanelSummary.Location = new Point(0, 0);
            this.layoutPanelSummary.Name = "layoutPanelSummary";
            this.layoutPanelSummary.RowCount = 1;
            this.layoutPanelSummary.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.layoutPanelSummary.Size = new Size(953, 585);
            this.layoutPanelSummary.TabIndex = 1;
            // 
            // groupBoxPreviewSummary
            // 
            this.groupBoxPreviewSummary.Controls.Add(this.panelPreviewSummary);
            this.groupBoxPreviewSummary.Dock = DockStyle.Fill;
            this.groupBoxPreviewSummary.Location = new Point(3, 3);
            this.groupBoxPreviewSummary.Name = "groupBoxPreviewSummary";
            this.groupBoxPreviewSummary.Size = new Size(279, 579);
            this.groupBoxPreviewSummary.TabIndex = 2;
            this.groupBoxPreviewSummary.Text = "Preview";
            // 
            // panelPreviewSummary
            // 
            this.panelPreviewSummary.Dock = DockStyle.Fill;
            this.panelPreviewSummary.Location = new Point(3, 19);
            this.panelPreviewSummary.Name = "panelPreviewSummary";
            this.panelPreviewSummary.Size = new Size(273, 557);
            this.panelPreviewSummary.TabIndex = 0;
            // 
            // panelTabsSummary
            // 
            this.panelTabsSummary.Controls.Add(this.tabControlSummary);
            this.panelTabsSummary.Dock = DockStyle.Fill;
            this.panelTabsSummary.Location = new Point(288, 3);
            this.panelTabsSummary.Name = "panelTabsSummary";
            this.panelTabsSummary.Size = new Size(662, 579);
            this.panelTabsSummary.TabIndex = 3;
            // 
            // tabControlSummary
            // 
            this.tabControlSummary.Controls.Add(this.ultraTabSharedControlsPage6);
            this.tabControlSummary.Controls.Add(this.tabPageHeaderData);
            this.tabControlSummary.Controls.Add(this.tabPagePartsInOutlets);
            this.tabControlSummary.Dock = DockStyle.Fill;
            this.tabControlSummary.Location = new Point(0, 0);
            this.tabControlSummary.Name = "tabControlSummary";
            this.tabControlSummary.SharedControlsPage = this.ultraTabSharedControlsPage6;
            this.tabControlSummary.Size = new Size(662, 579);
            this.tabControlSummary.TabIndex = 4;
            ultraTabHeaderData.Key = "tabHeaderData";
            ultraTabHeaderData.TabPage = this.tabPageHeaderData;
            ultraTabHeaderData.Text = "Header data";
            ultraTabPartsInOutlets.Key = "tabPartsInOutlets";
            ultraTabPartsInOutlets.TabPage = this.tabPagePartsInOutlets;
            ultraTabPartsInOutlets.Text = "Parts and in-/outlets";
            this.tabControlSummary.Tabs.AddRange(new UltraTab[] { ultraTabHeaderData, ultraTabPartsInOutlets });
            // 
            // ultraTabSharedControlsPage6
            // 
            this.ultraTabSharedControlsPage6.Location = new Point(-10000, -10000);
            this.ultraTabSharedControlsPage6.Name = "ultraTabSharedControlsPage6";
            this.ultraTabSharedControlsPage6.Size = new Size(658, 552);
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Location = new Point(1, 24);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new Size(196, 73);
            // 
            // tabControlInOutlets2PIO
            // 
            this.tabControlInOutlets2PIO.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabControlInOutlets2PIO.Dock = DockStyle.Fill;
            this.tabControlInOutlets2PIO.Location = new Point(0, 0);
            this.tabControlInOutlets2PIO.Name = "tabControlInOutlets2PIO";
            this.tabControlInOutlets2PIO.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabControlInOutlets2PIO.Size = new Size(317, 188);
            this.tabControlInOutlets2PIO.Style = UltraTabControlStyle.Office2003;
            this.tabControlInOutlets2PIO.TabIndex = 0;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new Point(0, 0);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new Size(317, 188);
            // 
            // ManholeWizardDialog
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(959, 655);
            this.Controls.Add(this.panelManholeWizard);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManholeWizardDialog";
            this.Text = "ManholeWizardDialog";
            this.Shown += new EventHandler(this.ManholeWizardDialog_Shown);
            this.tabPageHeaderData.ResumeLayout(false);
            this.panelHeaderData.ResumeLayout(false);
            this.layoutPanelHeaderData.ResumeLayout(false);
            this.tabPagePartsInOutlets.ResumeLayout(false);
            this.panelPartsInOutlets.ResumeLayout(false);
            this.layoutPanelPartsInOutlets.ResumeLayout(false);
            this.panelManholePartsPIO.ResumeLayout(false);
            this.groupBoxManholePartsPIO.ResumeLayout(false);
            this.layoutPanelManholePartsPIO.ResumeLayout(false);
            this.panelManholeParts2PIO.ResumeLayout(false);
            ((ISupportInitialize)this.tabControlManholeParts2PIO).EndInit();
            this.tabControlManholeParts2PIO.ResumeLayout(false);
            this.panelInOutletsPIO.ResumeLayout(false);
            this.groupBoxInOutletsPIO.ResumeLayout(false);
            this.layoutPanelInOutletsPIO.ResumeLayout(false);
            this.panelInOutlets2PIO.ResumeLayout(false);
            this.panelManholeWizard.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelOkCancel.ResumeLayout(false);
            this.panelTopMain.ResumeLayout(false);
            this.layoutPanelSummary.ResumeLayout(false);
            ((ISupportInitialize)this.groupBoxPreviewSummary).EndInit();
            this.groupBoxPreviewSummary.ResumeLayout(false);
            this.panelTabsSummary.ResumeLayout(false);
            ((ISupportInitialize)this.tabControlSummary).EndInit();
            this.tabControlSummary.ResumeLayout(false);
            ((ISupportInitialize)this.tabControlInOutlets2PIO).EndInit();
            this.tabControlInOutlets2PIO.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
