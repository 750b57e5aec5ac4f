/*
 * Wires the list and edit grids, the toolbar buttons and the context-menu items to nine
 * data-object functions (new, wizard, edit, cut, copy, paste, delete, save, cancel), and decides
 * which of those functions are active. Construction runs Initialize, which builds the designer
 * controls, attaches every handler, registers the nine functions and docks the list and edit
 * panels on top of each other with the list showing. ModifyControlsOfFunction ties each function
 * to its button and menu item by general id and caches it in a field. UpdateFunctionState reads
 * those cached fields and turns them on or off from the licence mode, the parent form, the visible
 * panel and the current record. A visibility change on either panel runs UpdateFunctionState
 * again, and RemoveEventHandlers detaches exactly what InitializeEventHandlers attached.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.Data;
using TORLATIX.Net;
using TORLATIX.WinCan;
using static TORLATIX.WinCan.Common.Application;
using TORLATIX.WinCan.Const;
using TORLATIX.WinCan.Data.EF;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Action = System.Action;
using ProgView = TORLATIX.WinCan.Business.ProgView;

#endregion

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Provides List/Edit facilities
    /// </summary>
    public partial class GridContainer : UserControl
    {
        /// <summary>
        /// Each of the nine function fields from here to m_FunctionPaste stays null until
        /// ModifyControlsOfFunction receives a function with the matching general id;
        /// UpdateFunctionState passes them in arrays to Function.Activate and Function.Deactivate.
        /// </summary>
        private Function m_FunctionNew = null;

        private Function m_FunctionWizard = null;

        private Function m_FunctionEdit = null;

        private Function m_FunctionDelete = null;

        private Function m_FunctionSave = null;

        private Function m_FunctionCancel = null;

        private Function m_FunctionCut = null;

        private Function m_FunctionCopy = null;

        private Function m_FunctionPaste = null;

        private bool m_InstanceSet = false;

        private System.Data.Objects.ObjectQuery<System.Data.Objects.DataClasses.EntityObject> m_CurrentRecords = null;

        private string m_ProgViewListName = "";

        private string m_ProgViewEditName = "";

        /// <summary>
        /// These nullable keys start as Guid.Empty rather than null, so HasValue alone does not
        /// show whether a real key was assigned; compare against Guid.Empty as well.
        /// </summary>
        private Guid? m_ProgViewListPk = Guid.Empty;

        private Guid? m_ProgViewEditPk = Guid.Empty;

        private Guid? m_ProgViewEditPkDefault = Guid.Empty;

        private ProgView m_ProgViewList = null;

        private PROGVIEW m_ProgViewEditDefault = null;

        private WCProject m_WCProject = null;

        /// <summary>
        /// Contains instance-specific information for the DataSource property.
        /// </summary>
        private System.Data.Objects.DataClasses.EntityObject[] m_DataSource = null;

        /// <summary>
        /// Contains instance-specific information for the KeyField property.
        /// </summary>
        private string m_KeyField = "";

        /// <summary>
        /// Contains instance-specific information for the color property.
        /// </summary>
        private Color m_Color = Color.LightGray;

        /// <summary>
        /// Contains instance-specific information for the WizardEnabled property.
        /// </summary>
        private bool m_WizardEnabled = false;

        /// <summary>
        /// Contains instance-specific information for the WizardMode property.
        /// </summary>
        private bool m_WizardMode = false;

        /// <summary>
        /// Contains instance-specific information for the ListOnly property.
        /// </summary>
        private bool m_ListOnly = false;

        private bool m_EditOnly = false;

        /// <summary>
        /// Contains instance-specific information for the GridMode property.
        /// </summary>
        private GridContainer.GridMode m_GridMode = GridContainer.GridMode.SwitchListEdit;

        private System.Windows.Forms.Timer m_TimerNoRecords = null;

        public bool IsLoadingData = false;

        public System.Type RelatedRecordType = null;

        private bool m_DontFireRecordChange = false;

        private bool m_Lateral = false;

        private bool m_IgnoreValidationFailures = false;

        private System.Type m_DataType;

        public event RequestRefreshDataHandler RequestRefreshData;

        #region Delegates

        /// <summary>
        /// A handler receives the requesting container and an entity type and returns the entity
        /// objects for that type as an array.
        /// </summary>
        public delegate System.Data.Objects.DataClasses.EntityObject[] RequestRefreshDataHandler(GridContainer container, System.Type type);

        #endregion Delegates

        #region Constructor/Destructor

        /// <summary>
        /// Only Initialize runs here, so m_WCProject stays null; in Modular licence mode
        /// UpdateFunctionState then leaves every function disabled until a project is attached.
        /// </summary>
        public GridContainer()
        {
            Initialize();
        }

        /// <param name="project"></param>
        public GridContainer(WCProject project)
        {
            // Controls, handlers and functions are built before the project is handed to
            // SetWCProject, so the grids and panels already exist by the time it runs.
            Initialize();
            SetWCProject(project);
        }

        #endregion Constructor/Destructor

        public Function FunctionNew
        {
            get { return m_FunctionNew; }
        }

        public Function FunctionWizard
        {
            get { return m_FunctionWizard; }
        }

        public Function FunctionCancel
        {
            get { return m_FunctionCancel; }
        }

        public Function FunctionEdit
        {
            get { return m_FunctionEdit; }
        }

        public Function FunctionDelete
        {
            get { return m_FunctionDelete; }
        }

        public Function FunctionSave
        {
            get { return m_FunctionSave; }
        }

        public Function FunctionCut
        {
            get { return m_FunctionCut; }
        }

        public Function FunctionCopy
        {
            get { return m_FunctionCopy; }
        }

        public Function FunctionPaste
        {
            get { return m_FunctionPaste; }
        }

        public System.Type EFObjectType
        {
            get { return m_DataType; }
            set { }
        }

        /// <summary>
        /// When DesignMode is true only InitializeComponent runs, so the designer gets no handlers,
        /// language setup or functions.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // Handlers go on first, then language, then functions; InitializeFunctions reads
                // the menu item Text values, so it sees whatever text InitializeLanguage left on
                // them.
                InitializeEventHandlers();
                InitializeLanguage();
                InitializeFunctions();
                // Both panels fill the whole control and overlap; only their Visible flags decide
                // which one the user sees, and the list panel is the one shown first.
                pnlEdit.Dock = DockStyle.Fill;
                pnlList.Dock = DockStyle.Fill;
                pnlEdit.Visible = false;
                pnlList.Visible = true;
                BlinkingHeadersEnabled = false;
            }
        }

        /// <summary>
        /// Registers the nine functions with ids -1 to -9, each using its context-menu item's
        /// current Text for both text arguments; the general id passed last is what
        /// ModifyControlsOfFunction later switches on.
        /// </summary>
        private void InitializeFunctions()
        {
            RegisterFunction(new Function(-1, contextMenuList_New.Text, contextMenuList_New.Text, NamedGeneralFunctions.DataObjectNew));
            RegisterFunction(new Function(-2, contextMenuList_Edit.Text, contextMenuList_Edit.Text, NamedGeneralFunctions.DataObjectEdit));
            RegisterFunction(new Function(-3, contextMenuList_Cut.Text, contextMenuList_Cut.Text, NamedGeneralFunctions.DataObjectCut));
            RegisterFunction(new Function(-4, contextMenuList_Copy.Text, contextMenuList_Copy.Text, NamedGeneralFunctions.DataObjectCopy));
            RegisterFunction(new Function(-5, contextMenuList_Paste.Text, contextMenuList_Paste.Text, NamedGeneralFunctions.DataObjectPaste));
            RegisterFunction(new Function(-6, contextMenuList_Delete.Text, contextMenuList_Delete.Text, NamedGeneralFunctions.DataObjectDelete));
            RegisterFunction(new Function(-7, contextMenuEdit_Save.Text, contextMenuEdit_Save.Text, NamedGeneralFunctions.DataObjectSave));
            RegisterFunction(new Function(-8, contextMenuEdit_Cancel.Text, contextMenuEdit_Cancel.Text, NamedGeneralFunctions.DataObjectCancel));
            RegisterFunction(new Function(-9, contextMenuList_Wizard.Text, contextMenuList_Wizard.Text, NamedGeneralFunctions.DataObjectWizard));
        }

        /// <summary>
        /// Casts the function's GeneralId to NamedGeneralFunctions, runs the action on the matching
        /// button and menu item pair, then caches the function in its field. For example, a
        /// DataObjectSave function gives action(cmdEditSave, contextMenuEdit_Save) and sets
        /// m_FunctionSave. An id outside these nine cases runs no action and caches nothing.
        /// </summary>
        private void ModifyControlsOfFunction(Function function, Action<Control, ToolStripMenuItem> action)
        {
            switch ((NamedGeneralFunctions)function.GeneralId)
            {
                case NamedGeneralFunctions.DataObjectNew:
                    action(cmdListNew, contextMenuList_New);
                    m_FunctionNew = function;
                    break;
                case NamedGeneralFunctions.DataObjectWizard:
                    action(cmdListWizard, contextMenuList_Wizard);
                    m_FunctionWizard = function;
                    break;
                case NamedGeneralFunctions.DataObjectEdit:
                    action(cmdListEdit, contextMenuList_Edit);
                    m_FunctionEdit = function;
                    break;
                case NamedGeneralFunctions.DataObjectCut:
                    action(cmdListCut, contextMenuList_Cut);
                    m_FunctionCut = function;
                    break;
                case NamedGeneralFunctions.DataObjectCopy:
                    action(cmdListCopy, contextMenuList_Copy);
                    m_FunctionCopy = function;
                    break;
                case NamedGeneralFunctions.DataObjectPaste:
                    action(cmdListPaste, contextMenuList_Paste);
                    m_FunctionPaste = function;
                    break;
                case NamedGeneralFunctions.DataObjectDelete:
                    action(cmdListDelete, contextMenuList_Delete);
                    m_FunctionDelete = function;
                    break;
                case NamedGeneralFunctions.DataObjectSave:
                    action(cmdEditSave, contextMenuEdit_Save);
                    m_FunctionSave = function;
                    break;
                case NamedGeneralFunctions.DataObjectCancel:
                    action(cmdEditCancel, contextMenuEdit_Cancel);
                    m_FunctionCancel = function;
                    break;
            }
        }

        /// <summary>
        /// Decides which functions are active. First it settles one licence flag, then it either
        /// deactivates everything and returns, or it applies rules that depend on the visible panel
        /// and on CurrentObject.
        /// </summary>
        private void UpdateFunctionState()
        {
            bool enabled = false;
            // Any licence mode other than Modular leaves enabled false, so every function is
            // blocked whatever the parent form is.
            if (TORLATIX.Net.Net.VXKeyMode != TORLATIX.Net.Net.LicMode.Modular)
            {
                enabled = false;
            }
            else if (m_WCProject != null)
            {
                // The parent form is compared by reference with the project's section, lateral and
                // node forms, and each one needs its own module check to return LicResult.Valid.
                // Any other parent form enables the functions, and a null project leaves them
                // disabled.
                if (ParentForm == m_WCProject.SectionForm)
                {
                    enabled = TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckModule(TORLATIX.Net.Net.Modules.Section).Value == TORLATIX.Net.Net.LicResult.Valid;
                }
                else if (ParentForm == m_WCProject.LSForm)
                {
                    enabled = TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckModule(TORLATIX.Net.Net.Modules.Lateral).Value == TORLATIX.Net.Net.LicResult.Valid;
                }
                else if (ParentForm == m_WCProject.NodeForm)
                {
                    enabled = TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckModule(TORLATIX.Net.Net.Modules.Node).Value == TORLATIX.Net.Net.LicResult.Valid;
                }
                else
                {
                    enabled = true;
                }
            }

            if (!enabled)
            {
                // While GridEdit is visible, Cancel stays active and the other eight are
                // deactivated; otherwise all nine are deactivated.
                if (!GridEdit.Visible)
                {
                    Function.Deactivate(new[] { m_FunctionNew, m_FunctionWizard, m_FunctionEdit, m_FunctionCut, m_FunctionCopy, m_FunctionPaste, m_FunctionDelete, m_FunctionSave, m_FunctionCancel });
                }
                else
                {
                    Function.Deactivate(new[] { m_FunctionNew, m_FunctionWizard, m_FunctionEdit, m_FunctionCut, m_FunctionCopy, m_FunctionPaste, m_FunctionDelete, m_FunctionSave });
                    Function.Activate(new[] { m_FunctionCancel });
                }
                return;
            }

            // With no current record, the functions that act on a selection (Edit, Cut, Copy,
            // Delete) are turned off, while New and Paste stay on because neither needs a selected
            // row. Wizard is activated only when m_WizardEnabled is set.
            if (pnlList.Visible)
            {
                if (CurrentObject == null)
                {
                    Function.Deactivate(new[] { m_FunctionEdit, m_FunctionCut, m_FunctionCopy, m_FunctionDelete });
                    if (m_WizardEnabled)
                        Function.Activate(new[] { m_FunctionNew, m_FunctionWizard, m_FunctionPaste });
                    else
                        Function.Activate(new[] { m_FunctionNew, m_FunctionPaste });
                }
                else
                {
                    if (m_WizardEnabled)
                        Function.Activate(new[] { m_FunctionNew, m_FunctionWizard, m_FunctionEdit, m_FunctionCut, m_FunctionCopy, m_FunctionPaste });
                    else
                        Function.Activate(new[] { m_FunctionNew, m_FunctionEdit, m_FunctionCut, m_FunctionCopy, m_FunctionPaste });

                    // When the grid's data type is JOB, Delete is deactivated even with a record
                    // selected; every other type gets Delete along with the other record
                    // functions.
                    if (m_DataType == typeof(JOB))
                        Function.Deactivate(new[] { m_FunctionDelete });
                    else
                        Function.Activate(new[] { m_FunctionDelete });
                }
            }
            // This is a separate check and not an else branch, so the edit-panel rule runs on its
            // own. It only turns Save and Cancel on and never changes the list functions.
            if (pnlEdit.Visible)
            {
                Function.Activate(new[] { m_FunctionSave, m_FunctionCancel });
            }
        }

        /// <summary>
        /// Every subscription here has a matching removal in RemoveEventHandlers, and the two lists
        /// must stay in step. The label and the picture for validation share lblValidation_Click,
        /// so clicking either one behaves the same.
        /// </summary>
        private void InitializeEventHandlers()
        {
            grdEdit.KeyPress += grdEdit_KeyPress;
            grdList.DoubleClickRow += grdList_DoubleClickRow;
            grdList.MouseDown += grdList_MouseDown;
            grdList.KeyDown += grdList_KeyDown;
            grdList.DoubleClickCell += grdList_DoubleClickCell;
            grdEdit.KeyDown += grdEdit_KeyDown;
            grdEdit.MouseDown += grdEdit_MouseDown;
            grdEdit.BeforeSave += grdEdit_BeforeSave;
            grdEdit.AfterSave += grdEdit_AfterSave;
            grdList.BeforeRecordChange += GridList_BeforeRecordChange;
            grdList.AfterRecordChange += GridList_AfterRecordChange;
            grdList.RequestMediaFile += GridList_RequestMediaFile;
            grdList.RequestSetDistance += GridList_RequestSetDistance;
            grdList.RequestSetTime += GridList_RequestSetTime;
            grdList.InsertFile += GridList_InsertFile;
            grdList.GridRowPopulate += GridList_GridRowPopulate;
            grdList.NewLateralCreated += grdList_NewLateralCreated;
            pnlList.VisibleChanged += PanelListEdit_VisibleChanged;
            pnlEdit.VisibleChanged += PanelListEdit_VisibleChanged;
            contextMenuList_New.Click += contextMenuList_New_Click;
            contextMenuList_Wizard.Click += contextMenuList_Wizard_Click;
            contextMenuList_Edit.Click += contextMenuList_Edit_Click;
            contextMenuList_Cut.Click += contextMenuList_Cut_Click;
            contextMenuList_Copy.Click += contextMenuList_Copy_Click;
            contextMenuList_Paste.Click += contextMenuList_Paste_Click;
            contextMenuList_Delete.Click += contextMenuList_Delete_Click;
            contextMenuEdit_Save.Click += contextMenuEdit_Save_Click;
            contextMenuEdit_Cancel.Click += contextMenuEdit_Cancel_Click;
            cmdEditSave.Click += cmdEditSave_Click;
            cmdEditCancel.Click += cmdEditCancel_Click;
            cmdListNew.Click += cmdListNew_Click;
            cmdListWizard.Click += cmdListWizard_Click;
            cmdListEdit.Click += cmdListEdit_Click;
            cmdListCut.Click += cmdListCut_Click;
            cmdListCopy.Click += cmdListCopy_Click;
            cmdListPaste.Click += cmdListPaste_Click;
            cmdListDelete.Click += cmdListDelete_Click;
            lblValidation.Click += lblValidation_Click;
            picValidation.Click += lblValidation_Click;
        }

        /// <summary>
        /// Detaches exactly the handlers InitializeEventHandlers attached, in the same order. A
        /// handler added there but not here stays attached after this runs.
        /// </summary>
        private void RemoveEventHandlers()
        {
            grdEdit.KeyPress -= grdEdit_KeyPress;
            grdList.DoubleClickRow -= grdList_DoubleClickRow;
            grdList.MouseDown -= grdList_MouseDown;
            grdList.KeyDown -= grdList_KeyDown;
            grdList.DoubleClickCell -= grdList_DoubleClickCell;
            grdEdit.KeyDown -= grdEdit_KeyDown;
            grdEdit.MouseDown -= grdEdit_MouseDown;
            grdEdit.BeforeSave -= grdEdit_BeforeSave;
            grdEdit.AfterSave -= grdEdit_AfterSave;
            grdList.BeforeRecordChange -= GridList_BeforeRecordChange;
            grdList.AfterRecordChange -= GridList_AfterRecordChange;
            grdList.RequestMediaFile -= GridList_RequestMediaFile;
            grdList.RequestSetDistance -= GridList_RequestSetDistance;
            grdList.RequestSetTime -= GridList_RequestSetTime;
            grdList.InsertFile -= GridList_InsertFile;
            grdList.GridRowPopulate -= GridList_GridRowPopulate;
            grdList.NewLateralCreated -= grdList_NewLateralCreated;
            pnlList.VisibleChanged -= PanelListEdit_VisibleChanged;
            pnlEdit.VisibleChanged -= PanelListEdit_VisibleChanged;
            contextMenuList_New.Click -= contextMenuList_New_Click;
            contextMenuList_Wizard.Click -= contextMenuList_Wizard_Click;
            contextMenuList_Edit.Click -= contextMenuList_Edit_Click;
            contextMenuList_Cut.Click -= contextMenuList_Cut_Click;
            contextMenuList_Copy.Click -= contextMenuList_Copy_Click;
            contextMenuList_Paste.Click -= contextMenuList_Paste_Click;
            contextMenuList_Delete.Click -= contextMenuList_Delete_Click;
            contextMenuEdit_Save.Click -= contextMenuEdit_Save_Click;
            contextMenuEdit_Cancel.Click -= contextMenuEdit_Cancel_Click;
            cmdEditSave.Click -= cmdEditSave_Click;
            cmdEditCancel.Click -= cmdEditCancel_Click;
            cmdListNew.Click -= cmdListNew_Click;
            cmdListWizard.Click -= cmdListWizard_Click;
            cmdListEdit.Click -= cmdListEdit_Click;
            cmdListCut.Click -= cmdListCut_Click;
            cmdListCopy.Click -= cmdListCopy_Click;
            cmdListPaste.Click -= cmdListPaste_Click;
            cmdListDelete.Click -= cmdListDelete_Click;
            lblValidation.Click -= lblValidation_Click;
            picValidation.Click -= lblValidation_Click;
        }

        /// <summary>
        /// Never cancels the pending record change. The record is cast to SECTION, so any other
        /// type throws, and m_WCProject must be set before this fires. The section is first
        /// selected through the project, then opened with EditLS on the lateral form if that form
        /// exists.
        /// </summary>
        private void grdList_NewLateralCreated(object record, out bool cancelBeforeRecordChange)
        {
            cancelBeforeRecordChange = false;
            m_WCProject.CallSelectObjectForAny((SECTION)record);
            if (m_WCProject.LSForm != null)
            {
                ((LSForm)m_WCProject.LSForm).EditLS((SECTION)record);
            }
        }

        /// <summary>
        /// Shared by both panels, because the active functions depend on which panel is showing;
        /// each visibility flip therefore recomputes the function state.
        /// </summary>
        private void PanelListEdit_VisibleChanged(object sender, EventArgs e)
        {
            UpdateFunctionState();
        }
    }
}
